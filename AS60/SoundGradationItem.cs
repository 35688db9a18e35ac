/*
 * Stores one color tied to a data kind and sound channel and converts it to and from two XML child
 * elements numbered by its slot index. The color is stored as a signed 32-bit ARGB integer and the
 * kind and channel as "Kind,Channel" text, each element name built from a fixed prefix plus the
 * 1-based index.
 */
using System;
using System.Drawing;
using System.Xml.XPath;

namespace Drameza.ELVERIX.AS60
{
    /// <summary>
    /// サウンドグラデーション情報
    /// </summary>
    public class SoundGradationItem
    {
        private const String NodeGradationColor = "GradationColor";
        private const String NodeGradationKind = "GradationKind";

        /// <summary>
        /// Stays Color.Empty, whose ARGB value is 0, when built with the parameterless constructor
        /// and never loaded.
        /// </summary>
        private Color _Color;
        private DataKind _DataKind;
        private SoundChannel _SoundChannel;

        public SoundGradationItem()
        {}
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="setDatakind">データ種別(A特, C特など)</param>
        /// <param name="channel">画面チャンネル</param>
        /// <param name="setColor">色</param>
        public SoundGradationItem(DataKind setDatakind, SoundChannel channel, Color setColor)
        {
            _DataKind = setDatakind;
            _SoundChannel = channel;
            _Color = setColor;
        }

        /// <summary>
        /// 色
        /// </summary>
        public Color Color
        {
            get { return _Color; }
            set { _Color = value; }
        }

        /// <summary>
        /// データ種別
        /// </summary>
        public DataKind DataKind
        {
            get { return _DataKind; }
            set { _DataKind = value; }
        }

        /// <summary>
        /// チャンネル
        /// </summary>
        public SoundChannel SoundChannel
        {
            get { return _SoundChannel; }
            set { _SoundChannel = value; }
        }

        /// <summary>
        /// 設定ファイルから呼び出し
        /// </summary>
        /// <param name="nav">Nodeアクセス用クラスのインスタンス</param>
        /// <param name="index">欲しい値のノードインデックス</param>
        public void LoadFromXML(XPathNavigator nav, Int32 index)
        {
            try
            {
                // Example: index 0 reads "GradationColor01".
                String xPath = NodeGradationColor + (index + 1).ToString("D2");
                // Reverses ToArgb; opaque red, for instance, is stored as -65536.
                _Color = Color.FromArgb(nav.SelectSingleNode(xPath).ValueAsInt);


                xPath = NodeGradationKind + (index + 1).ToString("D2");
                // A missing node throws here and is swallowed, leaving the color already set but
                // the kind and channel unchanged.
                String strData = nav.SelectSingleNode(xPath).InnerXml;

                // Expects "Kind,Channel", as written by SaveToXML; for "LAF,Main", item2[0] is
                // "LAF" and item2[1] is "Main".
                String[] item2 = strData.Split(new char[] { ',' });
                // The channel is parsed before the kind, so an invalid kind name leaves the new
                // channel with the old kind.
                _SoundChannel = (SoundChannel)Enum.Parse(typeof(SoundChannel), item2[1]);
                _DataKind = (DataKind)Enum.Parse(typeof(DataKind), item2[0]);
            }
            catch
            {
            }
        }
        /// <summary>
        /// 設定ファイルに保存処理
        /// </summary>
        /// <param name="xml">設定情報</param>
        /// <param name="parentNode">親となるNode</param>
        /// <param name="index">何番目か</param>
        public void SaveToXML(System.Xml.XmlDocument xml, System.Xml.XmlElement parentNode, Int32 index)
        {
            String xPath = NodeGradationColor + (index + 1).ToString("D2");

            System.Xml.XmlElement element = xml.CreateElement(xPath);
            // The color is written as the decimal signed integer that LoadFromXML reads with
            // ValueAsInt.
            System.Xml.XmlText text = xml.CreateTextNode((_Color.ToArgb()).ToString());
            // ノードを追加
            element.AppendChild(text);
            parentNode.AppendChild(element);
            // Enum names are written, so renaming a DataKind or SoundChannel member makes older
            // files fail to parse on load.
            String strStatusData = _DataKind.ToString() + "," + _SoundChannel.ToString();

            xPath = NodeGradationKind + (index + 1).ToString("D2");
            element = xml.CreateElement(xPath);
            text = xml.CreateTextNode(strStatusData);
            // ノードを追加
            element.AppendChild(text);
            parentNode.AppendChild(element);
        }
    }
}
