/*
 * Holds the one shared set of AS-60 settings, split into application, analysis, report and common
 * sections, and moves them between memory and one XML file under the system folder. LoadFromXML
 * first calls Init, which resets every section to its defaults and builds the file path from
 * SystemFolderReplace. It then either writes a default file when none exists, or reads the
 * application section first, because that section's version string decides how the analysis and
 * report sections are read. SaveToXML rebuilds the whole document from the four sections and
 * overwrites the file. The file path is set only by Init, so Init or LoadFromXML must run before
 * SaveToXML.
 */
using System.Xml;
using System.Xml.XPath;
using System.IO;

namespace Drameza.ELVERIX.AS60
{
    /// <summary>
    /// AS60のコンフィグファイルに関するクラスです。
    /// </summary>
    public class AS60Config
    {
        #region 固定値
        /// <summary>
        /// 最上位ノード名です。
        /// </summary>
        private const string TopNode = "AS-60";

        /// <summary>
        /// Xmlファイル名です。
        /// </summary>
        private const string FileName = @"\SystemFile.XML";
        #endregion 固定値

        #region 変数
        /// <summary>
        /// アプリケーション関連コンフィグクラスです。
        /// </summary>
        private ApplicationConfig _ApplicationConfig;

        /// <summary>
        /// 解析関連コンフィグクラスです。
        /// </summary>
        private AnalysisConfig _AnalysisConfig;

        /// <summary>
        /// レポート関連コンフィグクラスです。
        /// </summary>
        private ReportConfig _ReportConfig;

        /// <summary>
        /// 共通のコンフィグクラスです。
        /// </summary>
        private CommonConfig _CommonConfig;

        /// <summary>
        /// ファイルパス名です。
        /// </summary>
        private string _FilePathName;
        #endregion 変数

        #region コンストラクタ
        /// <summary>
        /// コンストラクタです。シングルトン導入のため、privateです。
        /// </summary>
        private AS60Config()
        {
            // Each section is created here, so the properties return a live object unless a caller
            // assigns another one through a setter; ApplicationConfig's own constructor already
            // applies its defaults.
            _ApplicationConfig = new ApplicationConfig();
            _AnalysisConfig = new AnalysisConfig();
            _ReportConfig = new ReportConfig();
            _CommonConfig = new CommonConfig();
        }
        #endregion コンストラクタ

        #region メソッド
        /// <summary>
        /// インスタンスの初期化を行います。
        /// </summary>
        public void Init()
        {
            // The system folder mapping is loaded before anything else because the file path below
            // is built from its SystemFolder. Each section is then reset to its defaults, so a
            // following load starts from a known state.
            SystemFolderReplace.Instance().LoadFromFile();
            _ApplicationConfig.Init();
            _AnalysisConfig.Init();
            _ReportConfig.Init();
            _CommonConfig.Init();

            // Systemフォルダのパスを得る
            string folderPath;
            folderPath = SystemFolderReplace.Instance().SystemFolder;
            // FileName starts with a backslash, so no separator is added. For example, folder
            // "X:\Sys" gives "X:\Sys\DRAMEZA\AS-60\SystemFile.XML".
            _FilePathName = folderPath + @"\DRAMEZA\AS-60" + FileName;
        }

        /// <summary>
        /// インスタンスを取得します。
        /// </summary>
        /// <returns>AS60Configのインスタンス</returns>
        public static AS60Config Instance()
        {
            // Returns the single instance made by the static field initializer and shared by every
            // caller; its file path stays null until Init has run.
            return _As60;
        }

