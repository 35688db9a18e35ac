/*
 * Holds the general settings: date format, delimiter, output code, which time intervals to output,
 * three default folder paths and five LN percent values. The constructor and LoadFromXML both
 * start from Init, so every item has a default before anything is read. LoadFromXML reads child
 * elements by name from a navigator and keeps whatever it managed to read before the first
 * failure. SaveToXML writes the same items, under the same child names, into a new element
 * appended to a caller-supplied parent. The properties are plain pass-throughs to the fields, and
 * LN hands out the live list itself.
 */
#region using

using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.XPath;
using System.Windows.Forms;

#endregion

namespace Drameza.ELVERIX.AS60
{
    /// <summary>
    /// Common相当のクラス
    /// </summary>
    public class CommonConfig
    {
        #region XMLノード名(CommonConfig)

        /// <summary>
        /// CommonConfigのノード名
        /// </summary>
        private const string CurrentNode = "Common";

        /// <summary>
        /// 日付表記のノード名
        /// </summary>
        private const string NodeDateNotation = "DateNotation";

        /// <summary>
        /// 区切り文字のノード名
        /// </summary>
        private const string NodeBreakWord = "BreakWord";

        /// <summary>
        /// 出力コードのノード名
        /// </summary>
        private const string NodeOutputCode = "OutputCode";

        /// <summary>
        /// 出力する時間区間のノード名
        /// </summary>
        private const string NodeSelInterOutTarget = "SelectIntervalOutputTarget";

        /// <summary>
        /// プロジェクトを開くファイル
        /// </summary>
        private const string NodeProjectOpen = "ProjectOpen";

        /// <summary>
        /// プロジェクトを保存するファイル
        /// </summary>
        private const string NodeProjectSave = "ProjectSave";

        /// <summary>
        /// 計測データファイル名
        /// </summary>
        private const string NodeStoreFile = "StoreFile";


        /// <summary>
        /// LNのノード名
        /// </summary>
        private const string NodeLN = "LN";

        #endregion

        #region メンバ変数

        /// <summary>
        /// 日付表記
        /// </summary>
        private string _DateNotation;

        /// <summary>
        /// 区切り文字指定
        /// </summary>
        private BreakWord _BreakWord;

        /// <summary>
        /// 出力コード指定
        /// </summary>
        private OutputCode _OutputCode;

        /// <summary>
        /// 出力する時間区間指定
        /// </summary>
        private SelInterOutTarget _SelInterOutTarget;

        /// <summary>
        /// プロジェクトを開くファイル
        /// </summary>
        private String _ProjectOpen;

        /// <summary>
        /// プロジェクトを保存するファイル
        /// </summary>
        private String _ProjectSave;

        /// <summary>
        /// 計測データファイル
        /// </summary>
        private String _StoreFile;

        /// <summary>
        /// 累積分布LN_5.0～95.0
        /// </summary>
        private List<float> _LN;
        
        #endregion

        #region プロパティ値

