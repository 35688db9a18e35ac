/*
 * Keeps colour sets for vibration data, each entry keyed by a data kind and a data addition kind,
 * and saves and loads them as XML. VX55RTGradationList holds the sets and picks one by gradation
 * number. VX55RTGradationData holds the entries of one set and finds the colour for a kind pair.
 * VX55RTGradationItem stores one pair with its colour and reads or writes its own two XML
 * elements. Saving goes from a set down to each item, producing a VX55RTGradationDataNN element
 * with GradationColorNN and GradationKindNN children, and LoadFromXML walks the same levels to
 * read them back. Lookups that find no set or no matching entry return white.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Drameza.ELVERIX.AS60
{
    #region 格区分
    /// <summary>
    /// 格区分クラス
    /// </summary>
    public class VX55RTGradationList
    {
        /// <summary>
        /// Sets in insertion order. The list position is the gradation number used by GetColor and
        /// the indexer.
        /// </summary>
        private List<VX55RTGradationData> _Items = new List<VX55RTGradationData>();

        /// <summary>
        /// コンストラクター
        /// </summary>
        public VX55RTGradationList()
        {
            // Leaves the list empty. InitVX55RTGradation or LoadFromXML must run before any lookup
            // can return a colour other than white.
            Init();
        }

        #region method
        /// <summary>
        /// 初期化
        /// </summary>
        private void Init()
        {
            //格区分クリア
            Clear();
        }

        /// <summary>
        /// 格区分初期化設定
        /// </summary>
        public void InitVX55RTGradation()
        {
            #region 格区分初期化
            //############################ 格区分 0番目 ##################################
            VX55RTGradationData data1 = new VX55RTGradationData();
            // Every entry uses DataKind.Lv and differs only by addition kind. There are six Lv
            // axis entries, then 23 OctThird entries for each of the X, Y and Z suffixes, 75 in
            // all. That is the same count VX55RTGradationData.LoadFromXML reads back for one set.
            data1.Add(new VX55RTGradationItem(DataKind.Lv, DataAdditionKind.Lvx, Color.FromArgb(255, 119, 173, 255)));
            data1.Add(new VX55RTGradationItem(DataKind.Lv, DataAdditionKind.Lvy, Color.FromArgb(255, 000, 102, 255)));
            data1.Add(new VX55RTGradationItem(DataKind.Lv, DataAdditionKind.Lvz, Color.FromArgb(255, 000, 062, 155)));
            data1.Add(new VX55RTGradationItem(DataKind.Lv, DataAdditionKind.Lvax, Color.FromArgb(255, 102, 255, 000)));
            data1.Add(new VX55RTGradationItem(DataKind.Lv, DataAdditionKind.Lvay, Color.FromArgb(255, 000, 204, 000)));
            data1.Add(new VX55RTGradationItem(DataKind.Lv, DataAdditionKind.Lvaz, Color.FromArgb(255, 000, 102, 000)));
            // The X group of OctThird names begins here. Its order is repeated by the Y and Z
            // groups below, so the saved item numbers of matching names differ by a fixed step of
            // 23 between groups.
            data1.Add(new VX55RTGradationItem(DataKind.Lv, DataAdditionKind.OctThird_1_X, Color.FromArgb(255, 255, 179, 238)));
            data1.Add(new VX55RTGradationItem(DataKind.Lv, DataAdditionKind.OctThird_1_25_X, Color.FromArgb(255, 181, 188, 255)));
            data1.Add(new VX55RTGradationItem(DataKind.Lv, DataAdditionKind.OctThird_1_6_X, Color.FromArgb(255, 204, 255, 204)));
            data1.Add(new VX55RTGradationItem(DataKind.Lv, DataAdditionKind.OctThird_2_X, Color.FromArgb(255, 221, 209, 231)));
            data1.Add(new VX55RTGradationItem(DataKind.Lv, DataAdditionKind.OctThird_2_5_X, Color.FromArgb(255, 176, 237, 255)));
            data1.Add(new VX55RTGradationItem(DataKind.Lv, DataAdditionKind.OctThird_3_15_X, Color.FromArgb(255, 255, 193, 240)));
            data1.Add(new VX55RTGradationItem(DataKind.Lv, DataAdditionKind.OctThird_4_X, Color.FromArgb(255, 255, 203, 183)));
            data1.Add(new VX55RTGradationItem(DataKind.Lv, DataAdditionKind.OctThird_5_X, Color.FromArgb(255, 203, 206, 239)));
            data1.Add(new VX55RTGradationItem(DataKind.Lv, DataAdditionKind.OctThird_6_3_X, Color.FromArgb(255, 255, 190, 190)));
            data1.Add(new VX55RTGradationItem(DataKind.Lv, DataAdditionKind.OctThird_8_X, Color.FromArgb(255, 255, 180, 255)));
            data1.Add(new VX55RTGradationItem(DataKind.Lv, DataAdditionKind.OctThird_10_X, Color.FromArgb(255, 255, 187, 240)));
            data1.Add(new VX55RTGradationItem(DataKind.Lv, DataAdditionKind.OctThird_12_5_X, Color.FromArgb(255, 181, 188, 255)));
            data1.Add(new VX55RTGradationItem(DataKind.Lv, DataAdditionKind.OctThird_16_X, Color.FromArgb(255, 190, 255, 190)));
            data1.Add(new VX55RTGradationItem(DataKind.Lv, DataAdditionKind.OctThird_20_X, Color.FromArgb(255, 221, 209, 231)));
            data1.Add(new VX55RTGradationItem(DataKind.Lv, DataAdditionKind.OctThird_25_X, Color.FromArgb(255, 187, 240, 255)));
            data1.Add(new VX55RTGradationItem(DataKind.Lv, DataAdditionKind.OctThird_31_5_X, Color.FromArgb(255, 255, 187, 238)));
            data1.Add(new VX55RTGradationItem(DataKind.Lv, DataAdditionKind.OctThird_40_X, Color.FromArgb(255, 255, 207, 189)));
            data1.Add(new VX55RTGradationItem(DataKind.Lv, DataAdditionKind.OctThird_50_X, Color.FromArgb(255, 205, 208, 239)));
            data1.Add(new VX55RTGradationItem(DataKind.Lv, DataAdditionKind.OctThird_63_X, Color.FromArgb(255, 255, 190, 190)));
            data1.Add(new VX55RTGradationItem(DataKind.Lv, DataAdditionKind.OctThird_80_X, Color.FromArgb(255, 255, 180, 255)));
            data1.Add(new VX55RTGradationItem(DataKind.Lv, DataAdditionKind.OctThird_100_X, Color.FromArgb(255, 255, 193, 241)));
            data1.Add(new VX55RTGradationItem(DataKind.Lv, DataAdditionKind.OctThird_125_X, Color.FromArgb(255, 187, 193, 255)));
            data1.Add(new VX55RTGradationItem(DataKind.Lv, DataAdditionKind.OctThird_160_X, Color.FromArgb(255, 184, 255, 184)));
            // The Y group uses the same OctThird names in the same order as the X group, with its
            // own colours.
            data1.Add(new VX55RTGradationItem(DataKind.Lv, DataAdditionKind.OctThird_1_Y, Color.FromArgb(255, 255, 102, 220)));
            data1.Add(new VX55RTGradationItem(DataKind.Lv, DataAdditionKind.OctThird_1_25_Y, Color.FromArgb(255, 102, 116, 255)));
            data1.Add(new VX55RTGradationItem(DataKind.Lv, DataAdditionKind.OctThird_1_6_Y, Color.FromArgb(255, 66, 255, 66)));
            data1.Add(new VX55RTGradationItem(DataKind.Lv, DataAdditionKind.OctThird_2_Y, Color.FromArgb(255, 180, 157, 200)));
            data1.Add(new VX55RTGradationItem(DataKind.Lv, DataAdditionKind.OctThird_2_5_Y, Color.FromArgb(255, 102, 219, 255)));
            data1.Add(new VX55RTGradationItem(DataKind.Lv, DataAdditionKind.OctThird_3_15_Y, Color.FromArgb(255, 255, 102, 216)));
            data1.Add(new VX55RTGradationItem(DataKind.Lv, DataAdditionKind.OctThird_4_Y, Color.FromArgb(255, 255, 136, 91)));
            data1.Add(new VX55RTGradationItem(DataKind.Lv, DataAdditionKind.OctThird_5_Y, Color.FromArgb(255, 138, 147, 219)));
            data1.Add(new VX55RTGradationItem(DataKind.Lv, DataAdditionKind.OctThird_6_3_Y, Color.FromArgb(255, 255, 87, 87)));
            data1.Add(new VX55RTGradationItem(DataKind.Lv, DataAdditionKind.OctThird_8_Y, Color.FromArgb(255, 255, 102, 255)));
            data1.Add(new VX55RTGradationItem(DataKind.Lv, DataAdditionKind.OctThird_10_Y, Color.FromArgb(255, 255, 102, 220)));
            data1.Add(new VX55RTGradationItem(DataKind.Lv, DataAdditionKind.OctThird_12_5_Y, Color.FromArgb(255, 102, 116, 255)));
            data1.Add(new VX55RTGradationItem(DataKind.Lv, DataAdditionKind.OctThird_16_Y, Color.FromArgb(255, 80, 255, 80)));
            data1.Add(new VX55RTGradationItem(DataKind.Lv, DataAdditionKind.OctThird_20_Y, Color.FromArgb(255, 180, 157, 200)));
            data1.Add(new VX55RTGradationItem(DataKind.Lv, DataAdditionKind.OctThird_25_Y, Color.FromArgb(255, 102, 219, 255)));
            data1.Add(new VX55RTGradationItem(DataKind.Lv, DataAdditionKind.OctThird_31_5_Y, Color.FromArgb(255, 255, 102, 216)));
            data1.Add(new VX55RTGradationItem(DataKind.Lv, DataAdditionKind.OctThird_40_Y, Color.FromArgb(255, 255, 143, 102)));
            data1.Add(new VX55RTGradationItem(DataKind.Lv, DataAdditionKind.OctThird_50_Y, Color.FromArgb(255, 138, 147, 219)));
            data1.Add(new VX55RTGradationItem(DataKind.Lv, DataAdditionKind.OctThird_63_Y, Color.FromArgb(255, 255, 75, 75)));
            data1.Add(new VX55RTGradationItem(DataKind.Lv, DataAdditionKind.OctThird_80_Y, Color.FromArgb(255, 255, 102, 255)));
            data1.Add(new VX55RTGradationItem(DataKind.Lv, DataAdditionKind.OctThird_100_Y, Color.FromArgb(255, 255, 102, 220)));
            data1.Add(new VX55RTGradationItem(DataKind.Lv, DataAdditionKind.OctThird_125_Y, Color.FromArgb(255, 102, 116, 255)));
            data1.Add(new VX55RTGradationItem(DataKind.Lv, DataAdditionKind.OctThird_160_Y, Color.FromArgb(255, 90, 255, 90)));
            // Several Z entries reuse colours of other Z entries; for example, OctThird_1_Z and
            // OctThird_10_Z are both 207,0,159. GetColor looks only at the kind pair, so shared
            // colours do not change which entry is found.
            data1.Add(new VX55RTGradationItem(DataKind.Lv, DataAdditionKind.OctThird_1_Z, Color.FromArgb(255, 207, 000, 159)));
            data1.Add(new VX55RTGradationItem(DataKind.Lv, DataAdditionKind.OctThird_1_25_Z, Color.FromArgb(255, 000, 024, 255)));
            data1.Add(new VX55RTGradationItem(DataKind.Lv, DataAdditionKind.OctThird_1_6_Z, Color.FromArgb(255, 000, 168, 000)));
            data1.Add(new VX55RTGradationItem(DataKind.Lv, DataAdditionKind.OctThird_2_Z, Color.FromArgb(255, 155, 124, 182)));
            data1.Add(new VX55RTGradationItem(DataKind.Lv, DataAdditionKind.OctThird_2_5_Z, Color.FromArgb(255, 000, 167, 219)));
            data1.Add(new VX55RTGradationItem(DataKind.Lv, DataAdditionKind.OctThird_3_15_Z, Color.FromArgb(255, 198, 000, 148)));
            data1.Add(new VX55RTGradationItem(DataKind.Lv, DataAdditionKind.OctThird_4_Z, Color.FromArgb(255, 242, 067, 000)));
            data1.Add(new VX55RTGradationItem(DataKind.Lv, DataAdditionKind.OctThird_5_Z, Color.FromArgb(255, 033, 41, 107)));
            data1.Add(new VX55RTGradationItem(DataKind.Lv, DataAdditionKind.OctThird_6_3_Z, Color.FromArgb(255, 102, 000, 000)));
            data1.Add(new VX55RTGradationItem(DataKind.Lv, DataAdditionKind.OctThird_8_Z, Color.FromArgb(255, 255, 000, 255)));            
            data1.Add(new VX55RTGradationItem(DataKind.Lv, DataAdditionKind.OctThird_10_Z, Color.FromArgb(255, 207, 000, 159)));
            data1.Add(new VX55RTGradationItem(DataKind.Lv, DataAdditionKind.OctThird_12_5_Z, Color.FromArgb(255, 000, 024, 255)));
            data1.Add(new VX55RTGradationItem(DataKind.Lv, DataAdditionKind.OctThird_16_Z, Color.FromArgb(255, 000, 168, 000)));
            data1.Add(new VX55RTGradationItem(DataKind.Lv, DataAdditionKind.OctThird_20_Z, Color.FromArgb(255, 155, 124, 182)));
            data1.Add(new VX55RTGradationItem(DataKind.Lv, DataAdditionKind.OctThird_25_Z, Color.FromArgb(255, 000, 167, 219)));
            data1.Add(new VX55RTGradationItem(DataKind.Lv, DataAdditionKind.OctThird_31_5_Z, Color.FromArgb(255, 198, 000, 148)));
            data1.Add(new VX55RTGradationItem(DataKind.Lv, DataAdditionKind.OctThird_40_Z, Color.FromArgb(255, 255, 069, 000)));
            data1.Add(new VX55RTGradationItem(DataKind.Lv, DataAdditionKind.OctThird_50_Z, Color.FromArgb(255, 033, 41, 107)));
            data1.Add(new VX55RTGradationItem(DataKind.Lv, DataAdditionKind.OctThird_63_Z, Color.FromArgb(255, 102, 000, 000)));
            data1.Add(new VX55RTGradationItem(DataKind.Lv, DataAdditionKind.OctThird_80_Z, Color.FromArgb(255, 255, 000, 255)));
            data1.Add(new VX55RTGradationItem(DataKind.Lv, DataAdditionKind.OctThird_100_Z, Color.FromArgb(255, 207, 000, 159)));
            data1.Add(new VX55RTGradationItem(DataKind.Lv, DataAdditionKind.OctThird_125_Z, Color.FromArgb(255, 000, 024, 255)));
            data1.Add(new VX55RTGradationItem(DataKind.Lv, DataAdditionKind.OctThird_160_Z, Color.FromArgb(255, 000, 168, 000)));
            // Appended, so after Clear this becomes set 0. A second call without Clear adds
            // another set at position 1.
            _Items.Add(data1);
            //############################         ##################################
            #endregion
        }

        /// <summary>
        /// 格区分クリア
        /// </summary>
        public void Clear()
        {
            // Removes every set; lookups return white until the list is filled again.
            _Items.Clear();
        }

        /// <summary>
        /// 色取得
        /// </summary>
        /// <param name="gradation">グラデーション</param>
        /// <param name="kind">データ区分</param>
        /// <param name="addKind">データ追加区分</param>
        /// <returns></returns>
        public Color GetColor(VibrationGradation gradation, DataKind kind, DataAdditionKind addKind)
        {
            // The gradation enum value is the list position, so a value of 0 picks the first set
            // added.
            int index = (int)gradation;
            // Only the upper bound is tested. A value at or past Count yields white, while a
            // negative value reaches the list indexer, which throws ArgumentOutOfRangeException.
            if (index >= _Items.Count)
                return Color.White;
            // The set matches both kinds itself; this method only chooses the set.
            return _Items[index].GetColor(kind, addKind);
        }


        /// <summary>
        /// 格区分数取得
        /// </summary>
        public int Count { get { return _Items.Count; } }

        /// <summary>
        /// 格区分取得
        /// </summary>
        /// <param name="index">格区分番号</param>
        /// <returns>格区分</returns>
        public VX55RTGradationData this[int index]
        {
            // Index must lie in 0..Count-1. The setter replaces an existing set and cannot grow
            // the list.
            get { return _Items[index]; }
            set { _Items[index] = value; }
        }

        /// <summary>
        /// XMLからロード
        /// </summary>
        /// <param name="nav">ナビゲータ</param>
        /// <param name="count">格ノード番号</param>
        public void LoadFromXML(System.Xml.XPath.XPathNavigator nav, int count)
        {
            // Exceptions are caught and discarded. A set whose load throws before the Add is not
            // appended, and the caller gets no indication.
            try
            {
                VX55RTGradationData data = new VX55RTGradationData();
                // The set reads the node numbered from count but is placed at the end of the list
                // whatever count is. Its position equals count only when sets are loaded 0, 1, 2
                // and so on in order.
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
    /// 振動格区分クラス
    /// </summary>
    public class VX55RTGradationData
    {
        /// <summary>
        /// VibrationGradation横軸ノード名
        /// </summary>
        private const string NodeVibrationGradationData = "VX55RTGradationData";
        /// <summary>
        /// Entries in the order added. GetColor scans them front to back, and saving numbers them
        /// in this order, so entry 0 is written as GradationColor01 and GradationKind01.
        /// </summary>
        private List<VX55RTGradationItem> _Items = new List<VX55RTGradationItem>();

        /// <summary>
        /// コンストラクター
        /// </summary>
        public VX55RTGradationData()
        {
            // Starts empty; entries come from Add or LoadFromXML.
            Init();
        }

        #region method
        /// <summary>                
        /// 初期化
        /// </summary>
        private void Init()
        {
            //振動格区分クリア
            Clear();
        }

        /// <summary>
        /// 振動格区分クリア
        /// </summary>
        public void Clear()
        {
            // Removes all entries, after which every GetColor call on this set returns white.
            _Items.Clear();
        }

        /// <summary>
        /// 追加
        /// </summary>
        /// <param name="value">擬振動格区分</param>
        public void Add(VX55RTGradationItem value)
        {
            // There is no duplicate check. Adding the same pair twice keeps both entries, but
            // GetColor only ever returns the colour of the first.
            _Items.Add(value);
        }

        /// <summary>
        /// 色取得
        /// </summary>
        /// <param name="kind">データ区分</param>
        /// <param name="addKind">データ追加区分</param>
        /// <returns></returns>
        public Color GetColor(DataKind kind, DataAdditionKind addKind)
        {
            // White is returned when no entry matches, including when the set is empty.
            Color color = Color.White;
            for (int i = 0; i < _Items.Count; i++)
            {
                // Linear scan in which both kinds must match. For example, (Lv, Lvy) in the
                // built-in set matches the second entry and returns 0,102,255; a pair that appears
                // twice returns the earlier colour.
                if (kind == _Items[i].DataKind && addKind == _Items[i].DataAdditionKind)
                    return _Items[i].Color;
            }

            return color;
        }
             

        /// <summary>
        /// 擬振動数取得
        /// </summary>
        public int Count { get { return _Items.Count; } }

        /// <summary>
        /// 擬振動格区分取得
        /// </summary>
        /// <param name="index">擬振動番号</param>
        /// <returns>擬振動格区分</returns>
        public VX55RTGradationItem this[int index]
        {
            get { return _Items[index]; }
            set { _Items[index] = value; }
        }

        /// <summary>
        /// XMLへロード
        /// </summary>
        /// <param name="nav">ナビゲータ</param>
        /// <param name="count">格ノード番号</param>
        public void LoadFromXML(System.Xml.XPath.XPathNavigator nav, int count)
        {
            try
            {
                int index = 0;
                // The element name is built from count + 1 with at least two digits. Count 0 reads
                // VX55RTGradationData01, count 9 reads VX55RTGradationData10, and count 99 reads
                // VX55RTGradationData100.
                string nodeName = NodeVibrationGradationData + string.Format("{0:D2}", count + 1);
                // Always creates exactly 75 items, the size of the built-in set, whatever the file
                // holds. Items past the 75th in the file are not read, and items the file lacks
                // are still added.
                for (index = 0; index < 75; index++)
                {
                    VX55RTGradationItem data = new VX55RTGradationItem();
                    // If the named element is absent, SelectSingleNode returns null. The item's
                    // own load then throws inside its try block and handles it there, so the item
                    // is still added with its fields at their type defaults.
                    data.LoadFromXML(nav.SelectSingleNode(nodeName), index);
                    // Each item is added even when its load failed, so after a call the set holds
                    // 75 more entries than before. A set that was not empty keeps its old entries
                    // ahead of the new ones.
                    _Items.Add(data);
                }
            }
            catch
            {
            }
        }
        
        /// <summary>
        /// XMLでセーブ
        /// </summary>
        /// <param name="xml">XMLドキュメント</param>
        /// <param name="parentNode">親ノード</param>
        /// <param name="count">格ノード番号</param>
        public void SaveToXML(System.Xml.XmlDocument xml, System.Xml.XmlElement parentNode, int count)
        {            
            // Uses the same name rule as LoadFromXML, so a set saved with a given count is read
            // back by loading with that same count.
            string kindName = NodeVibrationGradationData + string.Format("{0:D2}", count + 1);
            System.Xml.XmlElement childElement = xml.CreateElement(kindName);
            int index = 0;
            
            //格区分保存
            for (index = 0; index < _Items.Count; index++)
            {
                // Each item writes two elements numbered from index + 1, matching the numbering
                // LoadFromXML reads. Unlike loading, this writes however many items the set holds,
                // not a fixed 75.
                _Items[index].SaveToXML(xml, childElement, index);
            }

            // The set element is attached to the parent only after all item elements have been
            // added to it.
            parentNode.AppendChild(childElement);
        }
        #endregion
    }

    /// <summary>
    /// オクターブ格区分クラス
    /// </summary>
    public class VX55RTGradationItem
    {
        /// <summary>
        /// Name prefixes; the item number is appended to each, for example GradationColor01 and
        /// GradationKind01 for index 0.
        /// </summary>
        private const string NodeGradationColor = "GradationColor";
        private const string NodeGradationKind = "GradationKind";
        /// <summary>
        /// Colour, data kind and addition kind keep their type defaults until the three-argument
        /// constructor, a property setter or LoadFromXML assigns them.
        /// </summary>
        private Color _Color;
        private DataKind _DataKind;
        private DataAdditionKind _DataAdditionKind;

        #region プロパティ

        #region パブリック
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public VX55RTGradationItem()
        { 
        
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public VX55RTGradationItem(DataKind setDatakind, DataAdditionKind setDataAdditionKind, Color setColor)
        {
            _DataKind = setDatakind;
            _DataAdditionKind = setDataAdditionKind;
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
        /// DataKind
        /// </summary>
        public DataKind DataKind
        {
            get { return _DataKind; }
            set { _DataKind = value; }
        }

        /// <summary>
        /// DataAdditionKind
        /// </summary>
        public DataAdditionKind DataAdditionKind
        {
            get { return _DataAdditionKind; }
            set { _DataAdditionKind = value; }
        }
        #endregion
        
        #endregion

        #region method

        /// <summary>
        /// XMLからロード
        /// </summary>
        /// <param name="nav">ナビゲーター</param>
        /// <param name="index">項目番号</param>
        public void LoadFromXML(System.Xml.XPath.XPathNavigator nav, int index)
        {
            try
            {
                // The colour is read as the signed 32-bit ARGB integer that SaveToXML writes, so
                // ToArgb and FromArgb carry all four channels through the round trip.
                string nodeName = NodeGradationColor + string.Format("{0:D2}", index + 1);
                _Color = Color.FromArgb(nav.SelectSingleNode(nodeName).ValueAsInt);

                nodeName = NodeGradationKind + string.Format("{0:D2}", index + 1);
                // The kind text has the form "DataKind,DataAdditionKind", for example "Lv,Lvz".
                // Enum.Parse accepts the member names that ToString writes.
                string s = nav.SelectSingleNode(nodeName).InnerXml;
                string[] ss = s.Split(',');
                // The colour is set first, then the addition kind, then the data kind. If a step
                // throws, fields set before it keep their new values and the rest keep their old
                // ones. Text with no comma fails at ss[1] after the colour is set but before
                // either kind changes.
                _DataAdditionKind = (DataAdditionKind)Enum.Parse(typeof(DataAdditionKind), ss[1]);
                _DataKind = (DataKind)Enum.Parse(typeof(DataKind), ss[0]);
                                
            }
            catch
            {

            }
        }
        /// <summary>
        /// XMLでxmlの保存
        /// </summary>
        /// <param name="xml">XMLドキュメント</param>
        /// <param name="parentNode">親ノード</param>
        /// <param name="index">項目番号</param>
        public void SaveToXML(System.Xml.XmlDocument xml, System.Xml.XmlElement parentNode, int index)
        {
            //色
            string nodeName = NodeGradationColor + string.Format("{0:D2}", index + 1);
            // Writes the colour as the decimal text of its ARGB integer, the form LoadFromXML
            // reads with ValueAsInt.
            System.Xml.XmlElement childElement = xml.CreateElement(nodeName);
            System.Xml.XmlText childText = xml.CreateTextNode(_Color.ToArgb().ToString());
            childElement.AppendChild(childText);
            parentNode.AppendChild(childElement);
            //データ区分
            string s = _DataKind.ToString() + ","
                       + _DataAdditionKind.ToString();
            // The kind element gets the same number as the colour element, so both halves of one
            // item share a suffix. Its text joins the two enum names with a comma, the format
            // LoadFromXML splits.
            nodeName = NodeGradationKind + string.Format("{0:D2}", index + 1);
            childElement = xml.CreateElement(nodeName);
            childText = xml.CreateTextNode(s);
            childElement.AppendChild(childText);
            // Both elements go straight under the given parent, one pair per item, in the order
            // SaveToXML is called.
            parentNode.AppendChild(childElement);
        }
        #endregion
    }
    #endregion
}
