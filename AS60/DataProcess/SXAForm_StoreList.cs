/*
 * Scans a project folder on disk for measurement header files (*.rnh), their Oct data folders and
 * a marker file (*.mkr), and keeps the names and paths in StoreListData, with one RnhData per
 * header. ReadProject decides the folder layout. When the given folder holds no header, each
 * sorted subfolder that has one becomes an entry. Otherwise the first header found goes to
 * ReadRnhFile, which treats the folder two levels above the file as the project. For each entry,
 * RnhData.ReadOctData splits the .bin files of the Oct folder into short and long lists by name
 * prefix, and ReadCalculationInterval takes the "Calculation Interval" value from the header text.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Drameza.ELVERIX.AS60.DataProcess
{
    /// <summary>Storeシーケンスリスト情報クラス</summary>
    public class StoreListData
    {
        #region 定数定義

        /// <summary>RnhFileのファイル名</summary>
        private const string CFileNameExtensionRnh = "*.rnh";
        /// <summary>MkrFileのファイル名</summary>
        private const string CFileNameExtensionMkr = "*.mkr";
        /// <summary>Octファイルフォルダーパス</summary>
        private const string CFolderPathOct = @"\Oct";


        #endregion

        /// <summary>RnhFileのフォルダー名</summary> 
        /// <remarks>System.IO.Directory.GetDirectoriesで取得する</remarks>
        private string _parentDirectory;

        /// <summary>RnhFileの情報リスト</summary>
        private List<RnhData> _rnhDataList;

        /// <summary>Project名</summary>
        private string _project;

        /// <summary>Mkrファイル名</summary>
        private string _fileNameMkr;

        /// <summary>OCTファイル積分間隔値設定ｷｰ</summary>
        protected const string Calculation_Interval_key = "Calculation Interval"; 


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public StoreListData()
        {
            // Only the list is created here; the string properties stay null until Init or a read
            // method assigns them.
            _rnhDataList = new List<RnhData>();
        }

        /// <summary>
        /// 初期化
        /// </summary>
        public void Init()
        {
            // Resets the strings to empty and clears the existing list object, so any reference
            // obtained earlier from RnhDataList sees the list emptied.
            _parentDirectory = "";
            _rnhDataList.Clear();
            _project = "";
            _fileNameMkr = "";
        }

        /// <summary>VOMファイルフォルダのパス属性</summary>
        public string ParentDirectory
        {
            get { return _parentDirectory; }
            set { _parentDirectory = value; }
        }

        /// <summary>VOMファイルのProject Name属性</summary>
        public string Project
        {
            get { return _project; }
            set { _project = value; }
        }
        /// <summary>MKRファイルのファイル名 属性</summary>
        public string FileNameMkr
        {
            get { return _fileNameMkr; }
            set { _fileNameMkr = value; }
        }


        /// <summary>VOMファイルの情報リスト属性</summary>
        public List<RnhData> RnhDataList
        {
            // Returns the live list, so entries added by the read methods are visible through any
            // reference held from before the read.
            get { return _rnhDataList; }
            set { _rnhDataList = value; }
        }

        /// <summary>
        /// Projectフォルダの解析を行います
        /// </summary>
        /// <remarks>
        /// 関数実行後、プロパティに解析結果が反映されています
        /// Project階層からでも、直接Rnhまでのパスを指定しても解析できます
        /// </remarks>
        public bool ReadProject(string path)
        {
            // Project配下のRnhファイルからの抽出が目的だが、AS-60本体Betaは
            // ファイルの配置が異なる(RnhはProject直下にある)為
            // Project直下にRnhがない場合はBetaと判断し異なる処理にする
            // Betaから使用している為、影響範囲が広いので構造は持たせつつ処理は汎用で書く
            try
            {
                string[] RnhFileList;
                // A header directly in path sends control to ReadRnhFile. With none, path is taken
                // as the project folder, with one subfolder per measurement.
                RnhFileList = Directory.GetFiles(path, CFileNameExtensionRnh);

                // AS-60 Betaは本処理。Project直下にRnhがない場合はBeta
                if (RnhFileList.Length <= 0)
                {
                    ParentDirectory = path;
                    Project = Path.GetFileName(path);
                    // Project is the last path component; with a trailing separator,
                    // Path.GetFileName returns an empty string.
                    FileNameMkr = GetMkrfileName(path);


                    string[] FolderList;
                    FolderList = Directory.GetDirectories(path);
                    // Sorting the subfolder paths makes RnhDataList follow folder-name order
                    // rather than the order the file system returns.
                    Array.Sort(FolderList);

                    foreach (string Folder in FolderList)
                    {
                        RnhData VData = new RnhData();

                        RnhFileList = Directory.GetFiles(Folder, CFileNameExtensionRnh);

                        if (RnhFileList.Length > 0)
                        {
                            // Only the first header in each subfolder is used; any others are
                            // ignored.
                            VData.FileNameRnh = Path.GetFileName(RnhFileList[0]);
                            VData.ParentDirectory = Folder;

                            // ReadOctData overwrites VData.ParentDirectory with the Oct path when
                            // that folder exists. The folder set just above therefore stays only
                            // when Oct is missing.
                            VData.ReadOctData(Folder + CFolderPathOct);

                            // 積分周期情報の取得(*.Rnhより)
                            VData.Calculation_Interval_text = ReadCalculationInterval(RnhFileList[0]);

                            // Subfolders without a header add no entry.
                            RnhDataList.Add(VData);
                        }
                    }
                }

                // AS-60 Alpha/Betaはここに来ない
                else
                {
                    // Rnhファイル 乗換え前の情報を反映（ファイル名、親DIRパス)
                    ReadRnhFile(RnhFileList[0]);
                }
            }
            catch
            {
                // Any exception, from file access or from ReadCalculationInterval, becomes false.
                // Entries and names assigned before the failure stay in the properties.
                return (false);
            }

            return (true);
        }


        /// <summary>
        /// Rnhファイルの解析を行います
        /// </summary>
        /// <remarks>
        /// 関数実行後、プロパティに解析結果が反映されています
        /// </remarks>
        public void ReadRnhFile(string fileName)
        {
            RnhData VData = new RnhData();

            VData.FileNameRnh = Path.GetFileName(fileName);
            VData.ParentDirectory = Path.GetDirectoryName(fileName);

            VData.ReadOctData(Path.GetDirectoryName(fileName) + CFolderPathOct);

            // 積分周期情報の取得(*.Rnhより)
            VData.Calculation_Interval_text = ReadCalculationInterval(fileName);

            RnhDataList.Add(VData);

            // Goes two directory levels up from the file: for P\M1\a.rnh the header folder is P\M1
            // and the project folder is P. The name of P goes to Project, and P is the folder
            // searched for the .mkr file.
            string VomFilePath = Path.GetDirectoryName(Path.GetDirectoryName(fileName));
            ParentDirectory = VomFilePath;
            Project = Path.GetFileName(VomFilePath);
            FileNameMkr = GetMkrfileName(VomFilePath);
        }

        /// <summary>
        /// 指定されたRnhファイルから積分周期情報を取得する
        /// </summary>
        /// <param name="fileName">Rnhファイル名</param>
        /// <returns>取得できた場合の積分周期情報を返す</returns>
        private string ReadCalculationInterval(string fileName)
        {
            // 積分周期情報
            string VCalculation_Interval = "";

            // RnhファイルのパスからStreamReaderを作り、ファイルの各行を調べる
            using (StreamReader VFile = new StreamReader(fileName))
            {
                // The StreamReader is created outside this try, so a missing file throws its own
                // exception. Errors raised while reading lines become StoreDataException with
                // StoreError.CheckOff.
                try
                {
                    string VData;

                    // Rnhファイルの積分周期値を読み込む為の処理
                    while ((VData = VFile.ReadLine()) != null)
                    {
                        string[] VCalculdataline;
                        // Each line is split on '=' and only the first two parts are used. For
                        // example, "Calculation Interval=1s" gives "1s". "Calculation Interval =
                        // 1s" does not match, because the key part keeps its trailing space. With
                        // more '=' signs, only the text up to the second one is returned.
                        VCalculdataline = VData.Split(new char[] { '=' });

                        if (VCalculdataline.Length > 1)
                        {
                            if (VCalculdataline[0] == Calculation_Interval_key)
                            {
                                //積分周期値を読み込む
                                VCalculation_Interval = VCalculdataline[1];
                                // The first matching line wins; later lines are not read.
                                return (VCalculation_Interval);
                            }
                        }
                    }
                }
                catch
                {
                    throw new StoreDataException(StoreError.CheckOff);
                }
            }
            // An empty string is returned when no line carries the key.
            return (VCalculation_Interval);
        }


        /// <summary>
        /// MKRファイルのファイル名を取得
        /// </summary>
        /// <param name="FolderPath">MKRファイルを検索するフォルダパス</param>
        private string GetMkrfileName(string FolderPath)
        {
            string[] FileNameMkrList;
            FileNameMkrList = Directory.GetFiles(FolderPath, CFileNameExtensionMkr);

            if (FileNameMkrList.Length > 0)
            {
                // Only the first .mkr match is used, and only its file name is returned; with no
                // match the result is an empty string.
                return (Path.GetFileName(FileNameMkrList[0]));
            }
            else
            {
                return ("");
            }
        }
        

    }

    /// <summary>
    /// Rnhファイル情報クラス
    /// </summary>
    /// <remarks>
    /// Projectフォルダの配下にあるフォルダのパスを集めます
    /// フォルダ配下にRnh(MeasureInfo)ファイル、Oct(MeasureData)フォルダが
    /// あるものをRnhファイル 単位の配下にあるとします
    /// </remarks>
    public class RnhData
    {
        /// <summary>OCTファイルの拡張子の検索キー</summary>
        private const string CFileNameExtensionBin = "*.bin";
        /// <summary>OCT(ショート)ファイルの前方一致検索キー</summary>
        private const string CFileNameHeaderShort = "RT_Short_";
        /// <summary>OCT(ロング)ファイルの前方一致検索キー</summary>
        private const string CFileNameHeaderLong = "RT_Long_";

        /// <summary>Rnhファイルのフォルダー名属性</summary> 
        private string _parentDirectory;

        /// <summary>Rnhファイル名</summary>
        private string _fileNameRnh;

        /// <summary>Octファイルリスト(ショート)</summary>
        private List<string> _fileNameListShort;
        
        /// <summary>Octファイルリスト(ロング)</summary>
        private List<string> _fileNameListLong;

        /// <summary>積分周期値</summary>
        private string _Calculation_Interval_text="";





        /// <summary>
        /// コンストラクタ
        /// </summary>
        public RnhData()
        {
            // Both lists start empty and are appended to by ReadOctData.
            _fileNameListShort = new List<string>();
            _fileNameListLong = new List<string>();       
        }

        /// <summary>Rnhファイルフォルダのパス属性</summary>
        public string ParentDirectory
        {
            get { return _parentDirectory; }
            set { _parentDirectory = value; }
        }

        /// <summary>Rnhファイル名属性</summary>
        public string FileNameRnh
        {
            get { return _fileNameRnh; }
            set { _fileNameRnh = value; }
        }

        /// <summary>Octファイルリスト属性(ショート)</summary>
        public List<string> FileNameShortList
        {
            get { return _fileNameListShort; }
            set { _fileNameListShort = value; }
        }

        /// <summary>Octファイルリスト属性(ロング)</summary>
        public List<string> FileNameLongList
        {
            get { return _fileNameListLong; }
            set { _fileNameListLong = value; }
        }

        /// <summary>積分周期値</summary>
        /// <value>測定周期値</value>        
        public string Calculation_Interval_text
        {
            get { return _Calculation_Interval_text; }
            set { _Calculation_Interval_text = value; }
        }


	    /// <summary>
        /// Oct配下にあるファイルを取得します
        /// </summary>
        /// <param name="path">Oct(MeasureData)フォルダパス</param>
        /// <remarks>
        /// 取得結果は <see cref="FileNameShortList"/>、<see cref="FileNameLongList"/> にファイル名を格納します
        /// 取得時は、ファイル名でソートした結果をセットします
        /// ファイル名の見極めがつかないものは、取得しません
        /// ファイル名の前方一致で、SHORT/LONGモードのファイルを抽出します
        /// </remarks>
        public void ReadOctData(string path)
        {
            // A missing Oct folder leaves both lists and ParentDirectory unchanged.
            if (System.IO.Directory.Exists(path))
            {
                _parentDirectory = path;

                string[] FileNameBinList;
                FileNameBinList = Directory.GetFiles(path, CFileNameExtensionBin);
                foreach (string FileName in FileNameBinList)
                {
                    string FileOnlyName = Path.GetFileName(FileName);

                    // Files matching neither prefix are skipped, and the prefix comparison is
                    // case-sensitive.
                    if (FileOnlyName.StartsWith(CFileNameHeaderShort))
                    {
                        FileNameShortList.Add(FileOnlyName);
                    }
                    else if (FileOnlyName.StartsWith(CFileNameHeaderLong))
                    {
                        FileNameLongList.Add(FileOnlyName);

                    }
                }

                // Sorting compares whole names as text, so RT_Short_10.bin comes before
                // RT_Short_2.bin. The lists are not cleared first, so a second call on the same
                // object adds the same names again and sorts them in.
                FileNameShortList.Sort();
                FileNameLongList.Sort();
            }
        }


    }
}
