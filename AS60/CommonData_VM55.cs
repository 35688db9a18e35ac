/*
 * Stores colors for pairs of DataKind and DataAdditionKind, grouped into palettes, and moves them
 * to and from XML. VM55GradationList keeps an ordered list of palettes (VM55GradationData), and
 * each palette is a flat list of VM55GradationItem entries that tie one DataKind/DataAdditionKind
 * pair to a Color. A lookup goes from the list to the palette chosen by a VibrationGradation
 * value, then to the first item whose pair matches, and falls back to white at either step.
 * Palettes come from the built-in defaults in InitVM55Gradation or from XML through the
 * LoadFromXML chain. SaveToXML writes a palette using the same numbered element names the loader
 * reads.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;
using Drameza.ELVERIX.AS60;

namespace Drameza.ELVERIX.AS60
{
    /// <summary>
    /// VM55と振動計が使用している共通データクラス
    /// </summary>
    public class VM55GradationList
    {
        /// <summary>
        /// 設定ファイルのXMLを作成する時に使用するNode名
        /// </summary>
        private const string NodeVersion = "Version";
        /// <summary>
        /// 外国語適用
        /// </summary>
        private const string NodeLanguage = "Language";

        /// <summary>
        /// 下位何パーセントかの設定値
        /// </summary>
        private const string NodeCutDown2 = "CutDown2";
        /// <summary>
        /// 上位何パーセントかの設定値
        /// </summary>
        private const string NodeCutDown3 = "CutDown3";

        /// <summary>
        /// Ordered palettes. A palette's position is the number GetColor gets by casting
        /// VibrationGradation, so the order in which palettes are added decides which palette each
        /// gradation value maps to.
        /// </summary>
        private List<VM55GradationData> _Items = new List<VM55GradationData>();


        /// <summary>
        /// 初期化処理
        /// </summary>
        public VM55GradationList()
        {
            // Init only clears, so a new list starts empty and holds no palette until
            // InitVM55Gradation or LoadFromXML adds one.
            Init();
        }


        /// <summary>
        /// 初期化
        /// </summary>
        private void Init()
        {
            Clear();
        }

        /// <summary>
        /// VM55のデータの色を初期化する
        /// </summary>
        public void InitVM55Gradation()
        {
            // Builds the first default palette of 54 items: the nine DataKind values Lv, Leq,
            // Lmax, Lmin and LN1 to LN5 for each of six DataAdditionKind values, grouped by
            // DataAdditionKind. The trailing numbers give each item's position, which is also the
            // index SaveToXML puts into its element names.
            VM55GradationData color = new VM55GradationData();
            color.Add(new VM55GradationItem(DataKind.Lv, DataAdditionKind.Lvx, Color.FromArgb(255, 255, 139, 118)));	//0
            color.Add(new VM55GradationItem(DataKind.Leq, DataAdditionKind.Lvx, Color.FromArgb(255, 242, 198, 169)));	//1
            color.Add(new VM55GradationItem(DataKind.Lmax, DataAdditionKind.Lvx, Color.FromArgb(255, 229, 160, 166)));	//2
            color.Add(new VM55GradationItem(DataKind.Lmin, DataAdditionKind.Lvx, Color.FromArgb(255, 153, 203, 219)));	//3
            color.Add(new VM55GradationItem(DataKind.LN1, DataAdditionKind.Lvx, Color.FromArgb(255, 214, 205, 149)));	//4
            color.Add(new VM55GradationItem(DataKind.LN2, DataAdditionKind.Lvx, Color.FromArgb(255, 122, 153, 136)));	//5
            color.Add(new VM55GradationItem(DataKind.LN3, DataAdditionKind.Lvx, Color.FromArgb(255, 164, 144, 181)));	//6
            color.Add(new VM55GradationItem(DataKind.LN4, DataAdditionKind.Lvx, Color.FromArgb(255, 138, 173, 172)));	//7
            color.Add(new VM55GradationItem(DataKind.LN5, DataAdditionKind.Lvx, Color.FromArgb(255, 232, 185, 207)));	//8

            color.Add(new VM55GradationItem(DataKind.Lv, DataAdditionKind.Lvy, Color.FromArgb(255, 255, 40, 0)));	    //9
            color.Add(new VM55GradationItem(DataKind.Leq, DataAdditionKind.Lvy, Color.FromArgb(255, 242, 186, 96)));	//10
            color.Add(new VM55GradationItem(DataKind.Lmax, DataAdditionKind.Lvy, Color.FromArgb(255, 229, 91, 103)));	//11
            color.Add(new VM55GradationItem(DataKind.Lmin, DataAdditionKind.Lvy, Color.FromArgb(255, 87, 188, 219)));	//12
            color.Add(new VM55GradationItem(DataKind.LN1, DataAdditionKind.Lvy, Color.FromArgb(255, 214, 197, 85)));	//13
            color.Add(new VM55GradationItem(DataKind.LN2, DataAdditionKind.Lvy, Color.FromArgb(255, 76, 153, 110)));	//14
            color.Add(new VM55GradationItem(DataKind.LN3, DataAdditionKind.Lvy, Color.FromArgb(255, 138, 90, 181)));	//15
            color.Add(new VM55GradationItem(DataKind.LN4, DataAdditionKind.Lvy, Color.FromArgb(255, 86, 173, 171)));	//16
            color.Add(new VM55GradationItem(DataKind.LN5, DataAdditionKind.Lvy, Color.FromArgb(255, 232, 116, 170)));	//17

            color.Add(new VM55GradationItem(DataKind.Lv, DataAdditionKind.Lvz, Color.FromArgb(255, 133, 33, 38)));	    //18
            color.Add(new VM55GradationItem(DataKind.Leq, DataAdditionKind.Lvz, Color.FromArgb(255, 243, 151, 0)));	//19
            color.Add(new VM55GradationItem(DataKind.Lmax, DataAdditionKind.Lvz, Color.FromArgb(255, 230, 0, 18)));	//20
            color.Add(new VM55GradationItem(DataKind.Lmin, DataAdditionKind.Lvz, Color.FromArgb(255, 0, 167, 219)));	//21
            color.Add(new VM55GradationItem(DataKind.LN1, DataAdditionKind.Lvz, Color.FromArgb(255, 214, 185, 0)));	//22
            color.Add(new VM55GradationItem(DataKind.LN2, DataAdditionKind.Lvz, Color.FromArgb(255, 0, 153, 68)));	    //23
            color.Add(new VM55GradationItem(DataKind.LN3, DataAdditionKind.Lvz, Color.FromArgb(255, 96, 0, 181)));	    //24
            color.Add(new VM55GradationItem(DataKind.LN4, DataAdditionKind.Lvz, Color.FromArgb(255, 0, 173, 169)));	//25
            color.Add(new VM55GradationItem(DataKind.LN5, DataAdditionKind.Lvz, Color.FromArgb(255, 232, 0, 108)));	//26

            color.Add(new VM55GradationItem(DataKind.Lv, DataAdditionKind.Lvax, Color.FromArgb(255, 234, 174, 176)));	//27
            color.Add(new VM55GradationItem(DataKind.Leq, DataAdditionKind.Lvax, Color.FromArgb(255, 228, 249, 159)));	//28
            color.Add(new VM55GradationItem(DataKind.Lmax, DataAdditionKind.Lvax, Color.FromArgb(255, 255, 166, 153)));	//29
            color.Add(new VM55GradationItem(DataKind.Lmin, DataAdditionKind.Lvax, Color.FromArgb(255, 202, 161, 247)));	//30
            color.Add(new VM55GradationItem(DataKind.LN1, DataAdditionKind.Lvax, Color.FromArgb(255, 165, 243, 176)));	//31
            color.Add(new VM55GradationItem(DataKind.LN2, DataAdditionKind.Lvax, Color.FromArgb(255, 225, 183, 195)));	//32
            color.Add(new VM55GradationItem(DataKind.LN3, DataAdditionKind.Lvax, Color.FromArgb(255, 254, 192, 254)));	//33
            color.Add(new VM55GradationItem(DataKind.LN4, DataAdditionKind.Lvax, Color.FromArgb(255, 254, 246, 154)));	//34
            color.Add(new VM55GradationItem(DataKind.LN5, DataAdditionKind.Lvax, Color.FromArgb(255, 157, 232, 230)));	//35

            color.Add(new VM55GradationItem(DataKind.Lv, DataAdditionKind.Lvay, Color.FromArgb(255, 204, 51, 58)));	//36
            color.Add(new VM55GradationItem(DataKind.Leq, DataAdditionKind.Lvay, Color.FromArgb(255, 188, 240, 15)));	//37
            color.Add(new VM55GradationItem(DataKind.Lmax, DataAdditionKind.Lvay, Color.FromArgb(255, 255, 34, 0)));	//38
            color.Add(new VM55GradationItem(DataKind.Lmin, DataAdditionKind.Lvay, Color.FromArgb(255, 123, 19, 236)));	//39
            color.Add(new VM55GradationItem(DataKind.LN1, DataAdditionKind.Lvay, Color.FromArgb(255, 31, 224, 57)));	//40
            color.Add(new VM55GradationItem(DataKind.LN2, DataAdditionKind.Lvay, Color.FromArgb(255, 179, 76, 106)));	//41
            color.Add(new VM55GradationItem(DataKind.LN3, DataAdditionKind.Lvay, Color.FromArgb(255, 226, 5, 226)));	//42
            color.Add(new VM55GradationItem(DataKind.LN4, DataAdditionKind.Lvay, Color.FromArgb(255, 253, 234, 2)));	//43
            color.Add(new VM55GradationItem(DataKind.LN5, DataAdditionKind.Lvay, Color.FromArgb(255, 49, 206, 202)));	//44

            color.Add(new VM55GradationItem(DataKind.Lv, DataAdditionKind.Lvaz, Color.FromArgb(255, 81, 21, 23)));	    //45
            color.Add(new VM55GradationItem(DataKind.Leq, DataAdditionKind.Lvaz, Color.FromArgb(255, 140, 179, 11)));   //46
            color.Add(new VM55GradationItem(DataKind.Lmax, DataAdditionKind.Lvaz, Color.FromArgb(255, 202, 26, 0)));	//47
            color.Add(new VM55GradationItem(DataKind.Lmin, DataAdditionKind.Lvaz, Color.FromArgb(255, 49, 8, 94)));	    //48
            color.Add(new VM55GradationItem(DataKind.LN1, DataAdditionKind.Lvaz, Color.FromArgb(255, 12, 90, 23)));	//49
            color.Add(new VM55GradationItem(DataKind.LN2, DataAdditionKind.Lvaz, Color.FromArgb(255, 120, 30, 42)));	    //50
            color.Add(new VM55GradationItem(DataKind.LN3, DataAdditionKind.Lvaz, Color.FromArgb(255, 198, 4, 198)));	    //51
            color.Add(new VM55GradationItem(DataKind.LN4, DataAdditionKind.Lvaz, Color.FromArgb(255, 101, 93, 1)));	    //52
            color.Add(new VM55GradationItem(DataKind.LN5, DataAdditionKind.Lvaz, Color.FromArgb(255, 34, 142, 139)));	//53
            // Appended after any palettes already present. The method never clears the list, so
            // calling it twice on an empty list gives Count 4, with the defaults at positions 0 to
            // 3.
            _Items.Add(color);

            // The second palette holds the same 54 pairs, but grouped by DataKind with the three
            // DataAdditionKind values per group. Because GetColor matches by pair and not by
            // position, this ordering does not change lookups. It only changes the index numbers
            // written by SaveToXML.
            color = new VM55GradationData();
            color.Add(new VM55GradationItem(DataKind.Lv, DataAdditionKind.Lvx, Color.FromArgb(255, 3, 2, 49)));	    //0
            color.Add(new VM55GradationItem(DataKind.Lv, DataAdditionKind.Lvy, Color.FromArgb(255, 14, 43, 29)));	//1
            color.Add(new VM55GradationItem(DataKind.Lv, DataAdditionKind.Lvz, Color.FromArgb(255, 59, 9, 0)));	    //2

            color.Add(new VM55GradationItem(DataKind.Leq, DataAdditionKind.Lvx, Color.FromArgb(255, 6, 5, 97)));	//3
            color.Add(new VM55GradationItem(DataKind.Leq, DataAdditionKind.Lvy, Color.FromArgb(255, 24, 72, 48)));	//4
            color.Add(new VM55GradationItem(DataKind.Leq, DataAdditionKind.Lvz, Color.FromArgb(255, 98, 15, 0)));	//5

            color.Add(new VM55GradationItem(DataKind.Lmax, DataAdditionKind.Lvx, Color.FromArgb(255, 9, 7, 146)));	//6
            color.Add(new VM55GradationItem(DataKind.Lmax, DataAdditionKind.Lvy, Color.FromArgb(255, 34, 102, 68)));	//7
            color.Add(new VM55GradationItem(DataKind.Lmax, DataAdditionKind.Lvz, Color.FromArgb(255, 137, 22, 0)));	//8

            color.Add(new VM55GradationItem(DataKind.Lmin, DataAdditionKind.Lvx, Color.FromArgb(255, 12, 10, 194)));	//9
            color.Add(new VM55GradationItem(DataKind.Lmin, DataAdditionKind.Lvy, Color.FromArgb(255, 41, 126, 84)));	//10
            color.Add(new VM55GradationItem(DataKind.Lmin, DataAdditionKind.Lvz, Color.FromArgb(255, 202, 31, 0)));	//11

            color.Add(new VM55GradationItem(DataKind.LN1, DataAdditionKind.Lvx, Color.FromArgb(255, 15, 12, 243)));	//12
            color.Add(new VM55GradationItem(DataKind.LN1, DataAdditionKind.Lvy, Color.FromArgb(255, 53, 161, 107)));	//13
            color.Add(new VM55GradationItem(DataKind.LN1, DataAdditionKind.Lvz, Color.FromArgb(255, 255, 51, 15)));	    //14
            color.Add(new VM55GradationItem(DataKind.LN2, DataAdditionKind.Lvx, Color.FromArgb(255, 83, 79, 247)));	//15
            color.Add(new VM55GradationItem(DataKind.LN2, DataAdditionKind.Lvy, Color.FromArgb(255, 91, 201, 146)));	//16
            color.Add(new VM55GradationItem(DataKind.LN2, DataAdditionKind.Lvz, Color.FromArgb(255, 255, 73, 39)));	//17

            color.Add(new VM55GradationItem(DataKind.LN3, DataAdditionKind.Lvx, Color.FromArgb(255, 131, 128, 249)));	//18
            color.Add(new VM55GradationItem(DataKind.LN3, DataAdditionKind.Lvy, Color.FromArgb(255, 150, 221, 185)));	    //19
            color.Add(new VM55GradationItem(DataKind.LN3, DataAdditionKind.Lvz, Color.FromArgb(255, 255, 139, 118)));	    //20

            color.Add(new VM55GradationItem(DataKind.LN4, DataAdditionKind.Lvx, Color.FromArgb(255, 159, 158, 250)));	//21
            color.Add(new VM55GradationItem(DataKind.LN4, DataAdditionKind.Lvy, Color.FromArgb(255, 209, 240, 225)));	//22
            color.Add(new VM55GradationItem(DataKind.LN4, DataAdditionKind.Lvz, Color.FromArgb(255, 255, 205, 196)));	//23

            color.Add(new VM55GradationItem(DataKind.LN5, DataAdditionKind.Lvx, Color.FromArgb(255, 207, 206, 253)));	//24
            color.Add(new VM55GradationItem(DataKind.LN5, DataAdditionKind.Lvy, Color.FromArgb(255, 239, 250, 244)));	//25
            color.Add(new VM55GradationItem(DataKind.LN5, DataAdditionKind.Lvz, Color.FromArgb(255, 255, 238, 235)));	//26

            color.Add(new VM55GradationItem(DataKind.Lv, DataAdditionKind.Lvax, Color.FromArgb(255, 3, 48, 48)));	//27
            color.Add(new VM55GradationItem(DataKind.Lv, DataAdditionKind.Lvay, Color.FromArgb(255, 47, 51, 0)));	    //28
            color.Add(new VM55GradationItem(DataKind.Lv, DataAdditionKind.Lvaz, Color.FromArgb(255, 47, 4, 42)));	    //29

            color.Add(new VM55GradationItem(DataKind.Leq, DataAdditionKind.Lvax, Color.FromArgb(255, 6, 96, 96)));	    //30
            color.Add(new VM55GradationItem(DataKind.Leq, DataAdditionKind.Lvay, Color.FromArgb(255, 94, 102, 0)));	    //31
            color.Add(new VM55GradationItem(DataKind.Leq, DataAdditionKind.Lvaz, Color.FromArgb(255, 95, 7, 85)));	    //32

            color.Add(new VM55GradationItem(DataKind.Lmax, DataAdditionKind.Lvax, Color.FromArgb(255, 9, 143, 144)));	//33
            color.Add(new VM55GradationItem(DataKind.Lmax, DataAdditionKind.Lvay, Color.FromArgb(255, 141, 153, 0)));	//34
            color.Add(new VM55GradationItem(DataKind.Lmax, DataAdditionKind.Lvaz, Color.FromArgb(255, 142, 11, 127)));	//35

            color.Add(new VM55GradationItem(DataKind.Lmin, DataAdditionKind.Lvax, Color.FromArgb(255, 12, 191, 192)));	    //36
            color.Add(new VM55GradationItem(DataKind.Lmin, DataAdditionKind.Lvay, Color.FromArgb(255, 188, 204, 0)));	    //37
            color.Add(new VM55GradationItem(DataKind.Lmin, DataAdditionKind.Lvaz, Color.FromArgb(255, 189, 15, 169)));	//38

            color.Add(new VM55GradationItem(DataKind.LN1, DataAdditionKind.Lvax, Color.FromArgb(255, 15, 239, 240)));	//39
            color.Add(new VM55GradationItem(DataKind.LN1, DataAdditionKind.Lvay, Color.FromArgb(255, 235, 255, 0)));	//40
            color.Add(new VM55GradationItem(DataKind.LN1, DataAdditionKind.Lvaz, Color.FromArgb(255, 237, 18, 211)));	//41

            color.Add(new VM55GradationItem(DataKind.LN2, DataAdditionKind.Lvax, Color.FromArgb(255, 63, 242, 243)));	//42
            color.Add(new VM55GradationItem(DataKind.LN2, DataAdditionKind.Lvay, Color.FromArgb(255, 239, 255, 51)));	//43
            color.Add(new VM55GradationItem(DataKind.LN2, DataAdditionKind.Lvaz, Color.FromArgb(255, 240, 66, 220)));	//44

            color.Add(new VM55GradationItem(DataKind.LN3, DataAdditionKind.Lvax, Color.FromArgb(255, 111, 245, 246)));	//45
            color.Add(new VM55GradationItem(DataKind.LN3, DataAdditionKind.Lvay, Color.FromArgb(255, 243, 255, 102)));	//46
            color.Add(new VM55GradationItem(DataKind.LN3, DataAdditionKind.Lvaz, Color.FromArgb(255, 244, 113, 229)));	//47

            color.Add(new VM55GradationItem(DataKind.LN4, DataAdditionKind.Lvax, Color.FromArgb(255, 159, 249, 249)));	//48
            color.Add(new VM55GradationItem(DataKind.LN4, DataAdditionKind.Lvay, Color.FromArgb(255, 247, 255, 153)));	//49
            color.Add(new VM55GradationItem(DataKind.LN4, DataAdditionKind.Lvaz, Color.FromArgb(255, 248, 160, 238)));	//50

            color.Add(new VM55GradationItem(DataKind.LN5, DataAdditionKind.Lvax, Color.FromArgb(255, 207, 252, 252)));	//51	
            color.Add(new VM55GradationItem(DataKind.LN5, DataAdditionKind.Lvay, Color.FromArgb(255, 251, 255, 204)));	//52
            color.Add(new VM55GradationItem(DataKind.LN5, DataAdditionKind.Lvaz, Color.FromArgb(255, 251, 208, 246)));	//53
            // On a list that was empty before the call, this palette lands at position 1.
            _Items.Add(color);
        }

        /// <summary>
        /// 振動グラデーションを全てクリア
        /// </summary>
        public void Clear()
        {
            // Only the list is emptied. The palette objects are left as they are, so a palette
            // fetched earlier through the indexer stays usable but no longer affects GetColor.
            _Items.Clear();
        }

        /// <summary>
        /// 指定した振動色と演算情報から色を決定します。
        /// </summary>
        /// <param name="gradation">振動色</param>
        /// <param name="kind">根を求める計算方法</param>
        /// <param name="addKind">演算</param>
        /// <returns>指定した情報</returns>
        public Color GetColor(VibrationGradation gradation, DataKind kind, DataAdditionKind addKind)
        {
            // The enum value is used directly as the list position. For example, a value of 1
            // selects the second palette.
            int index = (int)gradation;
            // Any value at or past Count yields white. Right after construction Count is 0, so
            // every lookup returns white until palettes are added.
            if (index >= _Items.Count)
            {
                return Color.White;
            }

            // Delegates to the palette's pair search, which also returns white when no item
            // matches.
            return _Items[index].GetColor(kind, addKind);
        }

        #region プロパティ

        /// <summary>
        /// 設定データ個数
        /// </summary>
        public int Count
        {
            get
            {
                // Counts palettes, not the items inside them.
                return _Items.Count;
            }
        }

        /// <summary>
        /// 指定インデックスのデータを操作
        /// </summary>
        /// <param name="index">インデックス</param>
        /// <returns>データ</returns>
        public VM55GradationData this[int index]
        {
            get
            {
                // Uses the List indexer, so an index outside 0 to Count-1 throws
                // ArgumentOutOfRangeException. The setter replaces a palette in place, which
                // changes what GetColor returns for that gradation value.
                return _Items[index];
            }
            set
            {
                _Items[index] = value;
            }
        }

        #endregion

        /// <summary>
        /// XMLファイルより設定を読み込む
        /// </summary>
        /// <param name="nav">XPathNavigator</param>
        /// <param name="count">第何番目か。2から</param>
        public void LoadFromXML(XPathNavigator nav, int count)
        {
            // Each call appends exactly one palette at the end. The count argument only picks the
            // XML element, not the list position. VM55GradationData.LoadFromXML catches its own
            // failures, so the palette is added even when its element is missing; it is then
            // filled with default-valued items.
            try
            {
                VM55GradationData data = new VM55GradationData();
                // The palette turns count into the element name count+1 with two digits.
                data.LoadFromXML(nav, count);
                _Items.Add(data);
            }
            catch
            {
            }
        }
    }


    /// <summary>
    /// VM55と振動計が使用する色のグラデーションのデータです。
    /// </summary>
    public class VM55GradationData
    {
        /// <summary>
        /// 設定ファイルのXMLを作成する時に使用するNode名
        /// </summary>
        private const string NodeVibrationGradationData = "VM55GradationData";
        /// <summary>
        /// グラデーションの個数
        /// </summary>
        private const int DataCount = 9;
        /// <summary>
        /// 一軸分の色情報
        /// </summary>
        private List<VM55GradationItem> _Items = new List<VM55GradationItem>();


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public VM55GradationData()
        {
            Init();
        }

        /// <summary>
        /// 初期化
        /// </summary>
        private void Init()
        {
            Clear();
        }

        /// <summary>
        /// 全データクリア
        /// </summary>
        public void Clear()
        {
            _Items.Clear();
        }


        /// <summary>
        /// データの追加
        /// </summary>
        /// <param name="value">追加する一軸設定</param>
        public void Add(VM55GradationItem value)
        {
            // No duplicate check is made. If two items share a pair, GetColor returns the one
            // added earlier.
            _Items.Add(value);
        }


        /// <summary>
        /// 指定したDtatKindとDataAdditionKindに該当する色を取得する
        /// </summary>
        /// <param name="kind">根を求める方法</param>
        /// <param name="addKind">演算方法</param>
        /// <returns>指定したDtatKindとDataAdditionKindに該当する色</returns>
        public Color GetColor(DataKind kind, DataAdditionKind addKind)
        {
            // White is the result when no item matches, including when the palette is empty.
            Color result = Color.White;       // 見つからない場合は白にしておく
            for (int i = 0; i < _Items.Count; i++)
            {
                // Linear search through every item. A match needs both the DataKind and the
                // DataAdditionKind to be equal.
                if (kind == _Items[i].DataKind && addKind == _Items[i].DataAdditionKind)
                {
                    // The first match wins and the search stops there.
                    return _Items[i].Color;
                }
            }
            return result;
        }

        #region プロパティ

        /// <summary>
        /// データ個数
        /// </summary>
        public int Count
        {
            get
            {
                // Counts items. A palette built by the defaults, or loaded from XML into an empty
                // palette, holds 54.
                return _Items.Count;
            }
        }

        /// <summary>
        /// 指定したインデックスのデータを操作する
        /// </summary>
        /// <param name="index">インデックス</param>
        /// <returns></returns>
        public VM55GradationItem this[int index]
        {
            get
            {
                // Uses the List indexer, so an out-of-range index throws. Replacing an item
                // changes lookups only for the pair it carries.
                return _Items[index];
            }
            set
            {
                _Items[index] = value;
            }
        }

        #endregion

        #region XML

        /// <summary>
        /// XMLファイルより設定を読み込む
        /// </summary>
        /// <param name="nav">XPathNavigator</param>
        /// <param name="count">上から第何番目か</param>
        public void LoadFromXML(XPathNavigator nav, int count)
        {
            try
            {
                VM55GradationItem data;
                // A count of 0 gives "VM55GradationData01" and a count of 11 gives
                // "VM55GradationData12". SaveToXML builds the same name, so the same count reads
                // back what it wrote.
                string nodeName = NodeVibrationGradationData + string.Format("{0:D2}", count + 1);
                // Always reads a fixed 54 items (9 × 3 × 2), whatever the XML holds. Items are
                // appended to those already in the palette, not put in their place.
                for (int i = 0; i < (DataCount * 3 * 2); i++)
                {
                    data = new VM55GradationItem();
                    // The palette element is looked up again for each item. If it is missing, null
                    // is passed in, and the item's own catch absorbs the failure, leaving its
                    // color and kinds at their defaults. The item is still added, so the loop
                    // always adds 54 entries.
                    data.LoadFromXML(nav.SelectSingleNode(nodeName), i);
                    _Items.Add(data);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 指定したXMLドキュメントノードにデータを作成する
        /// </summary>
        /// <param name="xml">XMLドキュメント</param>
        /// <param name="parentNode">親ノード</param>
        /// <param name="count">第何番目か</param>
        public void SaveToXML(XmlDocument xml, XmlElement parentNode, int count)
        {
            // Uses the same count+1 two-digit naming as LoadFromXML, so the counts passed to save
            // and load must line up.
            string nodeName = NodeVibrationGradationData + string.Format("{0:D2}", count + 1);
            XmlElement node = xml.CreateElement(nodeName);
            // Writes however many items the palette holds, numbered by position, while LoadFromXML
            // reads back exactly 54. A palette of another size therefore does not come back with
            // the same item count.
            for (int i = 0; i < _Items.Count; i++)
            {
                _Items[i].SaveToXML(xml, node, i);
            }
            // The palette element is attached to the parent only after all its item elements have
            // been filled in.
            parentNode.AppendChild(node);
        }

        #endregion
    }


    /// <summary>
    /// VM55と振動計が使用する色のグラデーションです。
    /// </summary>
    public class VM55GradationItem
    {
        /// <summary>
        /// 設定ファイルのXMLを作成する時に使用するNode名
        /// </summary>
        private const string NodeGradationColor = "GradationColor";
        /// <summary>
        /// 設定ファイルのXMLを作成する時に使用するNode名
        /// </summary>
        private const string NodeGradationKind = "GradationKind";


        /// <summary>
        /// データの色
        /// </summary>
        private Color _Color;
        /// <summary>
        /// 根を求める方法
        /// </summary>
        private DataKind _DataKind;
        /// <summary>
        /// 演算方法
        /// </summary>
        private DataAdditionKind _DataAdditionKind;


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public VM55GradationItem()
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="setDatakind">根を求める計算方法</param>
        /// <param name="setDataAdditionKind">演算項目</param>
        /// <param name="setColor">データの色</param>
        public VM55GradationItem(DataKind setDatakind, DataAdditionKind setDataAdditionKind, Color setColor)
        {
            // Values are stored as given, with no check that the pair is unique within a palette.
            _DataKind = setDatakind;
            _DataAdditionKind = setDataAdditionKind;
            _Color = setColor;
        }


        #region プロパティ

        /// <summary>
        /// データの色
        /// </summary>
        public Color Color
        {
            get
            {
                return _Color;
            }
            set
            {
                // Changing an item's color in place changes what GetColor returns for its pair in
                // every palette that holds this item.
                _Color = value;
            }
        }

        /// <summary>
        /// 根を求める方法
        /// </summary>
        public DataKind DataKind
        {
            get
            {
                return _DataKind;
            }
            set
            {
                _DataKind = value;
            }
        }

        /// <summary>
        /// 演算方法
        /// </summary>
        public DataAdditionKind DataAdditionKind
        {
            get
            {
                return _DataAdditionKind;
            }
            set
            {
                _DataAdditionKind = value;
            }
        }

        #endregion


        #region XML

        /// <summary>
        /// XMLファイルより設定を読み込む
        /// </summary>
        /// <param name="nav">XPathNavigator</param>
        /// <param name="index">上から第何番目か</param>
        public void LoadFromXML(XPathNavigator nav, int index)
        {
            try
            {
                new VM55GradationItem();
                // The navigator is positioned at the palette element. Index 0 reads
                // "GradationColor01", and index 53 reads "GradationColor54".
                string nodeName = NodeGradationColor + string.Format("{0:D2}", index + 1);
                // Reads the signed decimal ARGB value written by SaveToXML. If the node is missing
                // or not an integer, this throws before assigning, so the color is unchanged and
                // the kinds are not read.
                _Color = Color.FromArgb(nav.SelectSingleNode(nodeName).ValueAsInt);

                nodeName = NodeGradationKind + string.Format("{0:D2}", index + 1);
                // The text holds "DataKind,DataAdditionKind", for example "Lv,Lvx".
                string text = nav.SelectSingleNode(nodeName).InnerXml;
                string[] texts = text.Split(',');
                // The color is assigned before the kinds are parsed, so a bad kind node leaves the
                // new color with the earlier kinds. Text without a comma makes texts[1] throw, and
                // the catch absorbs it. DataAdditionKind is parsed before DataKind, so if texts[0]
                // fails, only the additional kind has changed.
                _DataAdditionKind = (DataAdditionKind)Enum.Parse(typeof(DataAdditionKind), texts[1]);
                // Enum.Parse is called without ignoreCase, so names must match in case. Numeric
                // strings are accepted as well.
                _DataKind = (DataKind)Enum.Parse(typeof(DataKind), texts[0]);
            }
            catch
            {
            }
        }

        /// <summary>
        /// 指定したXMLドキュメントノードにデータを作成する
        /// </summary>
        /// <param name="xml">XMLドキュメント</param>
        /// <param name="parentNode">XMLドキュメントのパスノード</param>
        /// <param name="index">何番目か</param>
        public void SaveToXML(XmlDocument xml, XmlElement parentNode, int index)
        {
            string nodeName = NodeGradationColor + string.Format("{0:D2}", index + 1);
            XmlElement node = xml.CreateElement(nodeName);
            // ToArgb packs alpha into the top byte, so opaque colors are written as negative
            // numbers. For example, (255, 255, 139, 118) is 0xFFFF8B76, written as "-29834", which
            // ValueAsInt reads back to the same color.
            XmlText text = xml.CreateTextNode(_Color.ToArgb().ToString());
            node.AppendChild(text);
            parentNode.AppendChild(node);

            // DataKind comes first and DataAdditionKind second, matching the loader's texts[0] and
            // texts[1].
            string kindText = _DataKind.ToString() + "," + _DataAdditionKind.ToString();
            nodeName = NodeGradationKind + string.Format("{0:D2}", index + 1);
            node = xml.CreateElement(nodeName);
            text = xml.CreateTextNode(kindText);
            node.AppendChild(text);
            // Each item adds two sibling elements to the palette element, the color first and then
            // the kind pair.
            parentNode.AppendChild(node);
        }

        #endregion
    }
}
