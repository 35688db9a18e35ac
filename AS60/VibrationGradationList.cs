/*
 * Holds color palettes for vibration data, where each palette maps a pair of data kind and channel
 * (X, Y or Z) to a color. VibrationGradationList keeps the palettes in a list whose position is
 * the integer value of VibrationGradation; InitVibrationGradation appends two built-in palettes,
 * and LoadFromXML appends one palette read from XML. A color lookup starts at the list's GetColor,
 * which picks a palette, and ends at that palette's GetColor, which turns the addition kind into a
 * channel and returns the first matching entry or white. Palettes are saved as numbered elements
 * (VibrationGradationDataNN holding pairs of GradationColorNN and GradationKindNN), and loading
 * uses the same zero-based index plus one, so items read back in the order they were written.
 * Every load step catches and discards its own exceptions, so a bad file leaves default or partly
 * read entries instead of failing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml.XPath;
using System.Xml;

namespace Drameza.ELVERIX.AS60
{
    /// <summary>
    /// Palette collection; the order of _Items matters because GetColor uses the VibrationGradation
    /// value directly as a list position.
    /// </summary>
    public class VibrationGradationList
    {
        private const string NodeVersion = "Version";
        private const string NodeLanguage = "Language";
        private const string NodeVibrationGradationList = "VibrationGradationList";
        private const string NodeCutDown2 = "CutDown2";
        private const string NodeCutDown3 = "CutDown3";

        /// <summary>
        /// Palettes in the order they were added; position 0 is the first palette added after the
        /// last Clear.
        /// </summary>
        private List<VibrationGradationData> _Items = new List<VibrationGradationData>();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public VibrationGradationList()
        {
            // A new list is empty; palettes only appear after InitVibrationGradation or
            // LoadFromXML.
            Init();
        }
  
        #region メソッド

        /// <summary>
        /// 初期化
        /// </summary>
        private void Init()
        {
            Clear();
        }

        #region InitVibrationGradation

        /// <summary>
        /// 振動グラデーション初期化
        /// </summary>
        public void InitVibrationGradation()
        {
            // Each built-in palette gets 27 entries, nine data kinds for each of the three
            // channels. The first palette lists them channel by channel and the second kind by
            // kind; lookup matches on kind and channel, so this order only decides the
            // GradationColorNN numbering when the palette is saved.
            VibrationGradationData gradation;
            // 旧バージョン抽出モードを作成
            gradation = new VibrationGradationData();
            // Every color here has alpha 255, so all built-in colors are fully opaque.
            gradation.Add(new VibrationGradationItem(DataKind.Lv, VibrationChannel.X, Color.FromArgb(255, 255, 139, 118)));
            gradation.Add(new VibrationGradationItem(DataKind.Leq, VibrationChannel.X, Color.FromArgb(255, 242, 198, 169)));
            gradation.Add(new VibrationGradationItem(DataKind.Lmax, VibrationChannel.X, Color.FromArgb(255, 229, 160, 166)));
            gradation.Add(new VibrationGradationItem(DataKind.Lmin, VibrationChannel.X, Color.FromArgb(255, 153, 203, 219)));
            gradation.Add(new VibrationGradationItem(DataKind.LN1, VibrationChannel.X, Color.FromArgb(255, 214, 205, 149)));
            gradation.Add(new VibrationGradationItem(DataKind.LN2, VibrationChannel.X, Color.FromArgb(255, 122, 153, 136)));
            gradation.Add(new VibrationGradationItem(DataKind.LN3, VibrationChannel.X, Color.FromArgb(255, 164, 144, 181)));
            gradation.Add(new VibrationGradationItem(DataKind.LN4, VibrationChannel.X, Color.FromArgb(255, 138, 173, 172)));
            gradation.Add(new VibrationGradationItem(DataKind.LN5, VibrationChannel.X, Color.FromArgb(255, 232, 185, 207)));
            gradation.Add(new VibrationGradationItem(DataKind.Lv, VibrationChannel.Y, Color.FromArgb(255, 255, 40, 0)));
            gradation.Add(new VibrationGradationItem(DataKind.Leq, VibrationChannel.Y, Color.FromArgb(255, 242, 186, 96)));
            gradation.Add(new VibrationGradationItem(DataKind.Lmax, VibrationChannel.Y, Color.FromArgb(255, 229, 91, 103)));
            gradation.Add(new VibrationGradationItem(DataKind.Lmin, VibrationChannel.Y, Color.FromArgb(255, 87, 188, 219)));
            gradation.Add(new VibrationGradationItem(DataKind.LN1, VibrationChannel.Y, Color.FromArgb(255, 214, 197, 85)));
            gradation.Add(new VibrationGradationItem(DataKind.LN2, VibrationChannel.Y, Color.FromArgb(255, 76, 153, 110)));
            gradation.Add(new VibrationGradationItem(DataKind.LN3, VibrationChannel.Y, Color.FromArgb(255, 138, 90, 181)));
            gradation.Add(new VibrationGradationItem(DataKind.LN4, VibrationChannel.Y, Color.FromArgb(255, 86, 173, 171)));
            gradation.Add(new VibrationGradationItem(DataKind.LN5, VibrationChannel.Y, Color.FromArgb(255, 232, 116, 170)));
            gradation.Add(new VibrationGradationItem(DataKind.Lv, VibrationChannel.Z, Color.FromArgb(255, 137, 22, 0)));
            gradation.Add(new VibrationGradationItem(DataKind.Leq, VibrationChannel.Z, Color.FromArgb(255, 243, 151, 0)));
            gradation.Add(new VibrationGradationItem(DataKind.Lmax, VibrationChannel.Z, Color.FromArgb(255, 230, 0, 18)));
            gradation.Add(new VibrationGradationItem(DataKind.Lmin, VibrationChannel.Z, Color.FromArgb(255, 0, 167, 219)));
            gradation.Add(new VibrationGradationItem(DataKind.LN1, VibrationChannel.Z, Color.FromArgb(255, 214, 185, 0)));
            gradation.Add(new VibrationGradationItem(DataKind.LN2, VibrationChannel.Z, Color.FromArgb(255, 0, 153, 68)));
            gradation.Add(new VibrationGradationItem(DataKind.LN3, VibrationChannel.Z, Color.FromArgb(255, 96, 0, 181)));
            gradation.Add(new VibrationGradationItem(DataKind.LN4, VibrationChannel.Z, Color.FromArgb(255, 0, 173, 169)));
            gradation.Add(new VibrationGradationItem(DataKind.LN5, VibrationChannel.Z, Color.FromArgb(255, 232, 0, 108)));
            // The first built-in palette lands at position 0 when the list was empty beforehand.
            _Items.Add(gradation);
            // 初期状態(抽出モード2)
            gradation = new VibrationGradationData();
            gradation.Add(new VibrationGradationItem(DataKind.Lv, VibrationChannel.X, Color.FromArgb(255, 0, 65, 255)));
            gradation.Add(new VibrationGradationItem(DataKind.Lv, VibrationChannel.Y, Color.FromArgb(255, 53, 161, 107)));
            gradation.Add(new VibrationGradationItem(DataKind.Lv, VibrationChannel.Z, Color.FromArgb(255, 255, 40, 0)));
            gradation.Add(new VibrationGradationItem(DataKind.Leq, VibrationChannel.X, Color.FromArgb(255, 0, 15, 59)));
            gradation.Add(new VibrationGradationItem(DataKind.Leq, VibrationChannel.Y, Color.FromArgb(255, 14, 43, 29)));
            gradation.Add(new VibrationGradationItem(DataKind.Leq, VibrationChannel.Z, Color.FromArgb(255, 59, 9, 0)));
            gradation.Add(new VibrationGradationItem(DataKind.Lmax, VibrationChannel.X, Color.FromArgb(255, 0, 25, 98)));
            gradation.Add(new VibrationGradationItem(DataKind.Lmax, VibrationChannel.Y, Color.FromArgb(255, 24, 72, 48)));
            gradation.Add(new VibrationGradationItem(DataKind.Lmax, VibrationChannel.Z, Color.FromArgb(255, 98, 15, 0)));
            gradation.Add(new VibrationGradationItem(DataKind.Lmin, VibrationChannel.X, Color.FromArgb(255, 0, 35, 137)));
            gradation.Add(new VibrationGradationItem(DataKind.Lmin, VibrationChannel.Y, Color.FromArgb(255, 34, 102, 68)));
            gradation.Add(new VibrationGradationItem(DataKind.Lmin, VibrationChannel.Z, Color.FromArgb(255, 137, 22, 0)));
            gradation.Add(new VibrationGradationItem(DataKind.LN1, VibrationChannel.X, Color.FromArgb(255, 0, 55, 216)));
            gradation.Add(new VibrationGradationItem(DataKind.LN1, VibrationChannel.Y, Color.FromArgb(255, 53, 161, 107)));
            gradation.Add(new VibrationGradationItem(DataKind.LN1, VibrationChannel.Z, Color.FromArgb(255, 216, 34, 0)));
            gradation.Add(new VibrationGradationItem(DataKind.LN2, VibrationChannel.X, Color.FromArgb(255, 39, 94, 255)));
            gradation.Add(new VibrationGradationItem(DataKind.LN2, VibrationChannel.Y, Color.FromArgb(255, 91, 201, 146)));
            gradation.Add(new VibrationGradationItem(DataKind.LN2, VibrationChannel.Z, Color.FromArgb(255, 255, 73, 39)));
            gradation.Add(new VibrationGradationItem(DataKind.LN3, VibrationChannel.X, Color.FromArgb(255, 118, 153, 255)));
            gradation.Add(new VibrationGradationItem(DataKind.LN3, VibrationChannel.Y, Color.FromArgb(255, 150, 221, 185)));
            gradation.Add(new VibrationGradationItem(DataKind.LN3, VibrationChannel.Z, Color.FromArgb(255, 255, 139, 118)));
            gradation.Add(new VibrationGradationItem(DataKind.LN4, VibrationChannel.X, Color.FromArgb(255, 196, 211, 255)));
            gradation.Add(new VibrationGradationItem(DataKind.LN4, VibrationChannel.Y, Color.FromArgb(255, 209, 240, 225)));
            gradation.Add(new VibrationGradationItem(DataKind.LN4, VibrationChannel.Z, Color.FromArgb(255, 255, 205, 196)));
            gradation.Add(new VibrationGradationItem(DataKind.LN5, VibrationChannel.X, Color.FromArgb(255, 235, 240, 255)));
            gradation.Add(new VibrationGradationItem(DataKind.LN5, VibrationChannel.Y, Color.FromArgb(255, 239, 250, 244)));
            gradation.Add(new VibrationGradationItem(DataKind.LN5, VibrationChannel.Z, Color.FromArgb(255, 255, 238, 235)));
            // The second palette lands at position 1. Calling this again without Clear appends
            // another pair at 2 and 3, while gradations 0 and 1 still resolve to the first pair.
            _Items.Add(gradation);
        }

        #endregion

        /// <summary>
        /// リスト消去
        /// </summary>
        public void Clear()
        {
            _Items.Clear();
        }

        /// <summary>
        /// 色取得
        /// </summary>
        /// <param name="kind">データ種類</param>
        /// <returns>色</returns>
        public Color GetColor(VibrationGradation gradation, DataKind kind, DataAdditionKind addKind)
        {
            // The enum value is the list position; for example a gradation whose value is 1
            // selects the second palette.
            int gindex = (int)gradation;
            // With only the two built-in palettes, any gradation value of 2 or more falls back to
            // white here rather than throwing.
            if (gindex >= _Items.Count)
            {
                return Color.White;
            }
            return _Items[gindex].GetColor(kind, addKind);
        }

        #endregion

        #region プロパティ

        public int Count
        {
            get { return _Items.Count; }
        }

        /// <summary>
        /// Reads and writes go straight to the list, so an index outside 0..Count-1 throws; the
        /// setter replaces a whole palette in place.
        /// </summary>
        public VibrationGradationData this[int index]
        {
            get { return _Items[index]; }
            set { _Items[index] = value; }
        }

        #endregion

        #region 入出力

        /// <summary>
        /// XMLから読込(レイアウトエディタ専用)
        /// </summary>
        /// <param name="nav"></param>
        public void LoadFromXML(XPathNavigator nav, int count)
        {
            // count is zero-based and is passed through to pick the VibrationGradationDataNN
            // element, so count 0 reads VibrationGradationData01. The palette's own LoadFromXML
            // catches its own errors, so the new palette is usually appended even when reading
            // failed, holding whatever items were read.
            try
            {
                VibrationGradationData data = new VibrationGradationData();
                data.LoadFromXML(nav, count);

                _Items.Add(data);
            }
            catch
            {
            }
        }

        #endregion
    }

    /// <summary>
    /// 変動グラデーションデータクラス
    /// </summary>
    public class VibrationGradationData
    {
        private const string NodeVibrationGradationData = "VibrationGradationData";

        /// <summary>振動グラデーションの設定数</summary>
        private const int DataCount = 9;

        /// <summary>
        /// Entries are searched in order and the first match wins, so a duplicated kind and channel
        /// pair only ever returns its earliest color.
        /// </summary>
        private List<VibrationGradationItem> _Items = new List<VibrationGradationItem>();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public VibrationGradationData()
        {
            Init();
        }

        #region メソッド

        /// <summary>
        /// 初期化
        /// </summary>
        private void Init()
        {
            Clear();
        }

        /// <summary>
        /// リスト消去
        /// </summary>
        public void Clear()
        {
            _Items.Clear();
        }

        /// <summary>
        /// 要素追加
        /// </summary>
        /// <param name="value"></param>
        public void Add(VibrationGradationItem value)
        {
            // No duplicate check is made; see the first-match rule in GetColor.
            _Items.Add(value);
        }

        /// <summary>
        /// 色取得
        /// </summary>
        /// <returns>色</returns>
        public Color GetColor(DataKind kind, DataAdditionKind addKind)
        {
            // White is returned when no entry matches, including for an empty palette.
            Color result = Color.White;
            // Channel defaults to Z, so every addition kind other than the four X and Y ones below
            // is looked up on the Z channel.
            VibrationChannel channel = VibrationChannel.Z;

            if (addKind == DataAdditionKind.Lvax || addKind == DataAdditionKind.Lvx)
            {
                channel = VibrationChannel.X;
            }
            else if (addKind == DataAdditionKind.Lvay || addKind == DataAdditionKind.Lvy)
            {
                channel = VibrationChannel.Y;
            }

            // Linear scan. Example: kind Leq with addKind Lvy sets channel Y, and in the first
            // built-in palette the scan stops at the Leq/Y entry and returns its color.
            for (int index = 0; index < _Items.Count; index++)
            {
                if (kind == _Items[index].DataKind &&
                    channel == _Items[index].VibrationChannel)
                {
                    return _Items[index].Color;
                }
            }
            return result;
        }

        #endregion
       
        #region プロパティ

        public int Count
        {
            get { return _Items.Count; }
        }

        public VibrationGradationItem this[int index]
        {
            get { return _Items[index]; }
            set { _Items[index] = value; }
        }

        #endregion

        #region 入出力

        /// <summary>
        /// XMLから読込
        /// </summary>
        /// <param name="nav"></param>
        public void LoadFromXML(XPathNavigator nav, int count)
        {
            try
            {
                // Element name with a two-digit suffix from the zero-based count: count 0 gives
                // VibrationGradationData01, count 11 gives VibrationGradationData12.
                string gNode = NodeVibrationGradationData + string.Format("{0:D2}", count + 1);// { VibrationGradationData01 }~[02...]
                // Always 27 iterations no matter how many items the XML holds. If the palette
                // element is missing, the item gets a null navigator, its own load fails silently,
                // and an item with default fields (Color.Empty and the enums' default values) is
                // still added.
                for (int index = 0; index < DataCount * 3; index++)
                {
                    VibrationGradationItem item = new VibrationGradationItem();
                    // The palette element is looked up again on every pass; the item receives that
                    // element and its zero-based position within it.
                    item.LoadFromXML(nav.SelectSingleNode(gNode), index);
                    _Items.Add(item);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// XMLへ出力
        /// </summary>
        /// <param name="xml"></param>
        /// <param name="parentNode"></param>
        public void SaveToXML(XmlDocument xml, XmlElement parentNode, int count)
        {
            // Uses the same naming rule as LoadFromXML so a palette saved with a given count is
            // read back with the same count.
            string gNode = NodeVibrationGradationData + string.Format("{0:D2}", count + 1);// { VibrationGradationData01 }

            XmlElement Node0 = xml.CreateElement(gNode);

            // Writes every item, however many there are; LoadFromXML only reads back the first 27
            // item numbers.
            for (int index = 0; index < _Items.Count; index++)
            {
                _Items[index].SaveToXML(xml, Node0, index);
            }

            // The palette element is attached to the parent only after all of its item elements
            // have been added to it.
            parentNode.AppendChild(Node0);
        }

        #endregion
    }

    /// <summary>
    /// 変動グラデーションアイテムクラス
    /// </summary>
    public class VibrationGradationItem
    {
        /// <summary>グラデーションカラー</summary>
        private const string NodeGradationColor = "GradationColor";

        /// <summary>グラデーション種類</summary>
        private const string NodeGradationKind = "GradationKind";

        /// <summary>グラデーションカラー</summary>
        private Color _Color;

        /// <summary>表示するデータの種類</summary>
        private DataKind _DataKind;

        /// <summary>表示するチャンネル</summary>
        private VibrationChannel _VibrationChannel;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public VibrationGradationItem()
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="setDatakind"></param>
        /// <param name="setColor"></param>
        public VibrationGradationItem(DataKind setDatakind,VibrationChannel channel, Color setColor)
        {
            _DataKind = setDatakind;
            _VibrationChannel = channel;
            _Color = setColor;
        }

        #region プロパティ

        /// <summary>
        /// グラデーションカラー
        /// </summary>
        public Color Color
        {
            get { return _Color; }
            set { _Color = value; }
        }

        /// <summary>
        ///  表示するデータの種類
        /// </summary>
        public DataKind DataKind
        {
            get { return _DataKind; }
            set { _DataKind = value; }
        }

        /// <summary>
        ///  表示するチャンネル
        /// </summary>
        public VibrationChannel VibrationChannel
        {
            get { return _VibrationChannel; }
            set { _VibrationChannel = value; }
        }

        #endregion

        #region 入出力

        /// <summary>
        /// XMLから読込
        /// </summary>
        /// <param name="nav"></param>
        public void LoadFromXML(XPathNavigator nav, int index)
        {
            try
            {
                // Item numbers are one-based in the XML: index 0 reads GradationColor01.
                string gNode = NodeGradationColor + string.Format("{0:D2}", index + 1);// { GradationColor01 }

                // The text is read as a signed 32-bit ARGB value, the same form SaveToXML writes
                // with ToArgb, so colors round-trip exactly, alpha included.
                _Color = System.Drawing.Color.FromArgb((int)nav.SelectSingleNode(gNode).ValueAsInt);

                gNode = NodeGradationKind + string.Format("{0:D2}", index + 1);// { GradationKind01 }
                // The kind text has the form "Kind,Channel", for example "Leq,Y", as built by
                // SaveToXML.
                string VibDataKind = nav.SelectSingleNode(gNode).InnerXml;
                // Only the first two parts are used; text without a comma makes kind[1] throw,
                // which the catch below swallows.
                string[] kind = VibDataKind.Split(new char[] { ',' });

                // Color is already set by this point, so a failed parse here leaves the new color
                // together with the previous kind and channel. The channel is assigned before the
                // kind, so if only the kind fails to parse, the channel is updated and the kind is
                // not.
                _VibrationChannel = (VibrationChannel)Enum.Parse(typeof(VibrationChannel),kind[1]);
                _DataKind = (DataKind)Enum.Parse(typeof(DataKind),kind[0]);
            }
            catch
            {
            }
        }

        /// <summary>
        /// XMLへ出力
        /// </summary>
        /// <param name="xml"></param>
        /// <param name="parentNode"></param>
        public void SaveToXML(XmlDocument xml, XmlElement parentNode, int index)
        {
            // Uses the same one-based numbering as LoadFromXML, so the item at index 0 is written
            // as GradationColor01.
            string gNode = NodeGradationColor + string.Format("{0:D2}", index + 1);// { GradationColor01 }

            XmlElement Node0 = xml.CreateElement(gNode);
            // Color is stored as the decimal text of its signed ARGB integer, which can be
            // negative when alpha is 128 or more.
            XmlText Node1 = xml.CreateTextNode(_Color.ToArgb().ToString());
            Node0.AppendChild(Node1);
            parentNode.AppendChild(Node0);

            // Kind first, then channel, joined by a comma; LoadFromXML splits on that comma and
            // expects the same order.
            string kind = _DataKind.ToString() + "," + _VibrationChannel.ToString();
            gNode = NodeGradationKind + string.Format("{0:D2}", index + 1);// { GradationKind01 }
            Node0 = xml.CreateElement(gNode);
            Node1 = xml.CreateTextNode(kind);
            Node0.AppendChild(Node1);
            parentNode.AppendChild(Node0);
        }
        #endregion
    }
}