        /// <summary>
        /// XMLの親ノード名
        /// </summary>
        public static string NodeName
        {
            get
            {
                // Returns the element name that SaveToXML creates, so callers can locate this
                // section before passing it to LoadFromXML.
                return CurrentNode;
            }
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CommonConfig()
        {
            // Running Init here means a new instance is usable at once, including a five-entry LN
            // list that the load and save loops index directly.
            this.Init();
        }

        #endregion
        
        #region 初期化

        /// <summary>
        /// 初期化処理
        /// </summary>
        public void Init()
        {
            // Init is also the first step of LoadFromXML, so these are the values any item keeps
            // when loading stops early.
            this._DateNotation = "yyyy/MM/dd";
            this._BreakWord = BreakWord.Csv;
            this._OutputCode = OutputCode.SJIS;
            this._SelInterOutTarget = SelInterOutTarget.All;

            // All three paths default to the user's Personal (documents) folder.
            this._ProjectOpen = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            this._ProjectSave = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            this._StoreFile = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            

            // A new list is created on each call, so a list obtained earlier through LN is no
            // longer the one this object holds after Init or LoadFromXML.
            this._LN = new List<float>();
            //旧パラメータに合わせるためのデフォルト
            this._LN.Add(5.0f);
            this._LN.Add(10.0f);
            this._LN.Add(50.0f);
            this._LN.Add(90.0f);
            // Exactly five entries, matching CommonDef.LNCount and the fixed i < 5 loops in
            // LoadFromXML and SaveToXML.
            this._LN.Add(95.0f);
        }
        #endregion

        #region ユーザーコードのファイル読み込みNavi

        /// <summary>
        /// 親ノードのナビゲータから設定を読み込む
        /// 読み込みに失敗した項目以降は初期値のまま
        /// </summary>
        /// <param name="nav">親ノードのナビゲータ</param>
        public void LoadFromXML(XPathNavigator nav)
        {
            // まずは初期化
            this.Init();
            // Every failure is swallowed. A missing node makes SelectSingleNode return null, and a
            // bad number makes Parse throw. Items read before the failure keep their loaded
            // values, and all later items keep their Init defaults. For example, a file lacking
            // LN3 loads LN1 and LN2, but LN3 to LN5 and SelInterOutTarget stay at their defaults.
            try
            {
                // The node names are relative, so nav must be positioned on the element that holds
                // these children, the one SaveToXML names Common, not on its parent.
                this._DateNotation = nav.SelectSingleNode(NodeDateNotation).InnerXml;
                // The parsed number is cast straight to the enum with no range check, so a stored
                // 7 becomes (BreakWord)7 whether or not such a member exists.
                this._BreakWord = (BreakWord)int.Parse(nav.SelectSingleNode(NodeBreakWord).InnerXml);
                this._OutputCode = (OutputCode)int.Parse(nav.SelectSingleNode(NodeOutputCode).InnerXml);

                // Paths are read with Value, which returns the text with entities resolved,
                // whereas InnerXml returns the escaped markup.
                this._ProjectOpen = nav.SelectSingleNode(NodeProjectOpen).Value;
                this._ProjectSave = nav.SelectSingleNode(NodeProjectSave).Value;
                this._StoreFile = nav.SelectSingleNode(NodeStoreFile).Value;
              
                for (int i = 0; i < 5; i++)
                {
                    // Overwrites slots 0 to 4 of the list built by Init, reading elements LN1 to
                    // LN5.
                    this._LN[i] = float.Parse(nav.SelectSingleNode(NodeLN + (i + 1).ToString()).InnerXml);
                }

                // This item is read last, although SaveToXML writes it fourth, so any failure in
                // the earlier reads, including the LN loop, leaves it at All.
                this._SelInterOutTarget = (SelInterOutTarget)int.Parse(nav.SelectSingleNode(NodeSelInterOutTarget).InnerXml);

                
                return;
            }
            catch
            {
            }
        }

        #endregion

        #region ユーザーコードのファイル保存

        /// <summary>
        /// 現在の設定を親ノードの下に保存する
        /// </summary>
        public void SaveToXML(XmlDocument xml, XmlElement parentNode)
        {
            // The whole Common element is built detached and appended only at the end, so a
            // failure part-way through leaves parentNode unchanged, and the exception reaches the
            // caller.
            try
            {
                // エレメント作成
                XmlElement child = xml.CreateElement(CurrentNode);

                // 日付
                XmlElement el = xml.CreateElement(NodeDateNotation);
                XmlText txt = xml.CreateTextNode(this._DateNotation);
                el.AppendChild(txt);
                child.AppendChild(el);

                // 区切り文字
                el = xml.CreateElement(NodeBreakWord);
                // Enums are stored as their integer values, matching the int.Parse casts in
                // LoadFromXML.
                txt = xml.CreateTextNode(((int)this._BreakWord).ToString());
                el.AppendChild(txt);
                child.AppendChild(el);

                // 保存コード
                el = xml.CreateElement(NodeOutputCode);
                txt = xml.CreateTextNode(((int)this._OutputCode).ToString());
                el.AppendChild(txt);
                child.AppendChild(el);

                // 出力する時間区間
                el = xml.CreateElement(NodeSelInterOutTarget);
                txt = xml.CreateTextNode(((int)this._SelInterOutTarget).ToString());
                el.AppendChild(txt);
                child.AppendChild(el);

                // プロジェクト
                el = xml.CreateElement(NodeProjectOpen);
                txt = xml.CreateTextNode(this._ProjectOpen);
                el.AppendChild(txt);
                child.AppendChild(el);

                // プロジェクト
                el = xml.CreateElement(NodeProjectSave);
                txt = xml.CreateTextNode(this._ProjectSave);
                el.AppendChild(txt);
                child.AppendChild(el);

                // 計測データファイル
                el = xml.CreateElement(NodeStoreFile);
                txt = xml.CreateTextNode(this._StoreFile);
                el.AppendChild(txt);
                child.AppendChild(el);


                // LN設定
                for (int i = 0; i < 5; i++)
                {
                    // LN
                    el = xml.CreateElement(NodeLN + (i + 1).ToString());
                    // "{0:f1}" keeps one decimal: 5.0f is written as "5.0" and 12.34f as "12.3",
                    // so finer values lose precision over a save and load. The list must hold at
                    // least five entries.
                    txt = xml.CreateTextNode(string.Format("{0:f1}", this._LN[i]));
                    el.AppendChild(txt);
                    child.AppendChild(el);
                }

               


                // 親ノードに格納
                parentNode.AppendChild(child);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region プロパティ

        public string DateNotation
        {
            get { return this._DateNotation; }
            set { this._DateNotation = value; }
        }

        public BreakWord BreakWord
        {
            get { return this._BreakWord; }
            set { this._BreakWord = value; }
        }

        public OutputCode OutputCode
        {
            get { return this._OutputCode; }
            set { this._OutputCode = value; }
        }

        public SelInterOutTarget SelInterOutTarget
        {
            get { return this._SelInterOutTarget; }
            set { this._SelInterOutTarget = value; }
        }

        public String ProjectOpen
        {
            get { return this._ProjectOpen; }
            set { this._ProjectOpen = value; }
        }

        public String ProjectSave
        {
            get { return this._ProjectSave; }
            set { this._ProjectSave = value; }
        }

        public String StoreFile
        {
            get { return this._StoreFile; }
            set { this._StoreFile = value; }
        }

        public List<float> LN
        {
            get { return this._LN; }
            // The new list replaces the field itself. SaveToXML needs at least five entries, and
            // the next Init or LoadFromXML discards the list again.
            set { this._LN = value; }
        }
        #endregion


    }
}