        /// <summary>
        /// XMLから読み込みます。
        /// </summary>
        public void LoadFromXML()
        {
            XmlDocument doc = new XmlDocument();

            // Initで初期化 --FilePathNameを読み込む
            Init();

            //ファイルが無かったらDefaultで上書きする
            if (File.Exists(_FilePathName) == false)
            {
                // With no file present, the folder is created (this does not fail if it already
                // exists) and the defaults set by Init are written out. Because SaveToXML writes
                // version 3.3.0, the next load takes the latest reading path.
                Directory.CreateDirectory(SystemFolderReplace.Instance().SystemFolder + @"\DRAMEZA\AS-60");
                SaveToXML();
                return;
            }

            // Any failure while changing the access rules is ignored, so loading continues with
            // whatever permissions the file already has.
            try
            {
                SetFolderAccess(_FilePathName);
            }
            catch
            {

            }

            // A malformed or unreadable file makes Load throw, and that exception is not caught in
            // this method.
            doc.Load(_FilePathName);
            XPathNavigator nav = doc.CreateNavigator();

            // Applicationの読み込み
            _ApplicationConfig.LoadFromXML(nav.SelectSingleNode(TopNode + "/" + ApplicationConfig.NodeName));

            // バージョン情報によってコンフィグの読み込み方を変える
            LoadUpdate updInfo = LoadUpdate.Lastupdate;
            // The version read from the file picks the reading mode for the next sections: "3.3.0"
            // keeps Lastupdate, "2.0.0" gives ver200, and any other value, for example "1.0.0",
            // gives ver100.
            if (_ApplicationConfig.Version != "3.3.0")
            {
                if (_ApplicationConfig.Version == "2.0.0") updInfo = LoadUpdate.ver200;
                else updInfo = LoadUpdate.ver100;
            }

            // UpdateInfo is assigned before the matching LoadFromXML call so the choice is already
            // in place when that section is read; CommonConfig is given no version information.
            _AnalysisConfig.UpdateInfo = updInfo;

            // Analysisの読み込み
            _AnalysisConfig.LoadFromXML(nav.SelectSingleNode(TopNode + "/" + AnalysisConfig.NodeName));

            _ReportConfig.UpdateInfo = updInfo;

            // Reportの読み込み
            _ReportConfig.LoadFromXML(nav.SelectSingleNode(TopNode + "/" + ReportConfig.NodeName));

            // Commonの読み込み
            _CommonConfig.LoadFromXML(nav.SelectSingleNode(TopNode + "/" + CommonConfig.NodeName));
        }

        /// <summary>
        /// XMLに保存します。
        /// </summary>
        public void SaveToXML()
        {
            XmlDocument doc = new XmlDocument();
            XmlDeclaration dec = doc.CreateXmlDeclaration("1.0", "utf-8", null);
            XmlElement e = doc.CreateElement(TopNode);
            // DocumentElement is still null at this point, so InsertBefore adds the declaration at
            // the end of the empty document and the root element appended next follows it.
            doc.InsertBefore(dec, doc.DocumentElement);
            doc.AppendChild(e);

            // Applicationの書き込み
            _ApplicationConfig.SaveToXML(doc, e);

            // Analysisの書き込み
            _AnalysisConfig.SaveToXML(doc, e);

            // Reportの書き込み
            _ReportConfig.SaveToXML(doc, e);

            // Commonの書き込み
            _CommonConfig.SaveToXML(doc, e);

            // Overwrites the whole file with the sections in the order Application, Analysis,
            // Report, Common; _FilePathName must already have been set by Init.
            doc.Save(_FilePathName);
        }

        /// <summary>
        /// Adds an Allow rule giving the Authenticated Users group full control, inherited by child
        /// folders and files, to the access list of the given path; LoadFromXML passes the settings
        /// file path here.
        /// </summary>
        private void SetFolderAccess(string Path)
        {
            DirectoryInfo ds = new DirectoryInfo(Path);
            System.Security.AccessControl.DirectorySecurity dSec = ds.GetAccessControl();
            System.Security.AccessControl.FileSystemAccessRule rule = new System.Security.AccessControl.FileSystemAccessRule(
                new System.Security.Principal.NTAccount(@"Authenticated Users"),
                System.Security.AccessControl.FileSystemRights.FullControl,
                System.Security.AccessControl.InheritanceFlags.ContainerInherit | System.Security.AccessControl.InheritanceFlags.ObjectInherit,
                System.Security.AccessControl.PropagationFlags.None,
                System.Security.AccessControl.AccessControlType.Allow);

            dSec.AddAccessRule(rule);
            ds.SetAccessControl(dSec); 
        }
        #endregion メソッド

        #region プロパティ
        /// <summary>
        /// AS60で使用するApplicationConfigクラスを取得します。
        /// </summary>
        public ApplicationConfig ApplicationConfig
        {
            // The setters replace a section object outright; later Init, LoadFromXML and SaveToXML
            // calls then work on the replacement.
            get { return _ApplicationConfig; }
            set { _ApplicationConfig = value; }
        }

        /// <summary>
        /// AS60で使用するAnalysisConfigクラスを取得します。
        /// </summary>
        public AnalysisConfig AnalysisConfig
        {
            get { return _AnalysisConfig; }
            set { _AnalysisConfig = value; }
        }

        /// <summary>
        /// AS60で使用するReportConfigクラスを取得します。
        /// </summary>
        public ReportConfig ReportConfig
        {
            get { return _ReportConfig; }
            set { _ReportConfig = value; }
        }

        /// <summary>
        /// AS60で使用するCommonConfigクラスを取得します。
        /// </summary>
        public CommonConfig CommonConfig
        {
            get { return _CommonConfig; }
            set { _CommonConfig = value; }
        }
        #endregion プロパティ

        #region 内部変数
        /// <summary>
        /// AS60Configの内部のインスタンスです。
        /// </summary>
        private static AS60Config _As60 = new AS60Config();
        #endregion 内部変数
    }
}
