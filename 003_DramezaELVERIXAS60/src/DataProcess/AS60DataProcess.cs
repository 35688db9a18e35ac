/*
 * Converts a saved measurement data set into viewer data. StoreDataProcess first resolves the
 * user's selection, a folder or a file inside it, to one check file through SelectCheckFileName.
 * DetectMachineType_ then reads that file's extension and leading lines to pick a MachineType.
 * After a disk-space check, the matching HaspInfo flag is tested and a converter from
 * ConversionFactory runs; its results are appended to the shared _AS60Data list that Count and the
 * indexer expose. Progress from each converter goes through StoreProcessing, which re-raises it on
 * StoreEvent, so bWorker and StoreEvent subscribers should be set before StoreDataProcess is
 * called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;

namespace Drameza.ELVERIX.AS60.DataProcess
{
    public class AS60DataProcess
    {

        #region コンストラクタ、デストラクタ

        /// <summary>
        /// Keeps the application type, which DetectMachineType_ later reads to decide whether the
        /// CSV Unit line is checked. The four DisplayData items share one ten-element DataKind
        /// array whose entries are left at their default value.
        /// </summary>
        public AS60DataProcess(ApplicationType value)
        {
            DataKind[] PositiveKind = new DataKind[10];
            _ApplicationType = value;
            _NL42LpDataItem = new DisplayData(PositiveKind);
            _NL42LeqDataItem = new DisplayData(PositiveKind);
            _NL43LpDataItem = new DisplayData(PositiveKind);
            _NL43LeqDataItem = new DisplayData(PositiveKind);
            _ConversionEventArgs = new ConversionEventArgs();
        }

        #endregion

        #region 　プロパティ

        /// <summary>
        /// Count and the indexer read and write the list filled by StoreDataProcess; an index
        /// outside 0..Count-1 throws from List.
        /// </summary>
        public int Count { get { return _AS60Data.Count; } }

        public AS60ConversionData this[int index]
        {
            get { return _AS60Data[index]; }
            set { _AS60Data[index] = value; }
        }

        /// <summary>
        /// Handed to each converter at the start of StoreDataProcess, so it must be assigned before
        /// that call for the converter to receive it.
        /// </summary>
        public BackgroundWorker bWorker
        {
            get { return _bWorker; }
            set { _bWorker = value; }
        }


        /// <summary>
        /// Grows with every StoreDataProcess call. Results are appended and nothing here clears the
        /// list, so a second conversion adds its items after the first one's.
        /// </summary>
        protected List<AS60ConversionData> _AS60Data = new List<AS60ConversionData>();
        protected DisplayData _NL42LpDataItem;
        protected DisplayData _NL42LeqDataItem;
        protected DisplayData _NL43LpDataItem;
        protected DisplayData _NL43LeqDataItem;

        #endregion

        #region デリゲード

        public delegate void StoreEventHandler(object sender, ConversionEventArgs e);
        private ApplicationType _ApplicationType;
        /// <summary>
        /// Backing delegate for StoreEvent; StoreProcessing checks it for null, so nothing is
        /// raised while no one is subscribed.
        /// </summary>
        private StoreEventHandler hd;
        public event StoreEventHandler StoreEvent
        {
            // Synchronized on an instance accessor locks on this object, so concurrent add and
            // remove calls cannot lose a handler while hd is read, combined and written back.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                hd += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                hd -= value;
            }
        }

        #endregion

        #region 変数
        /// <summary>
        /// Key names compared with the first comma field of each line while an Auto file is scanned
        /// in DetectMachineType_; each one whose value is not Off counts toward headerCount.
        /// </summary>
        private const string Lp_Store_Interval = "Lp Store Interval";
        private const string Lv_Store_Interval = "Lv Store Interval";
        private const string Leq_Measure_Interval = "Leq Calculation Interval";
        private BackgroundWorker _bWorker;
        /// <summary>
        /// Replaced by StoreProcessing with the latest arguments received from a converter.
        /// </summary>
        protected ConversionEventArgs _ConversionEventArgs;
        #endregion

        #region 公開メソッド

        /// <summary>
        /// 自動的に保存データを判定して，
        /// 各ビューワのデータに変換する
        /// </summary>
        /// <returns>変換結果</returns>
        public bool StoreDataProcess(string storeName, int chCount, string driveName, ApplicationType appType)
        {
            int syncIndex;
            long freeSize;
            bool exeResult = false;
            long folderSize;
            string storeFolder;

            // An empty path means no check file was found, and the call stops here before any type
            // detection. storeFolder is filled only for the subfolder layout and is used by the
            // SXA1RT case.
            string fPath = SelectCheckFileName(storeName, out storeFolder);
            if (fPath == "") { throw new StoreDataException(StoreError.NonFile); }

            // Non means the content was not recognised. It skips the space check below and ends in
            // the default case, which throws CheckOff.
            MachineType machineType = DetectMachineType_(fPath, chCount);

            //  事前にドライブ容量の確認をする
            if (machineType != MachineType.Non)
            {
                //  フォルダ全体のサイズを調べる  
                folderSize = (long)Math.Ceiling(FileOperation.GetDirectorySize(Path.GetDirectoryName(fPath)) * 1.5);

                //  変換先ドライブの空き容量を調べる
                freeSize = FileOperation.GetFreeDiskSize(driveName);

                // Free space must be at least 1.5 times the size of the folder holding the check
                // file, rounded up. A 1,000-byte folder needs 1,500 bytes free, and a 1,001-byte
                // folder needs 1,502 (1,501.5 rounded up); less throws DiskFull before any
                // conversion starts.
                if (freeSize < folderSize) { throw new StoreDataException(StoreError.DiskFull); }

            }
            // Every case keeps the same order. It tests the HaspInfo flag for that machine type
            // and throws CheckOff if the flag is off, builds the converter, subscribes
            // StoreProcessing and passes bWorker before DataConversion runs so progress is
            // reported from the start, then appends the converted items to _AS60Data.
            switch (machineType)
            {
                case MachineType.NL21PA1:
                case MachineType.NL22PA1:
                    if (HaspInfo.Instance().As60BasicMode == false) { throw new StoreDataException(StoreError.CheckOff); }
                    // Single-result types get one AS60ConversionData from CreateSingle; the types
                    // further down get a ConversionList whose items are copied one by one.
                    AS60ConversionData rp1Data = ConversionFactory.CreateSingle(machineType);
                    rp1Data.StoreEvent += StoreProcessing;
                    rp1Data.bWorker = _bWorker;
                    exeResult = rp1Data.DataConversion(fPath);
                    _AS60Data.Add(rp1Data);
                    break;

                case MachineType.NL2X:
                    if (HaspInfo.Instance().As60BasicMode == false) { throw new StoreDataException(StoreError.CheckOff); }
                    AS60ConversionData rnh = ConversionFactory.CreateSingle(machineType);
                    rnh.StoreEvent += StoreProcessing;
                    rnh.bWorker = _bWorker;
                    exeResult = rnh.DataConversion(fPath);
                    _AS60Data.Add(rnh);
                    break;

                case MachineType.NA28:
                    if (HaspInfo.Instance().AS60RT == false) { throw new StoreDataException(StoreError.CheckOff); }
                    AS60ConversionData rnh28 = ConversionFactory.CreateSingle(machineType);
                    rnh28.StoreEvent += StoreProcessing;
                    rnh28.bWorker = _bWorker;
                    exeResult = rnh28.DataConversion(fPath);
                    _AS60Data.Add(rnh28);
                    break;

                case MachineType.VM53A:
                    if (HaspInfo.Instance().AS60VM == false) { throw new StoreDataException(StoreError.CheckOff); }
                    AS60ConversionData rvh = ConversionFactory.CreateSingle(machineType);
                    rvh.StoreEvent += StoreProcessing;
                    rvh.bWorker = _bWorker;
                    exeResult = rvh.DataConversion(fPath);
                    _AS60Data.Add(rvh);
                    break;
                case MachineType.VM53PA1:
                    if (HaspInfo.Instance().AS60VM == false) { throw new StoreDataException(StoreError.CheckOff); }
                    AS60ConversionData rv1 = ConversionFactory.CreateSingle(machineType);
                    rv1.StoreEvent += StoreProcessing;
                    rv1.bWorker = _bWorker;
                    exeResult = rv1.DataConversion(fPath);
                    _AS60Data.Add(rv1);
                    break;

                case MachineType.DA40Viewer:
                    if (HaspInfo.Instance().As60BasicMode == false) { throw new StoreDataException(StoreError.CheckOff); }
                    // One check file may yield several items in the list form. All of them are
                    // appended in list order after DataConversion returns.
                    ConversionList da40s = ConversionFactory.CreateMultiple(machineType);
                    da40s.StoreEvent += StoreProcessing;
                    da40s.bWorker = _bWorker;
                    exeResult = da40s.DataConversion(fPath);

                    for (syncIndex = 0; syncIndex < da40s.Count; syncIndex++)
                    {
                        _AS60Data.Add(da40s[syncIndex]);
                    }
                    break;
                case MachineType.NL42:
                case MachineType.NL52:
                case MachineType.NL42A:
                case MachineType.NL52A:
                case MachineType.TYPE1010:
                    if (HaspInfo.Instance().As60BasicMode == false) { throw new StoreDataException(StoreError.CheckOff); }
                    ConversionList nl42 = ConversionFactory.CreateMultiple(machineType);
                    nl42.StoreEvent += StoreProcessing;
                    nl42.bWorker = _bWorker;
                    exeResult = nl42.DataConversion(fPath);

                    for (syncIndex = 0; syncIndex < nl42.Count; syncIndex++)
                    {
                        _AS60Data.Add(nl42[syncIndex]);
                    }

                    break;

                case MachineType.NL43:
                case MachineType.NL53:
                case MachineType.NL63:
                    if (HaspInfo.Instance().As60BasicMode == false) { throw new StoreDataException(StoreError.CheckOff); }
                    ConversionList nl43 = ConversionFactory.CreateMultiple(machineType);
                    nl43.StoreEvent += StoreProcessing;
                    nl43.bWorker = _bWorker;
                    exeResult = nl43.DataConversion(fPath);

                    for (syncIndex = 0; syncIndex < nl43.Count; syncIndex++)
                    {
                        _AS60Data.Add(nl43[syncIndex]);
                    }

                    break;

                case MachineType.NL62:
                case MachineType.NL62A:
                    if (HaspInfo.Instance().As60BasicMode == false) { throw new StoreDataException(StoreError.CheckOff); }
                    ConversionList nl62 = ConversionFactory.CreateMultiple(machineType);
                    nl62.StoreEvent += StoreProcessing;
                    nl62.bWorker = _bWorker;
                    exeResult = nl62.DataConversion(fPath);

                    for (syncIndex = 0; syncIndex < nl62.Count; syncIndex++)
                    {
                        _AS60Data.Add(nl62[syncIndex]);
                    }

                    break;

                case MachineType.NX42RT:
                    if (HaspInfo.Instance().AS60RT == false) { throw new StoreDataException(StoreError.CheckOff); }
                    ConversionList nx42 = ConversionFactory.CreateMultiple(machineType);
                    nx42.StoreEvent += StoreProcessing;
                    nx42.bWorker = _bWorker;
                    exeResult = nx42.DataConversion(fPath);

                    for (syncIndex = 0; syncIndex < nx42.Count; syncIndex++)
                    {
                        _AS60Data.Add(nx42[syncIndex]);
                    }
                    break;
                case MachineType.NX62RT:
                    if (HaspInfo.Instance().AS60RT == false) { throw new StoreDataException(StoreError.CheckOff); }
                    ConversionList nx62 = ConversionFactory.CreateMultiple(machineType);
                    nx62.StoreEvent += StoreProcessing;
                    nx62.bWorker = _bWorker;
                    exeResult = nx62.DataConversion(fPath);

                    for (syncIndex = 0; syncIndex < nx62.Count; syncIndex++)
                    {
                        _AS60Data.Add(nx62[syncIndex]);
                    }
                    break;
                case MachineType.NX43RT:
                    if (HaspInfo.Instance().AS60RT == false) { throw new StoreDataException(StoreError.CheckOff); }
                    ConversionList nx43 = ConversionFactory.CreateMultiple(machineType);
                    nx43.StoreEvent += StoreProcessing;
                    nx43.bWorker = _bWorker;
                    exeResult = nx43.DataConversion(fPath);

                    for (syncIndex = 0; syncIndex < nx43.Count; syncIndex++)
                    {
                        _AS60Data.Add(nx43[syncIndex]);
                    }
                    break;
                case MachineType.NX63RT:
                    if (HaspInfo.Instance().AS60RT == false) { throw new StoreDataException(StoreError.CheckOff); }
                    ConversionList nx63 = ConversionFactory.CreateMultiple(machineType);
                    nx63.StoreEvent += StoreProcessing;
                    nx63.bWorker = _bWorker;
                    exeResult = nx63.DataConversion(fPath);

                    for (syncIndex = 0; syncIndex < nx63.Count; syncIndex++)
                    {
                        _AS60Data.Add(nx63[syncIndex]);
                    }
                    break;
                case MachineType.SXA1RT:
                    if (HaspInfo.Instance().AS60RT == false) { throw new StoreDataException(StoreError.CheckOff); }
                    ConversionList sxa1 = ConversionFactory.CreateMultiple(machineType);
                    sxa1.StoreEvent += StoreProcessing;
                    sxa1.bWorker = _bWorker;
                    // Only this type receives storeFolder, the selected parent folder that
                    // SelectCheckFileName set when it found the check file in the first subfolder.
                    sxa1.DataConversion(fPath, storeFolder);

                    for (syncIndex = 0; syncIndex < sxa1.Count; syncIndex++)
                    {
                        _AS60Data.Add(sxa1[syncIndex]);
                    }
                    break;
                case MachineType.VM55:
                    if (HaspInfo.Instance().AS60VM == false) { throw new StoreDataException(StoreError.CheckOff); }
                    ConversionList vm55 = ConversionFactory.CreateMultiple(machineType);
                    vm55.StoreEvent += StoreProcessing;
                    vm55.bWorker = _bWorker;
                    // The types from here on also receive appType, the caller's argument, rather
                    // than the application type given to the constructor.
                    exeResult = vm55.DataConversion(fPath, appType);

                    for (syncIndex = 0; syncIndex < vm55.Count; syncIndex++)
                    {
                        _AS60Data.Add(vm55[syncIndex]);
                    }
                    break;
                case MachineType.VM57:
                    if (HaspInfo.Instance().AS60VM == false) { throw new StoreDataException(StoreError.CheckOff); }
                    ConversionList vm57 = ConversionFactory.CreateMultiple(machineType);
                    vm57.StoreEvent += StoreProcessing;
                    vm57.bWorker = _bWorker;
                    exeResult = vm57.DataConversion(fPath, appType);

                    for (syncIndex = 0; syncIndex < vm57.Count; syncIndex++)
                    {
                        _AS60Data.Add(vm57[syncIndex]);
                    }
                    break;
                case MachineType.VX55RT:    // 2015/07/22 
                    // Passes when either the VX55RT flag or DemoMode is set; CheckOff is thrown
                    // only when both are false.
                    if (HaspInfo.Instance().VX55RT == false && HaspInfo.Instance().DemoMode == false) { throw new StoreDataException(StoreError.CheckOff); }
                    ConversionList vx55 = ConversionFactory.CreateMultiple(machineType);
                    vx55.StoreEvent += StoreProcessing;
                    vx55.bWorker = _bWorker;
                    exeResult = vx55.DataConversion(fPath, appType);

                    for (syncIndex = 0; syncIndex < vx55.Count; syncIndex++)
                    {
                        _AS60Data.Add(vx55[syncIndex]);
                    }
                    break;
                case MachineType.VX57RT:    //2025/09/22 
                    // Gated by the same VX55RT flag and DemoMode test as the case above.
                    if (HaspInfo.Instance().VX55RT == false && HaspInfo.Instance().DemoMode == false) { throw new StoreDataException(StoreError.CheckOff); }
                    ConversionList vx57 = ConversionFactory.CreateMultiple(machineType);
                    vx57.StoreEvent += StoreProcessing;
                    vx57.bWorker = _bWorker;
                    exeResult = vx57.DataConversion(fPath, appType);

                    for (syncIndex = 0; syncIndex < vx57.Count; syncIndex++)
                    {
                        _AS60Data.Add(vx57[syncIndex]);
                    }
                    break;
                // Reached by MachineType.Non and by any type not listed above, so an unrecognised
                // file is reported as CheckOff.
                default:
                    throw new StoreDataException(StoreError.CheckOff);
            }
            // Holds the result of the converter that ran. The items appended above stay in the
            // list whatever this value is.
            return exeResult;
        }

        /// <summary>
        /// 保存データフォルダ自体もしくは保存データフォルダ配下のデータファイルを選択されたとき
        /// チェックファイル名(*.rnh)を返却する
        /// </summary>
        /// <param name="storeName">
        /// 変換対象として選択されたファイル名
        /// </param>
        /// <returns>
        /// 変換対象として選択したファイルに対応するチェックファイル名(*.rnh)
        /// 配下に正しいファイルが存在しないときは，空('')を返却する
        /// </returns>
        public string SelectCheckFileName(string storeName, out string storeFolder)
        {
            FileAttributes attr;
            string retStoreName = "";
            string chckFilePath;
            string chckFileName;
            storeFolder = "";

            //  存在しないファイル・フォルダが選択された場合に除外する
            try
            {
                // GetAttributes throws when the path does not exist, and any failure there is
                // reported as DataNon.
                attr = File.GetAttributes(storeName);
            }
            catch
            {
                throw new StoreDataException(StoreError.DataNon);
            }

            //  選択されたファイルか、フォルダか判別する
            if ((attr & FileAttributes.Directory) == FileAttributes.Directory)    //  フォルダが選択されたとき
            {
                chckFilePath = storeName;
                // The trailing separator makes the split end with an empty element, which is why
                // the folder name is taken at Length - 2. C:\Data\Auto_0001 becomes
                // C:\Data\Auto_0001\, splits into C:, Data, Auto_0001 and an empty string, and the
                // candidate is C:\Data\Auto_0001\Auto_0001.RNH.
                if (storeName.EndsWith("\\") == false) { chckFilePath += "\\"; }

                //  チェックファイル(*.rnh)名称を割り出す．
                string[] dirName = chckFilePath.Split('\\');
                {
                    chckFileName = dirName[dirName.Length - 2];
                    chckFileName += ".RNH";

                    //  上記名称のファイルが存在するか確認する

                    if (File.Exists(chckFilePath + chckFileName))
                    {
                        retStoreName = chckFilePath + chckFileName;
                    }
                    else//  RVHチェックファイル名称を割り出す．
                    {
                        chckFileName = dirName[dirName.Length - 2];
                        // If no .RNH named after the folder exists, the same name with .RVH is
                        // tried.
                        chckFileName += ".RVH";

                        //  上記名称のファイルが存在するか確認する

                        if (File.Exists(chckFilePath + chckFileName))
                        {
                            retStoreName = chckFilePath + chckFileName;
                        }
                        else    //  スパーノルマルチレイヤーチェック
                        {
                            // For the subfolder layout, subfolders are sorted by name and only the
                            // first one is examined, because the loop breaks after it. Its first
                            // *.rnh file becomes the result and storeFolder is set to the selected
                            // folder; a first subfolder without one throws NonFile, and with no
                            // subfolders the result stays empty.
                            string[] areas = Directory.GetDirectories(storeName);
                            Array.Sort(areas);
                            foreach (var item in areas)
                            {
                                RnhData rnh = new RnhData();

                                string[] rnhFiles = Directory.GetFiles(item, "*.rnh");
                                if (rnhFiles.Length > 0)
                                {
                                    storeFolder = storeName;
                                    retStoreName = rnhFiles[0];
                                }
                                else
                                {
                                    throw new StoreDataException(StoreError.NonFile);
                                }
                                break;
                            }

                        }
                    }

                }
            }
            else    //  保存データフォルダ配下のファイルが選択されたとき
            {
                // Extensions are compared case-sensitively, so .CSV or .RP1 fall through to the
                // parent-folder lookup below.
                string extension = Path.GetExtension(storeName);
                //  拡張子を判別する
                if (extension == ".csv")
                {
                    // These file types are recognised from the file itself, so the selected path
                    // is returned unchanged.
                    retStoreName = storeName;
                }
                else if (extension == ".rp1")
                {
                    retStoreName = storeName;
                }
                else if (extension == ".rv1")
                {
                    retStoreName = storeName;
                }
                else
                {
                    chckFilePath = System.IO.Path.GetDirectoryName(storeName);
                    // Here the path has no trailing separator, so the folder name is the last
                    // split element. Selecting C:\Data\Auto_0001\a.dat looks for
                    // C:\Data\Auto_0001\Auto_0001.RNH, then for the .RVH of the same name.
                    string[] dirName = chckFilePath.Split('\\');
                    {
                    
                        chckFileName = dirName[dirName.Length - 1];
                        chckFileName += ".RNH";
                        if (chckFilePath.EndsWith("\\") == false) { chckFilePath += "\\"; }
                        if (File.Exists(chckFilePath + chckFileName))
                        {
                            retStoreName = chckFilePath + chckFileName;
                        }
                        else
                        {

                            chckFilePath = System.IO.Path.GetDirectoryName(storeName);
                            dirName = chckFilePath.Split('\\');
                            chckFileName = dirName[dirName.Length - 1];
                            chckFileName += ".RVH";
                            if (chckFilePath.EndsWith("\\") == false) { chckFilePath += "\\"; }
                            if (File.Exists(chckFilePath + chckFileName))
                            {
                                retStoreName = chckFilePath + chckFileName;
                            }

                        }
                    }
                }
            }
            // Empty when nothing matched; StoreDataProcess turns that into NonFile.
            return retStoreName;
        }

        #endregion

        #region 非公開メソッド

        /// <summary>
        /// Decides the type from the extension and, for CSV and check files, from their leading
        /// lines. nowChCount is added to any channel count read from the file, and a total over 32
        /// throws an OverArea error instead of returning a type.
        /// </summary>
        private MachineType DetectMachineType_(string storeName, int nowChCount)
        {
            // Expected prefixes of the first five lines in the check-file header test below; all
            // five must match.
            string[] CsvDA40 ={
	                           "File name","File number","Data number","Frequency-weight","Time-weight"
                              };

            // Expected prefixes of the first seventeen CSV lines. Empty entries accept any line,
            // and the Graph: and Unit: lines are handled separately.
            string[] CsvHeaderVer2 ={
	                                 "","Original File Name:","Product Name:","Index:","","End Time:",
	                                 "Recording Time:","Sampling Frequency [Hz]:","","Graph:",
	                                 "Ch:","Input:","Input Range:","HPF:","LPF:","Overload:",
	                                 "Unit:"
                                    };
            string readWord;
            string[] ReadSplit;
            short korai;
            int headerCount;
            MachineType retType;

            string extension = Path.GetExtension(storeName);

            korai = 0;
            headerCount = 0;
            // DA40Viewer is the default and is kept for a CSV whose whole header matches.
            retType = MachineType.DA40Viewer;

            //  ファイル形式の判別方法は拡張子による
            if (extension == ".csv")
            {
                //  ヘッダー行の判定を行う
                StreamReader sr = new StreamReader(storeName);
                try
                {
                    foreach (string head in CsvHeaderVer2)
                    {
                        string line = sr.ReadLine();
                        if (line == null) { break; }
                        readWord = line.Replace("\"", "");
                        // Empty entries only count the line; the line is not compared.
                        if (head != "")
                        {
                            if (head == "Graph:")
                            {
                                // The channel count is the number of comma fields after the label:
                                // Graph:,a,b,c gives 4 fields and headerCount 3.
                                ReadSplit = readWord.Split(',');
                                headerCount = ReadSplit.Count() - 1;
                            }
                            else if (head == "Unit:" && _ApplicationType == ApplicationType.Report)
                            {
                                // Only in Report mode, the second field of the Unit line must be
                                // exactly dB, otherwise ReportOff is thrown.
                                string[] ch1 = readWord.Split(',');
                                if (ch1[1] != "dB") { throw new StoreDataException(StoreError.ReportOff); }
                            }
                            else
                            {
                                // The first mismatch stops reading and leaves korai below the
                                // header length.
                                if (readWord.StartsWith(head) == false) { break; }
                            }
                        }
                        korai++;
                    }

                    // Seventeen counted lines mean a matching header. Fewer gives Non, and that
                    // includes a file shorter than the header.
                    if (CsvHeaderVer2.Length != korai)
                    {
                        retType = MachineType.Non;
                    }
                    else
                    {
                        // With headerCount 3 and nowChCount 30 the sum is 33, which is over 32 and
                        // throws DA40OverArea.
                        if (headerCount + nowChCount > 32)
                        {
                            throw new StoreDataException(StoreError.DA40OverArea);
                        }
                    }
                }
                finally
                {
                    sr.Dispose();
                }
            }
            else if (extension == ".rp1")
            {
                retType = MachineType.NL21PA1;
            }
            else if (extension == ".rv1")
            {
                retType = MachineType.VM53PA1;
            }
            else if (extension == ".RVH")
            {
                // Compared in upper case, matching the .RVH name built by SelectCheckFileName.
                retType = MachineType.VM53A;
            }
            else 
            // ここまで来る条件…
            // チェックファイルの拡張子が，RNH or Csv and フォルダ選択or Csvファイルを選択
            {
                //  チェックファイルの判別方法はRNHファイルの１行目にHeadを記入
                // (DAを除く)１行目を読み込む
                StreamReader sr = new StreamReader(storeName);
                // NL2X survives only if the first five lines start with the CsvDA40 prefixes;
                // otherwise it becomes Non and the checks below get a chance.
                retType = MachineType.NL2X;

                foreach (var head in CsvDA40)
                {
                    readWord = sr.ReadLine();
                    if (readWord == null || readWord.StartsWith(head) == false) { break; }
                    korai++;
                }

                if (CsvDA40.Length != korai) { retType = MachineType.Non; }
                sr.Dispose();

                //  NA-28のデータかどうかを確認する
                StreamReader sr2 = new StreamReader(storeName);
                try
                {
                    // Scans at most the first six lines for a Model,NA-28 pair. A match sets NA28
                    // even over an NL2X result, and a Model line further down is not seen.
                    for (korai = 0; korai < 6; korai++)
                    {
                        readWord = sr2.ReadLine();
                        if (readWord == null) { break; }
                        ReadSplit = readWord.Split(',');
                        if (ReadSplit[0] == "Model")
                        {
                            if (ReadSplit[1] == "NA-28")
                            {
                                retType = MachineType.NA28;
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    sr2.Dispose();
                }

                // Settings-file check, run only when nothing has matched so far: the second line
                // must be exactly Product Type=SX-A1RT to pick SXA1RT.
                if (retType == MachineType.Non)
                {
                    StreamReader sr3 = new StreamReader(storeName);
                    readWord = sr3.ReadLine();
                    if (readWord == "[Common Settings]")
                    {
                        //  個々の設定値
                        readWord = sr3.ReadLine();
                        ReadSplit = readWord.Split('=');
                        if (ReadSplit.Count() == 2 && ReadSplit[0] == "Product Type" && ReadSplit[1] == "SX-A1RT")
                        {
                            retType = MachineType.SXA1RT;
                        }
                        // Software Version
                        readWord = sr3.ReadLine();
                        // Comment
                        readWord = sr3.ReadLine();
                        // Project
                        readWord = sr3.ReadLine();
                        // Data Path
                        readWord = sr3.ReadLine();
                        //７行目
                        readWord = sr3.ReadLine();
                        ReadSplit = readWord.Split('=');
                        // The seventh line gives the enabled channel count, and each channel
                        // counts twice toward the limit. 10 channels give 20; with nowChCount 13
                        // the total of 33 throws DA40OverArea. This check runs whether or not the
                        // product type matched.
                        if (ReadSplit[0] == "Total Enabled Channels")
                        {
                            headerCount = (Int32.Parse(ReadSplit[1])) * 2;

                            if (headerCount + nowChCount> 32)
                            {
                                throw new StoreDataException(StoreError.DA40OverArea);
                            }
                        }
                    }
                    
                    sr3.Dispose();
                    
                }

                // Last fallback: only files whose name begins with Auto, in any letter case, are
                // scanned in full.
                if (retType == MachineType.Non)
                {
                    string readLine = Path.GetFileName(storeName);
                    if (readLine.StartsWith("Auto", StringComparison.CurrentCultureIgnoreCase) == true)
                    {
                        retType = MachineType.NL42;
                        StreamReader sr4 = new StreamReader(storeName);
                        try
                        {
                            headerCount = 0;
                            retType = MachineType.NL42;
                            while (true)
                            {
                                readWord = sr4.ReadLine();
                                if (readWord == null) { break; }
                                ReadSplit = readWord.Split(',');

                                // Each interval setting other than Off adds one to headerCount. A
                                // file with none of them is treated as Non after the scan.
                                if (ReadSplit[0] == Lp_Store_Interval)
                                {
                                    if (ReadSplit[1] != "Off") { headerCount++; }
                                }
                                else if (ReadSplit[0] == Leq_Measure_Interval)
                                {
                                    if (ReadSplit[1] != "Off") { headerCount++; }
                                }
                                else if (ReadSplit[0] == Lv_Store_Interval)
                                {
                                    if (ReadSplit[1] != "Off") { headerCount++; }
                                }
                                else if (ReadSplit[0].StartsWith("[Model]") && ReadSplit[1].StartsWith("NA-28"))
                                {
                                    // A Model line naming NA-28 returns at once; the finally block
                                    // still disposes the reader.
                                    retType = MachineType.NA28;
                                    return retType;
                                }
                                // Section markers overwrite retType in file order, so the last
                                // marker found wins; with no marker the type stays NL42.
                                if (readWord.StartsWith("[TYPE1010]")) { retType = MachineType.TYPE1010; }
                                if (readWord.StartsWith("[VM-55]")) { retType = MachineType.VM55; }
                                if (readWord.StartsWith("[VX-55RT]")) { retType = MachineType.VX55RT; }            // 2015/07/22
                                if (readWord.StartsWith("[VM-57]")) { retType = MachineType.VM57; }
                                if (readWord.StartsWith("[VX-57RT]")) { retType = MachineType.VX57RT; }              // 2025/09/22 
                                if (readWord.StartsWith("[NX-42RT]")) { retType = MachineType.NX42RT; }
                                if (readWord.StartsWith("[NL-62]")) { retType = MachineType.NL62; }
                                if (readWord.StartsWith("[NX-62RT]")) { retType = MachineType.NX62RT; }
                                if (readWord.StartsWith("[NL-42A]")) { retType = MachineType.NL42A; }               // 2022/09/07 NL42A対応
                                if (readWord.StartsWith("[NL-52A]")) { retType = MachineType.NL52A; }               // 2022/09/07 NL52A対応
                                if (readWord.StartsWith("[NL-62A]")) { retType = MachineType.NL62A; }               // 2022/09/07 NL62A対応
                                if (readWord.StartsWith("[NL-43]")) { retType = MachineType.NL43; }               // 2022/09/07 NL43対応
                                if (readWord.StartsWith("[NL-53]")) { retType = MachineType.NL53; }               // 2022/09/07 NL53対応
                                if (readWord.StartsWith("[NL-63]")) { retType = MachineType.NL63; }               // 2022/09/07 NL63対応
                                if (readWord.StartsWith("[NX-43RT]")) { retType = MachineType.NX43RT; }               // NX43RT
                                if (readWord.StartsWith("[NX-63RT]")) { retType = MachineType.NX63RT; }               // NX63RT
                            }

                            // Two intervals that are on, with nowChCount 31, give 33, which is
                            // over 32 and throws NL42OverArea.
                            if (headerCount == 0)
                            {
                                retType = MachineType.Non;
                            }
                            else if (headerCount + nowChCount > 32)
                            {
                                throw new StoreDataException(StoreError.NL42OverArea);
                            }
                        }
                        finally
                        {
                            sr4.Dispose();
                        }
                    }
                    else // フォルダ選択orcsvファイル選択された んだけど対象にならないファイル
                    {
                        // Any other file name ends as Non, which StoreDataProcess rejects with
                        // CheckOff.
                        retType = MachineType.Non;
                    }
                }
            }
            return retType;
        }

        /// <summary>
        /// Subscribed by StoreDataProcess to each converter's StoreEvent. It keeps the received
        /// arguments and re-raises them on this object's StoreEvent with this object as sender, so
        /// listeners never see the inner converter; nothing happens while no handler is attached.
        /// </summary>
        public void StoreProcessing(object sender, ConversionEventArgs e)
        {
            if (hd != null)
            {
                _ConversionEventArgs = new ConversionEventArgs();
                _ConversionEventArgs = e;

                hd(this, _ConversionEventArgs);
            }
        }


        #endregion
    }

    /// <summary>
    /// Progress payload passed unchanged from converters to StoreEvent listeners: a ProcessType
    /// plus two count/index pairs, one pair named Upper, all freely settable.
    /// </summary>
    public class ConversionEventArgs : System.EventArgs
    {
        protected ProcessType _StoreType;
        protected int _ProgressCount;
        protected int _ProgressIndex;
        protected int _ProgressUpperCount;
        protected int _ProgressUpperIndex;

        public ConversionEventArgs() { }

        public ProcessType StoreType { get { return _StoreType; } set { _StoreType = value; } }

        public int ProgressCount { get { return _ProgressCount; } set { _ProgressCount = value; } }

        public int ProgressIndex { get { return _ProgressIndex; } set { _ProgressIndex = value; } }

        public int ProgressUpperCount { get { return _ProgressUpperCount; } set { _ProgressUpperCount = value; } }

        public int ProgressUpperIndex { get { return _ProgressUpperIndex; } set { _ProgressUpperIndex = value; } }
    }

}
