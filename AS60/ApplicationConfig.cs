/*
 * Keeps the application section of the settings: program name, version, language and three integer
 * noise levels. LoadFromXML resets everything to defaults and then reads each child element of the
 * given section node in turn. SaveToXML builds a new section element and appends it to the parent
 * that AS60Config passes in. Program and Version can only be read from outside, and on saving
 * fixed text is written for them instead of the loaded values.
 */
using System.Xml;
using System.Xml.XPath;

namespace Drameza.ELVERIX.AS60
{
    /// <summary>
    /// アプリケーションに関するコンフィグクラスです。
    /// </summary>
    public class ApplicationConfig
    {
        #region 固定値
        /// <summary>
        /// 現在のNodeです。
        /// </summary>
        private const string CurrentNode = "Application";

        /// <summary>
        /// プログラム名のNodeです。
        /// </summary>
        private const string NodeProgram = "Program";

        /// <summary>
        /// バージョンのNodeです。
        /// </summary>
        private const string NodeVersion = "Version";

        /// <summary>
        /// 言語のNodeです。
        /// </summary>
        private const string NodeLanguage = "Language";

        /// <summary>
        /// 演算雑音レベル1のNodeです。
        /// </summary>
        private const string NodeCutDown1 = "CutDown1";

        /// <summary>
        /// 演算雑音レベル2のNodeです。
        /// </summary>
        private const string NodeCutDown2 = "CutDown2";

        /// <summary>
        /// 演算雑音レベル3のNodeです。
        /// </summary>
        private const string NodeCutDown3 = "CutDown3";
        #endregion 固定値

        #region 変数
        /// <summary>
        /// プログラム名です。
        /// </summary>
        private string _Program;

        /// <summary>
        /// バージョンです。
        /// </summary>
        private string _Version;

        /// <summary>
        /// 言語です。
        /// </summary>
        private string _Language;

        /// <summary>
        /// 演算雑音レベル1です。
        /// </summary>
        private int _CutDown1;

        /// <summary>
        /// 演算雑音レベル2です。
        /// </summary>
        private int _CutDown2;

        /// <summary>
        /// 演算雑音レベル3です。
        /// </summary>
        private int _CutDown3;
        #endregion 変数

        #region プロパティ
        /// <summary>
        /// NodeNameを取得します。
        /// </summary>
        public static string NodeName
        {
            // AS60Config joins this with the top node to select the section, giving the path
            // "AS-60/Application".
            get { return CurrentNode; }
        }
        #endregion プロパティ

        #region コンストラクタ
        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public ApplicationConfig()
        {
            // Defaults are applied on construction, so every field has a value even before any
            // load.
            Init();
        }
        #endregion コンストラクタ

        #region メソッド
        /// <summary>
        /// 初期化を行います。
        /// </summary>
        public void Init()
        {
            // Defaults are empty text for program, version and language, and 2000, 40 and 4 for
            // the three noise levels; LoadFromXML relies on these for anything the file does not
            // supply.
            _Program = "";
            _Version = "";
            _Language = "";
            _CutDown1 = 2000;
            _CutDown2 = 40;
            _CutDown3 = 4; 
        }

        /// <summary>
        /// XMLから読込処理を行います。
        /// </summary>
        /// <param name="nav">Nav</param>
        public void LoadFromXML(XPathNavigator nav)
        {
            // Resetting first means a value missing from the file falls back to its default rather
            // than keeping what an earlier load left.
            Init();

            // Any exception, such as a null section node or a missing child element, stops reading
            // at that point: fields read before it keep their file values and the rest keep their
            // defaults. For example, with no Language element, Program and Version are read while
            // Language and all three levels stay at their defaults.
            try
            {
                // InnerXml returns the text with markup escaped, for example "a&b" comes back as
                // "a&amp;b".
                _Program = nav.SelectSingleNode(NodeProgram).InnerXml;
                _Version = nav.SelectSingleNode(NodeVersion).InnerXml;
                _Language = nav.SelectSingleNode(NodeLanguage).InnerXml;
                // int.TryParse stores 0 when the text is not a whole number, so a CutDown1 of
                // "abc" becomes 0, not the default 2000.
                int.TryParse(nav.SelectSingleNode(NodeCutDown1).InnerXml, out _CutDown1);
                int.TryParse(nav.SelectSingleNode(NodeCutDown2).InnerXml, out _CutDown2);
                int.TryParse(nav.SelectSingleNode(NodeCutDown3).InnerXml, out _CutDown3);
            }
            catch
            {

            }
        }

