/*
 * AS60DataProcess turns a path the user picked (a recording folder, a folder holding recording
 * folders, or a single file) into converted data objects. SelectCheckFileName resolves the path to
 * one header or data file, and DetectMachineType_ works out the recording type from the file's
 * extension and first lines, checking graph capacity as it goes. StoreDataProcess then checks free
 * disk space and a HaspInfo licence flag before asking ConversionFactory for a converter and
 * appending its results to _AS60Data, which Count and the indexer expose. Progress events from
 * each converter are passed on through StoreProcessing to this class's StoreEvent. Each call adds
 * to the list, and bWorker must be set before the call that needs it.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using Drameza.ELVERIX.AS60.DataProcess;


namespace Drameza.ELVERIX.AS60.DataProcess
{
    /// <summary>
    /// 機器バージョンやデータ数などをチェックして仕分ける。
    /// それぞれの機器バージョンに合ったConversionクラスに仕分ける。
    /// </summary>
    public class AS60DataProcess
    {
        /// <summary>コンストラクタ</summary>
        public AS60DataProcess(ApplicationType value)
        {
            // All four display item sets start from the same ten empty data kinds.
            DataKind[] numArray = new DataKind[10];
            // DetectMachineType_ reads this value to decide whether a CSV whose Unit line is not
            // "dB" must be rejected for Report use.
            this._ApplicationType = value;
            this._NL42LpDataItem = new DisplayData(numArray);
            this._NL42LeqDataItem = new DisplayData(numArray);
            this._NL43LpDataItem = new DisplayData(numArray);
            this._NL43LeqDataItem = new DisplayData(numArray);
            // Starts empty; StoreProcessing replaces it with the event args of each relayed
            // converter event.
            this._ConversionEventArgs = new ConversionEventArgs();
        }
        #region プロトコル
        /// <summary>
        /// 解析処理
        /// </summary>
        /// <history Date="2011/08/25">
        /// 新旧フォルダ両用対応
        /// </history>
        /// <history Date="2012/06/26">
        /// 乗換え通信処理メソッド内に移動
        /// </history>
        public bool StoreDataProcess(string storeName, int chCount, string driveName, ApplicationType appType)
        {
            string csvName;
            int index;
            long requiredBytes;
            long freeBytes;
            // Stays false unless the chosen branch stores a converter's DataConversion result.
            bool ret=false;
            // Filled by SelectCheckFileName only when the chosen folder holds recording
            // subfolders; otherwise it is empty. Only the SXA1RT conversion uses it.
            string rpPath;
            // ファイルの存在確認
            csvName = this.SelectCheckFileName(storeName, out rpPath);
            // An empty name means no header file was found and the extension was not recognised. A
            // path that does not exist has already thrown DataNon inside SelectCheckFileName.
            if (csvName == "")
            {
                throw new StoreDataException(StoreError.NonFile);
            }
            // 機器の違いを判別
            MachineType machineType = this.DetectMachineType_(csvName, chCount);
            //
            if (machineType != MachineType.Non)
            {
                // 仕分け先のドライブの容量を計算
                requiredBytes = (Int64)Math.Ceiling(FileOperation.GetDirectorySize(Path.GetDirectoryName(csvName)) * 1.500000);
                // ドライブのフリーエリア容量を計算
                freeBytes = FileOperation.GetFreeDiskSize(driveName);
                // ドライブに十分な空き容量があるか
                if (freeBytes < requiredBytes)
                {
                    // Detection runs first and may throw its own capacity errors. For any
                    // recognised type, the drive must hold ceiling(1.5 × size of the resolved
                    // file's folder). For example, 1,000,001 bytes needs 1,500,002 bytes free.
                    // This exception is thrown before a converter is created, so _AS60Data is left
                    // as it was.
                    throw new StoreDataException(StoreError.DiskFull);
                }
            }
            //データコンバートの仕分けていく
            switch (machineType)
            {
                // Every branch follows the same order: check the licence flag, create the
                // converter, subscribe StoreProcessing, hand over the worker, convert, then
                // append. Subscribing before DataConversion is what lets progress raised during
                // conversion reach StoreEvent.
                case MachineType.NL2X:
                    {
                        // Recording types in this group pass only when As60BasicMode is set.
                        if (HaspInfo.Instance().As60BasicMode == false)
                        {
                            throw new StoreDataException(StoreError.CheckOff);
                        }
                        // CreateSingle gives one AS60ConversionData, so exactly one entry is
                        // appended.
                        AS60ConversionData nl2x = ConversionFactory.CreateSingle(machineType);
                        nl2x.StoreEvent += new StoreHandler(this.StoreProcessing);
                        nl2x.bWorker = this._bWorker;
                        ret = nl2x.DataConversion(csvName);
                        _AS60Data.Add(nl2x);
                        break;
                    }
                case MachineType.NA28:
                    {
                        // This type is gated by the AS60RT flag, not by the basic-mode flag.
                        if (HaspInfo.Instance().AS60RT == false)
                        {
                            throw new StoreDataException(StoreError.CheckOff);
                        }
                        AS60ConversionData na28 = ConversionFactory.CreateSingle(machineType);
                        na28.StoreEvent += new StoreHandler(this.StoreProcessing);
                        na28.bWorker = this._bWorker;
                        ret = na28.DataConversion(csvName);
                        _AS60Data.Add(na28);
                        break;
                    }
                // DetectMachineType_ returns NL21PA1 for any ".rp1" file. NL22PA1 shares this
                // branch and is handled in the same way.
                case MachineType.NL21PA1:
                case MachineType.NL22PA1:
                    {
                        if (HaspInfo.Instance().As60BasicMode == false)
                        {
                            throw new StoreDataException(StoreError.CheckOff);
                        }
                        AS60ConversionData nl2xpa = ConversionFactory.CreateSingle(machineType);
                        nl2xpa.StoreEvent += new StoreHandler(this.StoreProcessing);
                        nl2xpa.bWorker = this._bWorker;
                        ret = nl2xpa.DataConversion(csvName);
                        _AS60Data.Add(nl2xpa);
                        break;
                    }
                case MachineType.VM53A:
                    {
                        // The VM53 types are gated by the AS60VM flag.
                        if (HaspInfo.Instance().AS60VM == false)
                        {
                            throw new StoreDataException(StoreError.CheckOff);
                        }
                        AS60ConversionData vm53a = ConversionFactory.CreateSingle(machineType);
                        vm53a.StoreEvent += new StoreHandler(this.StoreProcessing);
                        vm53a.bWorker = this._bWorker;
                        ret = vm53a.DataConversion(csvName);
                        _AS60Data.Add(vm53a);
                        break;
                    }
                case MachineType.VM53PA1:
                    {
                        if (HaspInfo.Instance().AS60VM == false)
                        {
                            throw new StoreDataException(StoreError.CheckOff);
                        }
                        AS60ConversionData vm53pa = ConversionFactory.CreateSingle(machineType);
                        vm53pa.StoreEvent += new StoreHandler(this.StoreProcessing);
                        vm53pa.bWorker = this._bWorker;
                        ret = vm53pa.DataConversion(csvName);
                        _AS60Data.Add(vm53pa);
                        break;
                    }
                case MachineType.DA40Viewer:
                    {
                        if (HaspInfo.Instance().As60BasicMode == false)
                        {
                            throw new StoreDataException(StoreError.CheckOff);
                        }
                        // CreateMultiple gives a ConversionList, which may hold several results.
                        // They are copied into _AS60Data in index order after conversion.
                        ConversionList da40 = ConversionFactory.CreateMultiple(machineType);
                        da40.StoreEvent += new StoreHandler(this.StoreProcessing);
                        da40.bWorker = this._bWorker;
                        ret = da40.DataConversion(csvName);
                        for (index = 0; index < da40.Count; index++)
                        {
                            _AS60Data.Add(da40[index]);
                        }
                        break;
                    }
                #region プロトコル対象ではない機種
                // These five types, and the NL43/NL53/NL63 and NL62/NL62A groups, all share the
                // basic-mode flag and the multiple-result path.
                case MachineType.NL42:
                case MachineType.NL52:
                case MachineType.NL42A:
                case MachineType.NL52A:
                case MachineType.TYPE1010:
                    if (HaspInfo.Instance().As60BasicMode == false)
                    {
                        throw new StoreDataException(StoreError.CheckOff);
                    }
                    ConversionList nl42 = ConversionFactory.CreateMultiple(machineType);
                    nl42.StoreEvent += new StoreHandler(this.StoreProcessing);
                    nl42.bWorker = this._bWorker;
                    ret = nl42.DataConversion(csvName);
                    for (index = 0; index < nl42.Count; index++)
                    {
                        _AS60Data.Add(nl42[index]);
                    }
                    break;
                case MachineType.NL43:
                case MachineType.NL53:
                case MachineType.NL63:
                    {
                        if (HaspInfo.Instance().As60BasicMode == false)
                        {
                            throw new StoreDataException(StoreError.CheckOff);
                        }
                        ConversionList nl43 = ConversionFactory.CreateMultiple(machineType);
                        nl43.StoreEvent += new StoreHandler(this.StoreProcessing);
                        nl43.bWorker = this._bWorker;
                        ret = nl43.DataConversion(csvName);
                        for (index = 0; index < nl43.Count; index++)
                        {
                            _AS60Data.Add(nl43[index]);
                        }
                        break;
                    }
                case MachineType.NL62:
                case MachineType.NL62A:
                    {
                        if (HaspInfo.Instance().As60BasicMode == false)
                        {
                            throw new StoreDataException(StoreError.CheckOff);
                        }
                        ConversionList nl62 = ConversionFactory.CreateMultiple(machineType);
                        nl62.StoreEvent += new StoreHandler(this.StoreProcessing);
                        nl62.bWorker = this._bWorker;
                        ret = nl62.DataConversion(csvName);
                        for (index = 0; index < nl62.Count; index++)
                        {
                            _AS60Data.Add(nl62[index]);
                        }
                        break;
                    }
                // The NX…RT and SXA1RT types are gated by the AS60RT flag.
                case MachineType.NX42RT:
                    {
                        if (HaspInfo.Instance().AS60RT == false)
                        {
                            throw new StoreDataException(StoreError.CheckOff);
                        }
                        ConversionList nx42 = ConversionFactory.CreateMultiple(machineType);
                        nx42.StoreEvent += new StoreHandler(this.StoreProcessing);
                        nx42.bWorker = this._bWorker;
                        ret = nx42.DataConversion(csvName);
                        for (index = 0; index < nx42.Count; index++)
                        {
                            _AS60Data.Add(nx42[index]);
                        }
                        break;
                    }
                case MachineType.NX62RT:
                    {
                        if (HaspInfo.Instance().AS60RT == false)
                        {
                            throw new StoreDataException(StoreError.CheckOff);
                        }
                        ConversionList nx62 = ConversionFactory.CreateMultiple(machineType);
                        nx62.StoreEvent += new StoreHandler(this.StoreProcessing);
                        nx62.bWorker = this._bWorker;
                        ret = nx62.DataConversion(csvName);
                        for (index = 0; index < nx62.Count; index++)
                        {
                            _AS60Data.Add(nx62[index]);
                        }
                        break;
                    }
                case MachineType.NX43RT:
                    {
                        if (HaspInfo.Instance().AS60RT == false)
                        {
                            throw new StoreDataException(StoreError.CheckOff);
                        }
                        ConversionList nx43 = ConversionFactory.CreateMultiple(machineType);
                        nx43.StoreEvent += new StoreHandler(this.StoreProcessing);
                        nx43.bWorker = this._bWorker;
                        ret = nx43.DataConversion(csvName);
                        for (index = 0; index < nx43.Count; index++)
                        {
                            _AS60Data.Add(nx43[index]);
                        }
                        break;
                    }
                case MachineType.NX63RT:
                    {
                        if (HaspInfo.Instance().AS60RT == false)
                        {
                            throw new StoreDataException(StoreError.CheckOff);
                        }
                        ConversionList nx63 = ConversionFactory.CreateMultiple(machineType);
                        nx63.StoreEvent += new StoreHandler(this.StoreProcessing);
                        nx63.bWorker = this._bWorker;
                        ret = nx63.DataConversion(csvName);
                        for (index = 0; index < nx63.Count; index++)
                        {
                            _AS60Data.Add(nx63[index]);
                        }
                        break;
                    }
                case MachineType.SXA1RT:
                    {
                        if (HaspInfo.Instance().AS60RT == false)
                        {
                            throw new StoreDataException(StoreError.CheckOff);
                        }
                        ConversionList sxa1 = ConversionFactory.CreateMultiple(machineType);
                        sxa1.StoreEvent += new StoreHandler(this.StoreProcessing);
                        sxa1.bWorker = this._bWorker;
                        // Uses the overload that also takes rpPath, the parent folder that
                        // SelectCheckFileName reported.
                        sxa1.DataConversion(csvName, rpPath);
                        for (index = 0; index < sxa1.Count; index++)
                        {
                            _AS60Data.Add(sxa1[index]);
                        }
                        break;
                    }
                case MachineType.VM55:
                    {
                        if (HaspInfo.Instance().AS60VM == false)
                        {
                            throw new StoreDataException(StoreError.CheckOff);
                        }
                        ConversionList vm55 = ConversionFactory.CreateMultiple(machineType);
                        vm55.StoreEvent += new StoreHandler(this.StoreProcessing);
                        vm55.bWorker = this._bWorker;
                        // The VM and VX types pass appType from the caller here, rather than the
                        // value given to the constructor.
                        ret = vm55.DataConversion(csvName, appType);

                        for (index = 0; index < vm55.Count; index++)
                        {
                            _AS60Data.Add(vm55[index]);
                        }
                        break;
                    }
                case MachineType.VM57:
                    if (HaspInfo.Instance().AS60VM == false)
                    {
                        throw new StoreDataException(StoreError.CheckOff);
                    }
                    ConversionList vm57 = ConversionFactory.CreateMultiple(machineType);
                    vm57.StoreEvent += new StoreHandler(this.StoreProcessing);
                    vm57.bWorker = this._bWorker;
                    ret = vm57.DataConversion(csvName, appType);

                    for (index = 0; index < vm57.Count; index++)
                    {
                        _AS60Data.Add(vm57[index]);
                    }
                    break;
                case MachineType.VX55RT:
                    // Passes when either the VX55RT licence flag or DemoMode is set. VX57RT below
                    // checks the same VX55RT flag.
                    if ((HaspInfo.Instance().VX55RT == false)
                        && (HaspInfo.Instance().DemoMode == false))
                    {
                        throw new StoreDataException(StoreError.CheckOff);
                    }
                    ConversionList vx55 = ConversionFactory.CreateMultiple(machineType);
                    vx55.StoreEvent += new StoreHandler(this.StoreProcessing);
                    vx55.bWorker = this._bWorker;
                    ret = vx55.DataConversion(csvName, appType);
                    for (index = 0; index < vx55.Count; index++)
                    {
                        _AS60Data.Add(vx55[index]);
                    }
                    break;
                case MachineType.VX57RT:
                    if ((HaspInfo.Instance().VX55RT == false)
                        && (HaspInfo.Instance().DemoMode == false))
                    {
                        throw new StoreDataException(StoreError.CheckOff);
                    }
                    ConversionList vx57 = ConversionFactory.CreateMultiple(machineType);
                    vx57.StoreEvent += new StoreHandler(this.StoreProcessing);
                    vx57.bWorker = this._bWorker;
                    ret = vx57.DataConversion(csvName, appType);

                    for (index = 0; index < vx57.Count; index++)
                    {
                        _AS60Data.Add(vx57[index]);
                    }
                    break;
                #endregion
                // An undetected file and any type without a branch both throw CheckOff, the same
                // error as a missing licence flag.
                case MachineType.Non:
                default:
                    throw new StoreDataException(StoreError.CheckOff);
            }

            // Exceptions thrown inside a converter are not caught here and reach the caller.
            return ret;
        }
        #endregion
        #region ファイルの存在確認
        /// <summary>
        /// ファイルの存在確認
        /// </summary>
        /// <history Date="2011/08/25">
        /// 日付順にソートする
        /// </history>
        /// <returns></returns>
        public string SelectCheckFileName(string storeName,out string storeFolder)
        {
            FileAttributes checkAttribute;
            string checkName;
            string folder;
            string fileName = "";

            // storeFolder is only given a value in the subfolder search below; every other path
            // returns it empty.
            storeFolder = "";

            // 紐づけるcsvデータと現在値のタイムデータファイルを探す
            try
            {
                // ファイルの存在するか確認するために属性取得
                checkAttribute = File.GetAttributes(storeName);
            }
            catch
            {
                // Any failure to read the attributes, such as a missing path or denied access, is
                // reported as DataNon.
                throw new StoreDataException(StoreError.DataNon);
            }
            // ファイルの属性(ファイル or フォルダ)で処理の仕方を変える
            if ((checkAttribute & FileAttributes.Directory) != 0)
            {
                /*解析ファイル or 解析ファイルフォルダを選択している場合*/
                String dirName;
                // A trailing backslash is added so that the split leaves an empty last element and
                // the folder name second to last. For example, C:\data\A0001 becomes
                // C:\data\A0001\ and the candidate is C:\data\A0001\A0001.RNH.
                dirName = storeName;
                if (!(storeName.EndsWith(@"\")))
                {
                    dirName += @"\";
                }

                string[] split = dirName.Split(new Char[] { '\\', '/' });
                checkName = split[split.Length - 2];

                // 選択したフォルダが解析ファイルフォルダもしくは
                // DA-40のCSV解析データファイルである場合
                checkName += ".RNH";
                // A folder's own .RNH header is tried before its .RVH header. The first one that
                // exists is returned at once.
                if (File.Exists(dirName + checkName))
                {
                    fileName = dirName + @checkName;
                    return fileName;
                }
                // 選択したフォルダが解析ファイルフォルダであるCSVファイル保存していた場合
                folder = split[split.Length - 2];
                checkName = folder + ".RVH";
                if (File.Exists(dirName + checkName))
                {
                    fileName = dirName + @checkName;
                    return fileName;
                }


                #region 選択したフォルダが解析ファイルフォルダを含んでいる場合
                // Fallback for a folder that holds recording folders. Subfolders are sorted by
                // name and only the first is examined, because the loop breaks after one pass. If
                // there are no subfolders, fileName stays empty.
                var directoryPaths = System.IO.Directory.GetDirectories(storeName);
                Array.Sort(directoryPaths);

                foreach (var directoryPath in directoryPaths)
                {
                    RnhData rnhData = new RnhData();
                    var fileName1 = Directory.GetFiles(directoryPath, "*.rnh");
                    if (fileName1.Length <= 0)
                    {
                        // When the first sorted subfolder has no .rnh file, this throws NonFile,
                        // even if a later subfolder would have one.
                        throw new StoreDataException(StoreError.NonFile);
                    }
                    else
                    {
                        storeFolder = storeName;

                        // Takes the first entry that Directory.GetFiles returns, and records the
                        // selected parent folder for the SXA1RT conversion.
                        fileName = fileName1[0];
                    }
                    break;
                }
                #endregion
            }
            else
            {
                // 選択したフォルダが解析データcsv or rp1かのチェック
                string extension;
                // The extension includes the dot and is compared case-sensitively. For example,
                // ".CSV" does not match here and falls through to the header lookup.
                extension = System.IO.Path.GetExtension(storeName);

                // 解析データ保存したファイルの場合
                if (extension == ".csv")
                {
                    fileName = storeName;
                }
                    // NL-21/22の解析データ保存したファイルの場合
                else if (extension == ".rp1")
                {
                    fileName = storeName;
                }
                    // VM-53の解析データ保存したファイルの場合
                else if (extension == ".rv1")
                {
                    fileName = storeName;
                }
                else
                {
                    // DA-40のCSV出力ファイルを選んでいる場合
                    // もしくは解析ファイル直下のファイルを選んでいる場合
                    string path;
                    // For any other file, the header is looked for next to it, named after the
                    // folder that contains it. For example, C:\data\A0001\x.dat gives
                    // C:\data\A0001\A0001.RNH.
                    path = Path.GetDirectoryName(storeName);

                    string[] split = path.Split(new Char[] { '\\', '/' });
                    checkName = split[split.Length - 1];
                    checkName += ".RNH";

                    if (!(path.EndsWith(@"\")))
                    {
                        path += @"\";
                    }

                    if (File.Exists(path + checkName))
                    {
                        fileName = path + checkName;
                    }
                    else
                    {
                        // You seems to be using Response Stock RV-1
                        path = Path.GetDirectoryName(storeName);
                        string[] split2 = path.Split(new Char[] { '\\', '/' });
                        checkName = split[split.Length - 1];
                        // The .RVH fallback uses the same folder-derived base name as the .RNH
                        // check above.
                        checkName += ".RVH";

                        if (!(path.EndsWith(@"\")))
                        {
                            path += @"\";
                        }

                        if (File.Exists(path + checkName))
                        {
                            fileName = path + checkName;
                        }
                    }
                }
            }
            // Returns an empty string when nothing matched, which StoreDataProcess turns into
            // NonFile.
            return fileName;
        }
        #endregion

        #region コンバートデータ数
        /// <summary>コンバートデータ数</summary>
        public int Count
        {
            // Counts every item appended by all StoreDataProcess calls on this instance so far.
            get { return _AS60Data.Count; }
        }
        #endregion

        #region 取得
        /// <summary>取得</summary>
        public AS60ConversionData this[int index]
        {
            // Indexing outside 0..Count-1 throws ArgumentOutOfRangeException from the list. The
            // setter replaces an entry in place.
            get { return _AS60Data[index]; }
            set { _AS60Data[index] = value; }
        }
        #endregion

        #region BackgroundWorker
        /// <summary>BackgroundWorker</summary>
        public System.ComponentModel.BackgroundWorker bWorker
        {
            get { return this._bWorker; }
            // StoreDataProcess hands this worker to each converter as it is created, so it must be
            // set before that call.
            set { this._bWorker = value; }
        }
        #endregion

        #region 対象機種仕分け
        /// <summary>対象機種仕分け</summary>
        /// <history Date="2009/03/10">
        /// for TYPE1010
        /// </history>
        /// <history Date="2010/03/18">
        /// VM-55対応
        /// </history>
        /// <history Date="2010/10/25">
        /// VX55RT対応
        /// </history>
        /// <history Date="2011/01/10">
        /// VM-57対応
        /// </history>
        /// <history Date="2011/02/07">
        /// VX57対応
        /// </history>
        /// <history Date="2011/02/26">
        /// Auto00000000対応
        /// </history>
        private MachineType DetectMachineType_(string storeName, int nowChCount)
        {
            // Classification order: ".csv" files are checked against the DA40Viewer header;
            // ".rp1", ".rv1" and ".RVH" are decided by extension alone. Any other file is tried
            // against the NL2X header, then an NA28 model line, then an SXA1RT settings block,
            // then, if the name starts with "Auto", a settings scan.
            int dataCount;
            // Each of the first five lines must start with the matching prefix, in order.
            string[] checkNL2X = new string[5] { "File name", "File number", "Data number", "Frequency-weight", "Time-weight" };
            // One entry per header line. Empty entries mean the line is read but not checked.
            string[] checkDA40 = new string[17] { "", "Original File Name:", "Product Name:", "Index:", "", "End Time:", "Recording Time:", "Sampling Frequency [Hz]:", "", "Graph:", "Ch:", "Input:", "Input Range:", "HPF:", "LPF:", "Overload:", "Unit:" };
            short cnt;
            int chCount;
            MachineType machineType;
            string extension;

            extension = System.IO.Path.GetExtension(storeName);

            cnt = 0;
            chCount = 0;
            // This default only survives for a ".csv" that passes every header line; every other
            // branch overwrites it.
            machineType = MachineType.DA40Viewer;
            if (extension == ".csv")
            {
                StreamReader readerDA40;

                //DA-40VIEWERのファイルかどうかを確認
                readerDA40 = new StreamReader(storeName);
                try
                {
                    foreach (var check in checkDA40)
                    {
                        // Quotes are removed first, so quoted and unquoted header fields compare
                        // the same way.
                        var readStr = readerDA40.ReadLine().Replace("\"", "");
                        if (check != "")
                        {
                            if (check == "Graph:")
                            {
                                var splitParam = readStr.Split(new Char[] { ',' });
                                // The channel count is the number of comma fields minus the label
                                // field. For example, "Graph:,1,2,3" gives 3.
                                chCount = splitParam.Count() - 1;
                            }
                            else if (check == "Unit:"
                                    && _ApplicationType == ApplicationType.Report)
                            {
                                // Only in Report mode: the second field of the Unit line must be
                                // exactly "dB", or the file is rejected with ReportOff.
                                var splitParam = readStr.Split(new Char[] { ',' });
                                if (splitParam[1] != "dB")
                                {
                                    throw new StoreDataException(StoreError.ReportOff);
                                }
                            }
                            else if (!readStr.StartsWith(check))
                            {
                                // The Graph and Unit lines skip the prefix test. Any other
                                // non-empty entry that fails it stops the loop, so cnt ends below
                                // 17.
                                break;
                            }
                        }
                        cnt++;
                    }

                    // cnt reaches the array length (17) only when every header line was accepted.
                    if (checkDA40.Length != cnt)
                    {
                        machineType = MachineType.Non;
                    }
                    else if (chCount + nowChCount > CommonConst.GraphMaxCount)
                    {
                        // The graphs already shown (nowChCount) plus this file's channels must not
                        // exceed CommonConst.GraphMaxCount.
                        throw new StoreDataException(StoreError.DA40OverArea);
                    }
                }
                finally
                {
                    readerDA40.Dispose();
                }
            }
            else if (extension == ".rp1")            { machineType = MachineType.NL21PA1; }
            else if (extension == ".rv1")            { machineType = MachineType.VM53PA1; }
            else if (extension == ".RVH")            { machineType = MachineType.VM53A;   }
            else
            {
                StreamReader readerNL2X;
                //NL-2XVIEWERのファイルかどうかを確認
                readerNL2X = new StreamReader(storeName);
                // Set tentatively, and dropped to Non below if any of the five prefixes fails.
                machineType = MachineType.NL2X;
                foreach (var check in checkNL2X)
                {
                    var readStr = readerNL2X.ReadLine();

                    if (!readStr.StartsWith(check))
                    {
                        break;
                    }
                    cnt++;
                }

                if (checkNL2X.Length != cnt)
                {
                    machineType = MachineType.Non;
                }
                readerNL2X.Dispose();

                StreamReader NL2Xreader2;
                NL2Xreader2 = new StreamReader(storeName);
                // NA-28だった
                try
                {
                    // Scans at most the first six lines for a line whose first two comma fields
                    // are "Model" and "NA-28". This runs even after an NL2X match, and a hit
                    // replaces it.
                    for (cnt = 0; cnt < 6; cnt++)
                    {
                        string readStr = NL2Xreader2.ReadLine();
                        if (readStr == null)
                        {
                            break;
                        }
                        string[] splitNA28 = readStr.Split(new Char[] { ',' });
                        if ((splitNA28[0] == "Model") && (splitNA28[1] == "NA-28"))
                        {
                            machineType = MachineType.NA28;
                            break;
                        }
                    } 
                }
                finally
                {
                    NL2Xreader2.Dispose(); 
                }

                // SX-A1RTだった
                if (machineType == MachineType.Non)
                {
                    StreamReader reader;

                    reader = new StreamReader(storeName);
                    string readStr = reader.ReadLine();
                    // The SXA1RT check only runs when nothing has matched so far. Its first line
                    // must be "[Common Settings]" and its second a Product Type=… key naming that
                    // model.
                    if (readStr == "[Common Settings]")
                    {
                        readStr = reader.ReadLine();
                        string[] machineInfo = readStr.Split(new Char[] { '=' });
                        if ((machineInfo.Count() == 2)
                            && (machineInfo[0] == "Product Type")
                            && (machineInfo[1] == "SX-A1RT"))
                        {
                            machineType = MachineType.SXA1RT;
                        }

                        readStr = reader.ReadLine();//Time情報読みとばし
                        readStr = reader.ReadLine();
                        readStr = reader.ReadLine();
                        readStr = reader.ReadLine();

                        string[] splitChCountSXA1 = readStr.Split(new Char[] { '=' });
                        if (splitChCountSXA1[0] == "Total Enabled Channels")
                        {
                            // Each enabled channel counts as two graphs. For example, "Total
                            // Enabled Channels=3" gives 6. This capacity check runs even when the
                            // Product Type line did not match.
                            chCount = int.Parse(splitChCountSXA1[1]) * 2;
                            if (chCount + nowChCount > CommonConst.GraphMaxCount)
                            {
                                throw new StoreDataException(StoreError.DA40OverArea);
                            }
                        }
                    }

                    reader.Dispose();
                }


                // Auto00000000を使えるように
                if (machineType == MachineType.Non)
                {
                    string fileName;
                    StreamReader readerCountDA40;
                    fileName = System.IO.Path.GetFileName(storeName);
                    // Only files whose name starts with "Auto" (ignoring case, current culture)
                    // are parsed as settings files. Any other name leaves the type as Non.
                    if (fileName.StartsWith("Auto", StringComparison.CurrentCultureIgnoreCase))
                    {
                        machineType = MachineType.NL42;

                        readerCountDA40 = new StreamReader(storeName);
                        try
                        {
                            dataCount = 0;
                            // NL42 is the result when no known section header appears in the file.
                            machineType = MachineType.NL42;
                            string readStr;

                            // Reads every line to the end. Because the header checks never stop
                            // the loop, the last matching section header in the file decides the
                            // type.
                            while (true)
                            {
                                readStr = readerCountDA40.ReadLine();
                                if (readStr == null)
                                {
                                    break;
                                }
                                string[] split = readStr.Split(new Char[] { ',' });

                                // Each Lp, Leq or Lv interval key whose value is not "Off" adds
                                // one graph. For example, Lp On and Leq Off gives dataCount 1.
                                if (split[0] == Lp_Store_Interval)
                                {
                                    // グラフ数にカウント
                                    if (split[1] != "Off")
                                    {
                                        dataCount++;
                                    }
                                }
                                else if (split[0] == Leq_Measure_Interval)
                                {
                                    // グラフ数にカウント
                                    // LoLaLzを読めるように機種は絞らない
                                    if (split[1] != "Off")
                                    {
                                        dataCount++;
                                    }
                                }
                                else if (split[0] == Lv_Store_Interval)
                                {
                                    if (split[1] != "Off")
                                    {
                                        // グラフ数にカウント
                                        dataCount++;
                                    }
                                }
                                else if ((split[0].StartsWith("[Model]")) && (split[1].StartsWith("NA-28")))
                                {
                                    // Returns at once, so the data-count and capacity checks below
                                    // are not applied to this type.
                                    return MachineType.NA28;
                                }


                                if (readStr.StartsWith("[TYPE1010]"))
                                {
                                    machineType = MachineType.TYPE1010;
                                }
                                // VM-55追加
                                if (readStr.StartsWith("[VM-55]"))
                                {
                                    machineType = MachineType.VM55;
                                }
                                if (readStr.StartsWith("[VX-55RT]"))
                                {
                                    machineType = MachineType.VX55RT;
                                }
                                // VM-57追加  VX57追加
                                if (readStr.StartsWith("[VM-57]"))
                                {
                                    machineType = MachineType.VM57;
                                }
                                if (readStr.StartsWith("[VX-57RT]"))
                                {
                                    machineType = MachineType.VX57RT;
                                }

                                // NX-42RT追加
                                if (readStr.StartsWith("[NX-42RT]"))
                                {
                                    machineType = MachineType.NX42RT;
                                }
                                if (readStr.StartsWith("[NL-62]"))
                                {
                                    machineType = MachineType.NL62;
                                }
                                if (readStr.StartsWith("[NX-62RT]"))
                                {
                                    machineType = MachineType.NX62RT;
                                }

                                // 対象機種ごとの個別チェックを追加
                                if (readStr.StartsWith("[NL-42A]"))
                                {
                                    machineType = MachineType.NL42A;
                                }
                                if (readStr.StartsWith("[NL-52A]"))
                                {
                                    machineType = MachineType.NL52A;
                                }
                                if (readStr.StartsWith("[NL-62A]"))
                                {
                                    machineType = MachineType.NL62A;
                                }
                                if (readStr.StartsWith("[NL-43]"))
                                {
                                    machineType = MachineType.NL43;
                                }
                                if (readStr.StartsWith("[NL-53]"))
                                {
                                    machineType = MachineType.NL53;
                                }
                                if (readStr.StartsWith("[NL-63]"))
                                {
                                    machineType = MachineType.NL63;
                                }
                                if (readStr.StartsWith("[NX-43RT]"))
                                {
                                    machineType = MachineType.NX43RT;
                                }
                                if (readStr.StartsWith("[NX-63RT]"))
                                {
                                    machineType = MachineType.NX63RT;
                                }
                            }

                            // A settings file with every interval Off has nothing to plot and is
                            // treated as undetected.
                            if (dataCount == 0)
                            {
                                machineType = MachineType.Non;
                            }
                            else if (dataCount + nowChCount > CommonConst.GraphMaxCount)
                            {
                                // Settings files that overflow report NL42OverArea, while the
                                // DA40Viewer and SXA1RT paths report DA40OverArea.
                                throw new StoreDataException(StoreError.NL42OverArea);
                            }
                        }
                        finally
                        {
                            readerCountDA40.Dispose();
                        }
                    }
                    else
                    {
                        machineType = MachineType.Non;
                    }
                }
            }

            return machineType;
        }
        #endregion

        #region プロパティ

        #region ConversionData
        /// <summary>ConversionData</summary>
        protected List<AS60ConversionData> _AS60Data = new List<AS60ConversionData>();
        #endregion

        #region _NL42LpDataItem
        /// <summary>_NL42LpDataItem</summary>
        protected DisplayData _NL42LpDataItem;
        #endregion

        #region _NL42LeqDataItem
        /// <summary>_NL42LeqDataItem</summary>
        protected DisplayData _NL42LeqDataItem;
        #endregion

        #region _NL43LpDataItem
        /// <summary>_NL43LpDataItem</summary>
        protected DisplayData _NL43LpDataItem;
        #endregion

        #region _NL43LeqDataItem
        /// <summary>_NL43LeqDataItem</summary>
        protected DisplayData _NL43LeqDataItem;
        #endregion

        #region コンバートデータ
        /// <summary>コンバートデータ</summary>
        ApplicationType _ApplicationType;
        #endregion

        #region BackgroundWorker
        /// <summary>BackgroundWorker</summary>
        private System.ComponentModel.BackgroundWorker _bWorker;
        #endregion

        #region ConversionEventArgs
        /// <summary>ConversionEventArgs</summary>
        protected ConversionEventArgs _ConversionEventArgs;

        #endregion
        #endregion

        #region イベント

        #region StoreEvent
        /// <summary>StoreEvent</summary>
        public event StoreEventHandler StoreEvent;
        /// <summary>
        /// Its signature matches StoreProcessing, so each converter event can be forwarded with its
        /// arguments unchanged.
        /// </summary>
        public delegate void StoreEventHandler(object sender, ConversionEventArgs e);

        #endregion

        #endregion

        #region メソッド

        #region StoreProcessing
        /// <summary>StoreProcessing</summary>
        public void StoreProcessing(object sender, ConversionEventArgs e)
        {
            // プロトコル
            if (this.StoreEvent != null)
            {
                this._ConversionEventArgs = new ConversionEventArgs();
                // The stored args become the very object the converter raised, not a copy, so
                // handlers read its current progress fields.
                this._ConversionEventArgs = e;
                // The sender is replaced by this AS60DataProcess, so subscribers see this class
                // rather than the individual converter. With no subscriber, nothing is stored or
                // raised.
                this.StoreEvent(this, this._ConversionEventArgs);
            }
        }
        #endregion

        #endregion
        /// <summary>
        /// Matched exactly and case-sensitively against the first comma field of each line in an
        /// "Auto" settings file.
        /// </summary>
        const string Lp_Store_Interval  = "Lp Store Interval";
        const string Lv_Store_Interval  = "Lv Store Interval";
        const string Leq_Measure_Interval = "Leq Calculation Interval";
    }
}