        /// <summary>
        /// XMLに保存するメソッドです。
        /// </summary>
        /// <param name="xml">XMLオブジェクト</param>
        /// <param name="parentNode">親ノード</param>
        public void SaveToXML(XmlDocument xml, XmlElement parentNode)
        {
            try
            {
                // The section is built as a detached element and attached to the parent only at
                // the end.
                XmlElement topElem = xml.CreateElement(CurrentNode);

                XmlElement node = xml.CreateElement(NodeProgram);
                // The program name and version are written as fixed literals, not from _Program
                // and _Version, so any save marks the file as version 3.3.0 whatever version was
                // loaded.
                XmlText text = xml.CreateTextNode("AS-60 ");
                node.AppendChild(text);
                topElem.AppendChild(node);

                node = xml.CreateElement(NodeVersion);
                text = xml.CreateTextNode("3.3.0");
                node.AppendChild(text);
                topElem.AppendChild(node);

                node = xml.CreateElement(NodeLanguage);
                // Language and the three levels are written from the current fields, which callers
                // may have changed through the setters since loading.
                text = xml.CreateTextNode(_Language);
                node.AppendChild(text);
                topElem.AppendChild(node);

                node = xml.CreateElement(NodeCutDown1);
                text = xml.CreateTextNode(_CutDown1.ToString());
                node.AppendChild(text);
                topElem.AppendChild(node);

                node = xml.CreateElement(NodeCutDown2);
                text = xml.CreateTextNode(_CutDown2.ToString());
                node.AppendChild(text);
                topElem.AppendChild(node);

                node = xml.CreateElement(NodeCutDown3);
                text = xml.CreateTextNode(_CutDown3.ToString());
                node.AppendChild(text);
                topElem.AppendChild(node);

                // Because appending is the last step, an exception in an earlier step leaves the
                // parent without a partial section.
                parentNode.AppendChild(topElem);
            }
            catch (System.Exception e)
            {
                throw e;
            }
        }
        #endregion メソッド

        #region プロパティ
        /// <summary>
        /// プログラム名を取得します。
        /// </summary>
        public string Program
        {
            get { return _Program; }
        }

        /// <summary>
        /// バージョンを取得します。
        /// </summary>
        public string Version
        {
            // Reports the version read from the file, which AS60Config compares against "3.3.0"
            // and "2.0.0"; a save does not change it until the file is loaded again.
            get { return _Version; }
        }

        /// <summary>
        /// 言語を取得／設定します。
        /// </summary>
        public string Language
        {
            get { return _Language; }
            // A new language is kept only in memory until SaveToXML writes it to the file.
            set { _Language = value; }
        }

        /// <summary>
        /// 演算雑音レベル1を取得／設定します。
        /// </summary>
        public int CutDown1
        {
            get { return _CutDown1; }
            set { _CutDown1 = value; }
        }

        /// <summary>
        /// 演算雑音レベル2を取得／設定します。
        /// </summary>
        public int CutDown2
        {
            get { return _CutDown2; }
            set { _CutDown2 = value; }
        }

        /// <summary>
        /// 演算雑音レベル3を取得／設定します。
        /// </summary>
        public int CutDown3
        {
            get { return _CutDown3; }
            set { _CutDown3 = value; }
        }
        #endregion プロパティ
    }
}
