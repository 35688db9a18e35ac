/*
 * Keeps a list of converted measurement items as one project on disk, first in a hash-named
 * temporary folder and later in a saved project folder. Add converts a store through
 * AS60DataProcess, moves each result into TEMP, copies or converts its sound files and appends a
 * project item. SaveProjectFile copies TEMP, DATA and STORE content to a target and writes an .rnp
 * index, which LoadProjectFile reads back before reloading each item. _TemporaryFolder,
 * _TempFolderNameFull and _ProjectFolderName together decide which folder every path resolves to.
 * A read-only .rnp marks an open project, and progress and cancellation travel through
 * ProcessInformation and StoreProcessing to StoreEvent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading;
using System.Xml;
using System.Xml.XPath;
using System.Runtime.InteropServices;
using System.Security.Cryptography;

namespace Drameza.ELVERIX.AS60.DataProcess
{
    // About AS-60 conversion project
    public class AS60ConversionProject
    {
        /// <summary>
        /// Serves two roles: it is the name of the root element written by SaveToXML and the first
        /// step of every XPath query in LoadFromXML, and it is the HMAC key in GetHashString.
        /// Changing it makes existing .rnp files unreadable, because the loaders would no longer
        /// find their Application, Review, Store, Graph and Report nodes.
        /// </summary>
        private const string NTOP = "AS-60";
        protected DisplayData _NL42DataItem1;  // Display information 1ofNL42 last data

        /// <summary>
        /// Ordered project items. A position in this list is a graph slot: CopyIndex values, Move,
        /// Delete and the Store&lt;n&gt;/Graph&lt;n&gt;/Report&lt;n&gt; XML elements all refer to
        /// these positions. Add and Copy refuse to grow it past CommonConst.GraphMaxCount.
        /// </summary>
        private AS60ConversionProjectList _Items = new AS60ConversionProjectList();
        /// <summary>
        /// Saved in the Review section of the .rnp. ReviewLoadFromXML replaces any loaded value
        /// outside 0 to 7 with 0.
        /// </summary>
        private int _SelectGraphIndex;
        private MachineDisplayType _ReviewMachineType;
        private GraphCountMode _GraphMode;
        /// <summary>
        /// Full path of the session's temporary project folder, or null until Add creates one or
        /// LoadProjectFile opens a project saved as temporary. Add and SaveProjectFile() append
        /// "STORE", "DATA", "TEMP" or the .rnp name to it directly, so it must end with a
        /// backslash; GetTempFolderName and LoadProjectFile both supply one.
        /// </summary>
        private string _TempFolderNameFull;
        /// <summary>
        /// True while the project exists only in the temporary folder. CurrentFolderName,
        /// MakeStoreFileName, MakeWaveFileName and CurrentWaveFolderName read _TempFolderNameFull
        /// when it is true and _ProjectFolderName when it is false, so it has to agree with
        /// whichever of those two fields is set.
        /// </summary>
        private bool _TemporaryFolder;
        /// <summary>
        /// Folder of the saved project, kept without a guaranteed trailing separator; null or empty
        /// while the project has never been saved. SaveProjectFile reads it as the source of the
        /// previous save and only then replaces it with the target folder.
        /// </summary>
        private string _ProjectFolderName;
        /// <summary>
        /// Backing field only; TempProjectName recomputes it from the first item on every read.
        /// </summary>
        private string _TempProjectName = "";
        /// <summary>
        /// Default until the constructor stores the caller's value. It selects report-specific
        /// behaviour such as Visble and the ReportOff check in LoadProjectFile, and it is passed on
        /// to AS60DataProcess and to every AddItem call.
        /// </summary>
        private ApplicationType _ApplicationType = ApplicationType.Measurement;
        /// <summary>
        /// The .rnp that SetFileAttributes last made read-only, or "" after it cleared one; null
        /// before SetFileAttributes has run at all. ScreenTransition, SaveProjectFile and
        /// LoadProjectFile pass it back to SetFileAttributes to unlock that file.
        /// </summary>
        private string ProtectProjectName;
        /// <summary>
        /// Format marker of the last loaded .rnp. GraphLoadFromXML and ReportLoadFromXML branch on
        /// its integer value: 0 selects the fixed ten-entry layout, values above 0 read the octave
        /// elements and values above 6 read the vibration channel elements. ApplicationLoadFromXML
        /// sets it to LoadUpdate.ver100 when the file's Version is "1.0.0".
        /// </summary>
        private LoadUpdate _UpdateInfo = LoadUpdate.Lastupdate;
        /// <summary>
        /// Set by ScreenTransition so that Cleanup leaves the temporary folder on disk; a normally
        /// completed Add and every LoadProjectFile clear it again.
        /// </summary>
        private bool ShellExe = false;

        /// <summary>
        /// Receives every progress notification, both from this class and, through StoreProcessing,
        /// from the data objects it subscribes to. A subscriber that sets StoreType to
        /// ProcessType.Cancel makes the next ProcessInformation call throw a Cancel
        /// StoreDataException.
        /// </summary>
        public event StoreHandler StoreEvent;
        /// <summary>
        /// Reused rather than recreated for each notification, so its ProgressUpperIndex keeps the
        /// item-level position that StoreProcessing copies onto every forwarded event. Init
        /// replaces it with a fresh object.
        /// </summary>
        protected ConversionEventArgs _ConversionEventArgs;  // A storage event object
        /// <summary>
        /// Set only for the duration of an export in SelectionDataFromFile, so that StopFileOutput
        /// can reach the running exporter and cancel it; otherwise it is null.
        /// </summary>
        AS60DataOutputFile SelectTextOut;

        /// <summary>
        /// Native converter called by NL20LoadFromWavFile with the source recording, the
        /// destination .wav path and true as its third argument. Any exception it raises is
        /// reported as StoreError.SoundConv.
        /// </summary>
        [DllImport("DRAMEZASoundNL22.dll", EntryPoint = "SoundNL22Transform")]
        private static extern int SoundNL22Transform(string readFile, string writeFile, bool overWWrite);

        #region Constructor
        /// <summary>
        /// Init resets the list and folder state first; the application type is then stored and
        /// decides, for example, whether LoadProjectFile rejects a project with no report-visible
        /// item.
        /// </summary>
        public AS60ConversionProject(ApplicationType value)
        {
            Init();
            
            // Application
            _ApplicationType = value;
        }
        #endregion

        #region Destructor
        /// <summary>
        /// Releases nothing. Removal of the temporary and TEMP folders is done only by Cleanup,
        /// which callers have to invoke themselves.
        /// </summary>
        public void Dispose()
        {
        }
        /// <summary>
        /// Prepares for another component to take over the open project: the protected .rnp is
        /// unlocked so it is no longer seen as busy, and ShellExe keeps the next Cleanup from
        /// deleting the temporary folder.
        /// </summary>
        public void ScreenTransition()
        {
            // When nothing has been protected yet ProtectProjectName is null; File.Exists returns
            // false for null, so SetFileAttributes then only records "".
            SetFileAttributes(ProtectProjectName, false);
            ShellExe = true;
        }

        /// <summary>
        ///   Cleanup
        /// </summary>
        /// <remarks>
        ///   Cleanup
        /// </remarks>
        /// <returns>None</returns>
        public void Cleanup()
        {
            // After this the instance cannot be used again: Count, the indexer and every method
            // dereference the now null list. Dropping the items first lets the forced collection
            // below finalize objects that may still hold files under the folders about to be
            // deleted.
            _Items = null;

            // 作業ファイルの削除
            string TEMPFolderstr, rnpFileName;
            string[] strBuf;
            // The temporary folder is removed only when one exists and ScreenTransition has not
            // handed it over.
            if (_TempFolderNameFull != null && !ShellExe)
            {
                // The .rnp in a temporary folder is named after the folder's last path element. A
                // trailing separator leaves an empty last element, so the one before it is used:
                // "C:\Work\abc\" splits into [..., "abc", ""] and yields abc.rnp.
                strBuf = _TempFolderNameFull.Split('\\', '/');
                string name = strBuf[strBuf.Length - 1];
                if (name == "")
                {
                    name = strBuf[strBuf.Length - 2];
                }
                rnpFileName = Path.Combine(_TempFolderNameFull, name + ".rnp");
                // The read-only flag that marks an open project must be cleared first; a recursive
                // Directory.Delete fails on a read-only file.
                if (GetFileAttributes(rnpFileName))
                {
                    SetFileAttributes(rnpFileName, false);
                }

                GC.Collect();
                GC.WaitForPendingFinalizers();
                // Waits briefly after finalization before deleting. Any failure to remove the
                // temporary folder is swallowed, so Cleanup still goes on to the saved project
                // folder.
                Thread.Sleep(200);
                try
                {
                    if (Directory.Exists(_TempFolderNameFull))
                    {
                        Directory.Delete(_TempFolderNameFull, true);
                    }
                }
                catch
                {
                }
            }

            string tempPath;
            // For a saved project, its TEMP working copy is removed (unlike the temporary case, an
            // exception here propagates) and its .rnp is unlocked, so LoadProjectFile will no
            // longer report the project as Busy.
            if (_ProjectFolderName != null)
            {
                tempPath = Path.Combine(_ProjectFolderName, "TEMP");
                if (Directory.Exists(tempPath))
                {
                    Directory.Delete(tempPath, true);
                }
                // The .rnp name is again the last non-empty path element: "D:\Work\Site1" and
                // "D:\Work\Site1\" both give D:\Work\Site1\Site1.rnp.
                strBuf = _ProjectFolderName.Split('\\', '/');
                // Splitting "" yields a single empty element, so without this guard the
                // trailing-separator branch would read index -1.
                if (_ProjectFolderName != "")
                {
                    if (strBuf[strBuf.Length - 1] == "")
                    {
                        rnpFileName = Path.Combine(_ProjectFolderName, strBuf[strBuf.Length - 2] + ".rnp");
                    }
                    else
                    {
                        rnpFileName = Path.Combine(_ProjectFolderName, strBuf[strBuf.Length - 1] + ".rnp");
                    }
                    SetFileAttributes(rnpFileName, false);
                }

            }
        }
        #endregion

        #region Initial processing
        /// <summary>
        ///   Initial processing
        /// </summary>
        /// <remarks>
        ///   Initial processing
        /// </remarks>
        /// <returns>None</returns>
        private void Init()
        {
            // Returns to the empty temporary state. _ProjectFolderName, _ApplicationType,
            // _GraphMode, _UpdateInfo and ProtectProjectName are left as they were, so callers
            // that need other values set them after calling Init, as LoadProjectFile does.
            _TemporaryFolder = true;
            _SelectGraphIndex = 0;
            _ReviewMachineType = MachineDisplayType.ALL;
            _Items.Clear();
            // A fresh event-args object per Init, so progress indexes from an earlier project do
            // not carry over into the next one.
            _ConversionEventArgs = new ConversionEventArgs();
            // Leaving this null makes the next Add create a new hash-named temporary folder.
            _TempFolderNameFull = null;
        }
        #endregion

        #region Number of project file items
        /// <summary>
        ///   Number of project file items
        /// </summary>
        /// <remarks>
        ///   Numver of project file items
        /// </remarks>
        /// <returns>None</returns>
        public int Count
        {
            get
            {
                return _Items.Count;
            }
        }
        /// <summary>
        ///   ReportItemcount
        /// </summary>
        /// <remarks>
        ///  ReportItemcount
        /// </remarks>
        /// <returns>None</returns>
        public int ReportCount
        {
            // Counts the items flagged ReportVisble; LoadProjectFile uses the same flag to reject,
            // in Report mode, a project with none.
            get
            {
                int i;
                int cnt = 0;

                for (i = 0; i < _Items.Count; i++)
                {
                    if (_Items[i].ReportVisble)
                    {
                        cnt++;                        
                    }
                }
                return cnt;
            }

        }
        #endregion

        #region Assignment processing
        /// <summary>
        ///   Assignment processing
        /// </summary>
        /// <remarks>
        ///   Assignment processing
        /// </remarks>
        /// <returns>None</returns>
        public void Assign(AS60ConversionProject source)
        {
            // Takes over another project's location and review state. From a temporary source only
            // _TempFolderNameFull is copied; from a saved source _ProjectFolderName is rebuilt
            // from its parent folder and name, e.g. "D:\Proj" and "A" give "D:\Proj\A". Any
            // exception, including a null ProjectSaveFolderName for a folder at a drive root, is
            // reported as StoreError.SaveError.
            try
            {
                if (source.TemporaryFolder)
                {
                    _TempFolderNameFull = source.CurrentFolderName;
                }
                else
                {
                    // A parent that already ends in a backslash, such as a drive root, must not
                    // receive a second one.
                    if (source.ProjectSaveFolderName.EndsWith("\\") != true)
                    {
                        _ProjectFolderName = source.ProjectSaveFolderName + "\\" + source.ProjectName;
                    }
                    else
                    {
                        _ProjectFolderName = source.ProjectSaveFolderName + source.ProjectName;
                    }
                }
                _TemporaryFolder = source.TemporaryFolder;
                _ReviewMachineType = source.ReviewMachineType;
                _SelectGraphIndex = source.SelectGraphIndex;

                // The item list is replaced, not merged: cleared first and then filled by
                // _Items.Assign from the source list.
                _Items.Clear();
                _Items.Assign(source.ProjectList);
            }
            catch
            {
                throw new StoreDataException(Drameza.ELVERIX.AS60.StoreError.SaveError);
            }
        }
        #endregion

        #region Indexer
        /// <summary>
        ///   Accessor of indexer
        /// </summary>
        /// <remarks>
        ///   Accessor of indexer
        /// </remarks>
        /// <returns>AS60ConversionProjectItem</returns>
        public AS60ConversionProjectItem this[int index]
        {
            get
            {
                // Index checking is left to AS60ConversionProjectList; nothing here validates the
                // range.
                return _Items[index];
            }
            set
            {
                _Items[index] = value;
            }
        }
        /// <summary>
        /// Returns the live list itself, so changes made through it affect this project; Assign on
        /// another project reads the items through this property.
        /// </summary>
        public AS60ConversionProjectList ProjectList
        {
            get
            {
                return _Items;
            }
        }
        #endregion

        #region The adding process of project file
        /// <summary>
        ///   The adding process of project file item
        /// </summary>
        /// <remarks>
        ///   The adding process of project file item
        /// </remarks>
        /// <returns>None</returns>
        public void Add(string storeFileName)
        {
            // Add, WaveFileConversion and LoadProjectFile all begin with this call before touching
            // any data.
            Common.HaspCheck();
            // pause records that StoreDataProcess reported paused data; bLN records that some Leq
            // item failed SettingCheckLN. Both turn into warning exceptions only after the data
            // set that set them has been added, so the caller gets the warning code while that
            // item stays in the list.
            bool pause = false;
            bool bLN = false;

            // A fresh processor for each call, created with the project's application type; its
            // StoreEvent is routed to StoreProcessing so the conversion's progress reaches this
            // project's subscribers.
            AS60DataProcess StoreFileData = new AS60DataProcess(_ApplicationType);

            int i;
            string StoreName;
            string strsDrive;
            int st;

            StoreFileData.StoreEvent += new AS60DataProcess.StoreEventHandler(StoreProcessing);

            // The wait cursor and a Start progress event are shown, then messages are pumped so
            // the display updates before the long conversion; the finally block below restores the
            // cursor and closes the progress display.
            Cursor OldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            ProcessInformation(ProcessType.Start, 0, 0);
            Application.DoEvents();
            try
            {
                // A full list rejects the file with OverArea before anything is converted.
                if (_Items.Count == CommonConst.GraphMaxCount)
                {
                    throw new StoreDataException(Drameza.ELVERIX.AS60.StoreError.OverArea);
                }
                // Only the drive root is passed on to StoreDataProcess. In the temporary case it
                // comes from a fresh GetTempFolderName result, whose hash folder name is not used
                // further; otherwise it comes from the saved project folder.
                if (_TemporaryFolder)
                {
                    try
                    {
                        // Path.GetPathRoot of a temporary path such as "C:\...\" gives "C:\".
                        strsDrive = Path.GetPathRoot(GetTempFolderName());
                    }
                    catch
                    {
                        throw new StoreDataException(Drameza.ELVERIX.AS60.StoreError.SaveError);
                    }
                }
                else
                    strsDrive = Path.GetPathRoot(_ProjectFolderName);


                // Item count before this file, so that on Cancel exactly the items appended by
                // this call can be removed again.
                st = _Items.Count;

                Stopwatch stopwatch = new Stopwatch();
                stopwatch.Start();
                // StoreDataProcess receives the current item count and the drive root; its return
                // value is taken as the pause flag. Its results are read afterwards through
                // StoreFileData.Count and its indexer.
                pause |= StoreFileData.StoreDataProcess(storeFileName, _Items.Count, strsDrive, _ApplicationType);
                stopwatch.Stop();

                // The temporary folder is created on the first Add of a new project, or after
                // loading one saved as temporary whose folder is already set. GetTempFolderName
                // returns a path ending in a backslash, so the three subfolder names are appended
                // without a separator.
                if (_TempFolderNameFull == null && _TemporaryFolder)
                {
                    _TempFolderNameFull = GetTempFolderName();
                    try
                    {
                        System.IO.Directory.CreateDirectory(_TempFolderNameFull + "STORE");
                        System.IO.Directory.CreateDirectory(_TempFolderNameFull + "DATA");
                        System.IO.Directory.CreateDirectory(_TempFolderNameFull + "TEMP");
                    }
                    catch
                    {
                        throw new StoreDataException(Drameza.ELVERIX.AS60.StoreError.SaveError);
                    }
                }

                // One project item per data set produced by the processor. A StoreDataException in
                // one iteration ends the whole call; on Cancel every item appended since st is
                // removed first.
                for (i = 0; i < StoreFileData.Count; i++)
                {
                    try
                    {
                        AS60ConversionProjectItem pItem = new AS60ConversionProjectItem();
                        // pItem.Data takes the processed data set through Assign. Only the first
                        // data set is probed with FileLengthCheck (projectsave false), which
                        // creates and deletes a dummy file where this item's sound or data file
                        // will go; any exception there makes it return false and Add fails with
                        // SaveError.
                        pItem.Data.Assign(StoreFileData[i]);

                        // If local save locations selected, check for write permissions.
                        if (i == 0 && !FileLengthCheck(pItem, _ProjectFolderName, false))
                        {
                            throw new StoreDataException(Drameza.ELVERIX.AS60.StoreError.SaveError);
                        }

                        // New items are marked as living in TEMP; SaveProjectFile reads this flag
                        // to decide which files still have to be copied into the saved folder,
                        // then clears it.
                        pItem.TemporaryFolder = true;

                        // MachineType.VM53A, VM53PA1 and SXA1RT items get no sound handling at
                        // all. For the remaining types, every data set after the first whose type
                        // passes the listed series checks or is VM55, VM57, VX55RT or VX57RT
                        // reuses the sound list of the last appended item instead of converting
                        // the sound files again.
                        if ((pItem.Data.InformationData.MachineName != MachineType.VM53A) &&
                            (pItem.Data.InformationData.MachineName != MachineType.VM53PA1) &&
                            (pItem.Data.InformationData.MachineName != MachineType.SXA1RT))
                        {
                            if (((Common.IsNL42Series(pItem.Data.InformationData.MachineName) == true) || (Common.IsNL43Series(pItem.Data.InformationData.MachineName) == true) || (Common.IsNX42RT62RT(pItem.Data.InformationData.MachineName) == true) ||
                                (Common.IsNX43RT63RT(pItem.Data.InformationData.MachineName) == true) ||
                                (pItem.Data.InformationData.MachineName == MachineType.VM55) ||
                                (pItem.Data.InformationData.MachineName == MachineType.VM57) ||
                                (pItem.Data.InformationData.MachineName == MachineType.VX55RT) ||
                                (pItem.Data.InformationData.MachineName == MachineType.VX57RT)) && i > 0)
                            {
                                // Copy the sound list of the previous item.
                                pItem.Data.InformationData.SoundList.Assign(_Items[_Items.Count - 1].Data.InformationData.SoundList);
                            }
                            else
                            {
                                // Wave file conversion.
                                WaveFileConversion(pItem, _ProjectFolderName);
                            }
                            // Applied both to a copied list and to one that WaveFileConversion has
                            // just filled or rewritten.
                            pItem.Data.InformationData.SoundList.SortDateTime();
                        }

                        // Data file temporary save processing.
                        string rp = MakeStoreFileName(pItem, "");
                        // MakeStoreFileName gives an extensionless TEMP path ending in a
                        // timestamp; the processor's temporary file is moved there as .dat.
                        // File.Move requires that the target does not exist yet.
                        File.Move(pItem.Data.TemporaryFileName, rp + ".dat");

                        // Only the file name is stored; every later use recombines it with
                        // CurrentFolderName plus "TEMP\" or "DATA\", or with the project folder,
                        // so the item stays valid when the project folder moves.
                        pItem.StoreDataFileName = Path.GetFileName(rp + ".dat");
                        pItem.Data.CutDown.Clear();    // 前のデータが残っていることがあるので、追加の前にデータを解放する。
                        // Attaching StoreProcessing lets the cut-down step below report its
                        // progress through this project's StoreEvent.
                        pItem.Data.StoreEvent += new StoreHandler(this.StoreProcessing);

                        Stopwatch stopwatch2 = new Stopwatch();
                        stopwatch2.Start();
                        // AS60CutDownData receives rp, the base path without extension, and
                        // CutDownLoadFromFile then reads the cut-down data back from the same base
                        // path before the item's information is written as rp.xml.
                        pItem.Data.AS60CutDownData(pItem.Data, rp);
                        stopwatch2.Stop();

                        pItem.Data.CutDownLoadFromFile(rp);
                        pItem.Data.InformationData.SaveToXML(rp + ".xml");

                        // Temporary storage continuation.
                        pItem.StoreDataInfoFileName = Path.GetFileName(rp + ".xml");

                        // Settings are applied with the application type before the item is added.
                        pItem.ProjectItemSetting(_ApplicationType);
                        // The cap is checked again for each data set: once the list is full,
                        // further sets are still converted and written into TEMP but are not
                        // added, and their LN check is skipped.
                        if (_Items.Count < CommonConst.GraphMaxCount)
                        {
                            _Items.AddItem(pItem, _ApplicationType);

                            // For these types, a Leq item whose SettingCheckLN returns false sets
                            // bLN. For MachineType.SXA1RT only the last data set of the store is
                            // checked; every other type in this group is checked for each data
                            // set.
                            if (pItem.Data.InformationData.MachineName == MachineType.NL2X ||
                                (Common.IsNL42Series(pItem.Data.InformationData.MachineName) == true) ||
                                (Common.IsNL43Series(pItem.Data.InformationData.MachineName) == true) ||
                                (Common.IsNX42RT62RT(pItem.Data.InformationData.MachineName) == true) ||
                                (Common.IsNX43RT63RT(pItem.Data.InformationData.MachineName) == true) ||
                                pItem.Data.InformationData.MachineName == MachineType.NA28 ||
                                pItem.Data.InformationData.MachineName == MachineType.NA28SLM ||
                                pItem.Data.InformationData.MachineName == MachineType.SXA1RT)
                            {
                                if (pItem.Data.InformationData.MeasurementMode == StoreMeasurementMode.Leq)
                                {
                                    if (pItem.Data.InformationData.MachineName == MachineType.SXA1RT && i == StoreFileData.Count - 1)
                                    {
                                        if (pItem.Data.InformationData.SettingCheckLN() == false)
                                        {
                                            bLN = true;
                                        }
                                    }
                                    else if (pItem.Data.InformationData.MachineName != MachineType.SXA1RT)
                                    {
                                        if (pItem.Data.InformationData.SettingCheckLN() == false)
                                            bLN = true;
                                    }
                                }
                            }
                            else if (pItem.Data.InformationData.MachineName == MachineType.VM53A ||
                                     pItem.Data.InformationData.MachineName == MachineType.VM53PA1 ||
                                     pItem.Data.InformationData.MachineName == MachineType.VM55 ||
                                     pItem.Data.InformationData.MachineName == MachineType.VM57 ||
                                     pItem.Data.InformationData.MachineName == MachineType.VX55RT ||
                                     pItem.Data.InformationData.MachineName == MachineType.VX57RT)
                            {
                                // MachineType.VM53A, VM53PA1, VM55, VM57, VX55RT and VX57RT apply
                                // the same Leq check to every data set.
                                if (pItem.Data.InformationData.MeasurementMode == StoreMeasurementMode.Leq)
                                {
                                    if (pItem.Data.InformationData.SettingCheckLN() == false)
                                        bLN = true;
                                }

                                // VX55RT and VX57RT items additionally take their octave cursor,
                                // octave calculation and time level kinds from the configured
                                // vibration data type, looked up in CommonConst.dak2DispKind.
                                if (pItem.Data.InformationData.MachineName == MachineType.VX55RT ||
                                    pItem.Data.InformationData.MachineName == MachineType.VX57RT)
                                {
                                    pItem.Analysis.OctaveCursorKind = CommonConst.dak2DispKind[AS60Config.Instance().AnalysisConfig.VibrationDataType];
                                    pItem.Analysis.OctaveCalculationKind = CommonConst.dak2DispKind[AS60Config.Instance().AnalysisConfig.VibrationDataType];
                                    pItem.Analysis.TimeLevelKind = CommonConst.dak2DispKind[AS60Config.Instance().AnalysisConfig.VibrationDataType];
                                }
                            }
                        }
                        // Reports the FileSave step as complete (100 of 100 gives 100 percent)
                        // once per data set. A subscriber that sets Cancel here raises a Cancel
                        // StoreDataException, which the catch below turns into a rollback.
                        ProcessInformation(ProcessType.FileSave, 100, 100);
                        Application.DoEvents();
                    }
                    catch (StoreDataException ex)
                    {
                        // On Cancel the items appended by this call are removed from the end: with
                        // st 3 and a count of 5, cnt is 2 and indexes 4 and then 3 are deleted.
                        // Any other StoreDataException is rethrown with the same code and keeps
                        // whatever was added; exceptions of other types pass through unchanged.
                        if (ex.StoreException == StoreError.Cancel)
                        {
                            if (st != _Items.Count)
                            {
                                int cnt = _Items.Count - st;
                                for(int kk = 0; kk < cnt; kk++)
                                    _Items.Delete(_Items.Count - 1);
                            }
                            throw new StoreDataException(Drameza.ELVERIX.AS60.StoreError.Cancel);
                        }
                        throw new StoreDataException(ex.StoreException);
                    }
                    // These checks run inside the loop, after the current data set has been added.
                    // pause is known before the loop, so when it is set the loop ends by throwing
                    // after the first data set. Pause together with an LN failure gives
                    // LNConfigPause, pause alone PauseData, and an LN failure alone LNConfig.
                    if (pause)
                    {
                        if (bLN)
                        {
                            throw new StoreDataException(Drameza.ELVERIX.AS60.StoreError.LNConfigPause);
                        }
                    }
                    if (pause)
                    {
                        throw new StoreDataException(Drameza.ELVERIX.AS60.StoreError.PauseData);
                    }
                    if (bLN)
                    {
                        throw new StoreDataException(Drameza.ELVERIX.AS60.StoreError.LNConfig);
                    }
                }
            }
            catch (StoreDataException ex)
            {
                // StoreDataExceptions are rewrapped with the same code; the finally still closes
                // the progress display and restores the cursor.
                throw new StoreDataException(ex.StoreException);
            }
            finally
            {
                ProcessInformation(ProcessType.Close, 0, 0);
                Cursor.Current = OldCursor;
            }
            // ShellExe is cleared only when Add completes normally; after an exception an earlier
            // ScreenTransition still keeps Cleanup from deleting the temporary folder.
            ShellExe = false;
        }

        /// <summary>
        ///   Add routine
        /// </summary>
        /// <remarks>
        ///   Add routine
        /// </remarks>
        /// <returns>None</returns>
        private void ProcessInformation(ProcessType setProcess, int index, long allCount)
        {
            // Turns index out of allCount into a whole percentage: 3 of 8 gives 0.375 and a
            // ProgressIndex of 37 after truncation. An index of 0 always gives 0, so an allCount
            // of 0 with index 0 never divides.
            double progress = 0;
            if (index == 0)
            {
                progress = 0;
            }
            else
            {
                progress = ((double)index / (double)allCount);
            }
            _ConversionEventArgs.ProgressIndex = (int)(progress * 100);
            _ConversionEventArgs.StoreType = setProcess;
            // The shared args object goes through StoreProcessing to the subscribers, which may
            // change its StoreType.
            StoreProcessing(this, _ConversionEventArgs);

            // This is how the loops in this class observe cancellation: a subscriber that set
            // StoreType to Cancel during the call makes it throw a Cancel StoreDataException.
            if (_ConversionEventArgs.StoreType == ProcessType.Cancel)
            {
                throw new StoreDataException(Drameza.ELVERIX.AS60.StoreError.Cancel);
            }
        }

        /// <summary>
        ///   Add routine
        /// </summary>
        /// <remarks>
        ///   Add routine
        /// </remarks>
        /// <returns>None</returns>
        private bool FileLengthCheck(AS60ConversionProjectItem projectItem, string projectName, bool projectsave)
        {
            // Probes write access by creating an empty file shaped like the item's eventual sound
            // or data file and deleting it again; any exception, including a failed encoding
            // lookup or a denied write, makes it return false. With projectsave the probe goes
            // under projectName\DUMMY with a fixed template file name; without it the item's own
            // working folder and first sound file name are used.
            try
            {
                string fName;
                string soundFolder;
                // Items with sound files are probed only while _TemporaryFolder is true; items
                // without sound files are probed in every folder state.
                if (projectItem.Data.InformationData.SoundList.Count > 0)
                {
                    if (_TemporaryFolder == true)
                    {
                        // With projectsave, MakeWaveFileName returns projectName\DUMMY without a
                        // separator; the backslash added next lets the template paths nest under
                        // it, and the whole DUMMY tree is deleted after the probe.
                        string tDirectory = MakeWaveFileName(projectItem, projectName, projectsave);
                        if (projectsave)
                        {
                            tDirectory += "\\";
                            if (projectItem.Data.InformationData.MachineName == MachineType.VM55 ||
                                projectItem.Data.InformationData.MachineName == MachineType.VX55RT)
                            {
                                // MachineType.VM55 and VX55RT use a WAVE template, VM57 and VX57RT
                                // a WAVE\ST_00 template, and every other type a SOUND template.
                                fName = tDirectory + "Auto_0000_000000000000000\\WAVE\\VM_000_00000000_000000_0000_0000_SI0000.wav";
                            }
                            else if (projectItem.Data.InformationData.MachineName == MachineType.VM57 ||
                                projectItem.Data.InformationData.MachineName == MachineType.VX57RT)
                            {
                                fName = tDirectory + "Auto_0000_000000000000000\\WAVE\\ST_00\\VM_0000_00000000_000000_0000_0000_ST0000.wav";
                            }
                            else
                            {
                                fName = tDirectory + "Auto_0000_000000000000000\\SOUND\\NL_000_00000000_000000_000dB_0000_0000_SI0000.wav";
                            }
                            // CreateDirectory builds every missing level of the template path, so
                            // the probe also tests creating nested folders.
                            System.IO.Directory.CreateDirectory(Path.GetDirectoryName(fName));
                            StreamWriter sw = new StreamWriter(fName, false, System.Text.Encoding.GetEncoding("shift_jis"));
                            sw.Close();
                            sw.Dispose();
                            // Removes projectName\DUMMY together with the nested template folders
                            // and the probe file.
                            System.IO.Directory.Delete(tDirectory, true);
                        }
                        else
                        {
                            // Without projectsave, tDirectory is the item's timestamped STORE or
                            // TEMP working folder, ending with a backslash. VM55, VX55RT, VM57 and
                            // VX57RT sounds go into WAVE\ and all others into SOUND\, and the
                            // probe file takes the name of the first sound.
                            if (projectItem.Data.InformationData.MachineName == MachineType.VM55 ||
                                projectItem.Data.InformationData.MachineName == MachineType.VX55RT ||
                                projectItem.Data.InformationData.MachineName == MachineType.VM57 ||
                                projectItem.Data.InformationData.MachineName == MachineType.VX57RT)
                            {
                                soundFolder = tDirectory + "WAVE\\";
                            }
                            else
                            {
                                soundFolder = tDirectory + "SOUND\\";
                            }
                            fName = soundFolder + projectItem.Data.InformationData.SoundList[0].SoundFileName;
                            System.IO.Directory.CreateDirectory(soundFolder);
                            StreamWriter sw = new StreamWriter(fName, false, System.Text.Encoding.GetEncoding("shift_jis"));
                            sw.Close();
                            sw.Dispose();
                            // Path.GetDirectoryName of a path ending in a backslash returns that
                            // path without it, so this deletes the whole timestamped working
                            // folder created for the probe.
                            System.IO.Directory.Delete(Path.GetDirectoryName(tDirectory), true);
                        }
                    }
                }
                else
                {
                    // Items without sounds: the NL42 and NL43 series and the VM/VX types are
                    // probed only when saving, under DUMMY with the same templates as above.
                    if (((Common.IsNL42Series(projectItem.Data.InformationData.MachineName) == true) ||
                        (Common.IsNL43Series(projectItem.Data.InformationData.MachineName) == true) ||
                        projectItem.Data.InformationData.MachineName == MachineType.VM55 ||
                        projectItem.Data.InformationData.MachineName == MachineType.VM57 ||
                        projectItem.Data.InformationData.MachineName == MachineType.VX55RT ||
                        projectItem.Data.InformationData.MachineName == MachineType.VX57RT) && projectsave)
                    {
                        string tDirectory = MakeWaveFileName(projectItem, projectName, projectsave);
                        tDirectory += "\\";
                        if (projectItem.Data.InformationData.MachineName == MachineType.VM55 ||
                            projectItem.Data.InformationData.MachineName == MachineType.VX55RT)
                        {
                            fName = tDirectory + "Auto_0000_000000000000000\\WAVE\\VM_000_00000000_000000_0000_0000_SI0000.wav";
                        }
                        else if (projectItem.Data.InformationData.MachineName == MachineType.VM57 ||
                            projectItem.Data.InformationData.MachineName == MachineType.VX57RT)
                        {
                            fName = tDirectory + "Auto_0000_000000000000000\\WAVE\\ST_00\\VM_0000_00000000_000000_0000_0000_ST0000.wav";
                        }
                        else
                        {
                            fName = tDirectory + "Auto_0000_000000000000000\\SOUND\\NL_000_00000000_000000_000dB_0000_0000_SI0000.wav";
                        }
                        System.IO.Directory.CreateDirectory(Path.GetDirectoryName(fName));
                        StreamWriter sw = new StreamWriter(fName, false, System.Text.Encoding.GetEncoding("shift_jis"));
                        sw.Close();
                        sw.Dispose();
                        // GetDirectoryName drops the trailing separator, so this deletes
                        // projectName\DUMMY.
                        System.IO.Directory.Delete(Path.GetDirectoryName(tDirectory), true);
                    }
                    else if (projectItem.Data.InformationData.MachineName == MachineType.NL2X)
                    {
                        // Write permission check.
                        string fnSN = MakeWaveFileName(projectItem, projectName, projectsave);
                        // MachineType.NL2X probes with a fixed .rwv name: directly under DUMMY
                        // when saving, otherwise in the SOUND subfolder of its working folder,
                        // which is deleted as a whole afterwards.
                        if (projectsave)
                        {
                            fnSN += "\\";
                            fName = fnSN + "SE0000.rwv";
                            System.IO.Directory.CreateDirectory(Path.GetDirectoryName(fName));
                            StreamWriter sw = new StreamWriter(fName, false, System.Text.Encoding.GetEncoding("shift_jis"));
                            sw.Close();
                            sw.Dispose();
                            System.IO.Directory.Delete(Path.GetDirectoryName(fnSN), true);
                        }
                        else
                        {
                            soundFolder = fnSN + "SOUND\\";
                            fName = soundFolder + "SE0000.rwv";
                            System.IO.Directory.CreateDirectory(soundFolder);
                            StreamWriter sw = new StreamWriter(fName, false, System.Text.Encoding.GetEncoding("shift_jis"));
                            sw.Close();
                            sw.Dispose();
                            System.IO.Directory.Delete(Path.GetDirectoryName(fnSN), true);
                        }
                    }
                    else
                    {
                        // Write permission check.
                        fName = MakeStoreFileName(projectItem, projectName);
                        // Remaining types probe the data file path itself, which MakeStoreFileName
                        // places in projectName\TEMP, or in the current TEMP folder when
                        // projectName is null or empty. That folder is created only when saving;
                        // otherwise it must already exist.
                        if (projectsave)
                        {
                            System.IO.Directory.CreateDirectory(Path.GetDirectoryName(fName));
                        }
                        StreamWriter sw = new StreamWriter(fName, false, System.Text.Encoding.GetEncoding("shift_jis"));
                        sw.Close();
                        sw.Dispose();
                        // Only the probe file is deleted; a TEMP folder created for it stays.
                        System.IO.File.Delete(fName);
                    }
                }
            }
            catch
            {
                // Any failure counts as missing write permission and is reported through the
                // return value instead of an exception.
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds the extensionless TEMP path for an item's data file: base folder, a prefix naming
        /// the machine type, usually the measurement mode, the last element of StoreFolderName and
        /// the current time. Example: a MachineType.NL42 item in Leq mode from store folder
        /// ...\Store01 in temporary folder T gives T\TEMP\NL42_Leq_Store01_ followed by a
        /// yyyyMMdd_HHmmss stamp.
        /// </summary>
        private string MakeStoreFileName(AS60ConversionProjectItem projectItem, string newSaveFloder)
        {
            string retPath;
            string[] path;
            string tempPath = projectItem.Data.InformationData.StoreFolderName;
            // Only the last element of the split store folder path is used in the name.
            path = tempPath.Split('\\', '/');

            // Path Name
            if (_TemporaryFolder == true)
            {
                // Default base is the TEMP folder of whichever project folder is current.
                retPath = Path.Combine(_TempFolderNameFull, "TEMP");
            }
            else
            {
                retPath = Path.Combine(_ProjectFolderName, "TEMP");
            }
            // Path Name Newone
            if (newSaveFloder != null && newSaveFloder != "")
            {
                // A non-empty newSaveFloder overrides the default, as FileLengthCheck does when it
                // probes another project folder.
                retPath = Path.Combine(newSaveFloder, "TEMP");
            }

            // File name
            if (projectItem.Data.InformationData.MachineName == MachineType.NL2X)
            {
                retPath = Path.Combine(retPath, "NL2X3X_" + path[path.Count() - 1]);
            }
            else if (projectItem.Data.InformationData.MachineName == MachineType.NL42)
            {
                retPath = Path.Combine(retPath, "NL42_" + projectItem.Data.InformationData.MeasurementMode.ToString() + "_" + path[path.Count() - 1]);
            }
            else if (projectItem.Data.InformationData.MachineName == MachineType.NL42A)
            {
                retPath = Path.Combine(retPath, "NL42A_" + projectItem.Data.InformationData.MeasurementMode.ToString() + "_" + path[path.Count() - 1]);
            }
            else if (projectItem.Data.InformationData.MachineName == MachineType.TYPE1010)
            {
                retPath = Path.Combine(retPath, "TYPE1010_" + projectItem.Data.InformationData.MeasurementMode.ToString() + "_" + path[path.Count() - 1]);
            }
            else if (projectItem.Data.InformationData.MachineName == MachineType.NL52)
            {
                retPath = Path.Combine(retPath, "NL52_" + projectItem.Data.InformationData.MeasurementMode.ToString() + "_" + path[path.Count() - 1]);
            }
            else if (projectItem.Data.InformationData.MachineName == MachineType.NL52A)
            {
                retPath = Path.Combine(retPath, "NL52A_" + projectItem.Data.InformationData.MeasurementMode.ToString() + "_" + path[path.Count() - 1]);
            }
            else if (projectItem.Data.InformationData.MachineName == MachineType.NX42RT)
            {
                retPath = Path.Combine(retPath, "NX42RT_" + projectItem.Data.InformationData.MeasurementMode.ToString() + "_" + path[path.Count() - 1]);
            }
            else if (projectItem.Data.InformationData.MachineName == MachineType.NA28)
            {
                retPath = Path.Combine(retPath, "NA28_" + projectItem.Data.InformationData.MeasurementMode.ToString() + "_" + path[path.Count() - 1]);
            }
            else if (projectItem.Data.InformationData.MachineName == MachineType.NA28SLM)
            {
                retPath = Path.Combine(retPath, "NA28SLM_" + projectItem.Data.InformationData.MeasurementMode.ToString() + "_" + path[path.Count() - 1]);
            }
            else if (projectItem.Data.InformationData.MachineName == MachineType.DA40Viewer)
            {
                // MachineType.DA40Viewer names the file after StoreFileName rather than the store
                // folder and omits the measurement mode.
                retPath = Path.Combine(retPath, "DA40_" + projectItem.Data.InformationData.StoreFileName);
            }
            else if (projectItem.Data.InformationData.MachineName == MachineType.NL21PA1)
            {
                // MachineType.NL21PA1, NL22PA1, VM53A and VM53PA1 prefixes carry no measurement
                // mode.
                retPath = Path.Combine(retPath, "NL21PA1_" + path[path.Count() - 1]);
            }
            else if (projectItem.Data.InformationData.MachineName == MachineType.NL22PA1)
            {
                retPath = Path.Combine(retPath, "NL22PA1_" + path[path.Count() - 1]);
            }
            else if (projectItem.Data.InformationData.MachineName == MachineType.NL62)
            {
                retPath = Path.Combine(retPath, "NL62_" + projectItem.Data.InformationData.MeasurementMode.ToString() + "_" + path[path.Count() - 1]);
            }
            else if (projectItem.Data.InformationData.MachineName == MachineType.NL62A)
            {
                retPath = Path.Combine(retPath, "NL62A_" + projectItem.Data.InformationData.MeasurementMode.ToString() + "_" + path[path.Count() - 1]);
            }
            else if (projectItem.Data.InformationData.MachineName == MachineType.NX62RT)
            {
                retPath = Path.Combine(retPath, "NX62RT_" + projectItem.Data.InformationData.MeasurementMode.ToString() + "_" + path[path.Count() - 1]);
            }
            else if (projectItem.Data.InformationData.MachineName == MachineType.SXA1RT)
            {
                retPath = Path.Combine(retPath, "SXA1RT_" + projectItem.Data.InformationData.MeasurementMode.ToString() + "_" + path[path.Count() - 1]);
            }
            else if (projectItem.Data.InformationData.MachineName == MachineType.NL43)
            {
                retPath = Path.Combine(retPath, "NL43_" + projectItem.Data.InformationData.MeasurementMode.ToString() + "_" + path[path.Count() - 1]);
            }
            else if (projectItem.Data.InformationData.MachineName == MachineType.NL53)
            {
                retPath = Path.Combine(retPath, "NL53_" + projectItem.Data.InformationData.MeasurementMode.ToString() + "_" + path[path.Count() - 1]);
            }
            else if (projectItem.Data.InformationData.MachineName == MachineType.NL63)
            {
                retPath = Path.Combine(retPath, "NL63_" + projectItem.Data.InformationData.MeasurementMode.ToString() + "_" + path[path.Count() - 1]);
            }
            else if (projectItem.Data.InformationData.MachineName == MachineType.NX43RT)
            {
                retPath = Path.Combine(retPath, "NX43RT_" + projectItem.Data.InformationData.MeasurementMode.ToString() + "_" + path[path.Count() - 1]);
            }
            else if (projectItem.Data.InformationData.MachineName == MachineType.NX63RT)
            {
                retPath = Path.Combine(retPath, "NX63RT_" + projectItem.Data.InformationData.MeasurementMode.ToString() + "_" + path[path.Count() - 1]);
            }
            else if (projectItem.Data.InformationData.MachineName == MachineType.VM53A)
            {
                retPath = Path.Combine(retPath, "VM53A_" + path[path.Count() - 1]);
            }
            else if (projectItem.Data.InformationData.MachineName == MachineType.VM53PA1)
            {
                retPath = Path.Combine(retPath, "VM53PA1_" + path[path.Count() - 1]);
            }
            else if (projectItem.Data.InformationData.MachineName == MachineType.VM55)
            {
                // For the VM and VX types a Leq measurement mode is written as "Lv"; any other
                // mode keeps its enum name.
                string tDisplay = projectItem.Data.InformationData.MeasurementMode.ToString();
                if (projectItem.Data.InformationData.MeasurementMode == StoreMeasurementMode.Leq)
                {
                    tDisplay = "Lv";
                }

                retPath = Path.Combine(retPath, "VM55_" + tDisplay + "_" + path[path.Count() - 1]);
            }
            else if (projectItem.Data.InformationData.MachineName == MachineType.VM57)
            {
                string tDisplay = projectItem.Data.InformationData.MeasurementMode.ToString();
                if (projectItem.Data.InformationData.MeasurementMode == StoreMeasurementMode.Leq)
                {
                    tDisplay = "Lv";
                }

                retPath = Path.Combine(retPath, "VM57_" + tDisplay + "_" + path[path.Count() - 1]);
            }
            else if (projectItem.Data.InformationData.MachineName == MachineType.VX55RT)
            {
                string tDisplay = projectItem.Data.InformationData.MeasurementMode.ToString();
                if (projectItem.Data.InformationData.MeasurementMode == StoreMeasurementMode.Leq)
                {
                    tDisplay = "Lv";
                }
                retPath = Path.Combine(retPath, "VX55RT_" + tDisplay + "_" + path[path.Count() - 1]);
            }
            else if (projectItem.Data.InformationData.MachineName == MachineType.VX57RT)
            {
                string tDisplay = projectItem.Data.InformationData.MeasurementMode.ToString();
                if (projectItem.Data.InformationData.MeasurementMode == StoreMeasurementMode.Leq)
                {
                    tDisplay = "Lv";
                }

                retPath = Path.Combine(retPath, "VX57RT_" + tDisplay + "_" + path[path.Count() - 1]);
            }

            // MachineType.SXA1RT stamps include milliseconds; every other type uses whole seconds,
            // so two names of the same type and store folder made within one second are equal.
            if (projectItem.Data.InformationData.MachineName == MachineType.SXA1RT)
            {
                retPath = retPath + "_" + DateTime.Now.ToString("yyyyMMdd_HHmmssfff");
            }
            else
            {
                retPath = retPath + "_" + DateTime.Now.ToString("yyyyMMdd_HHmmss");
            }

            return retPath;
        }

        /// <summary>
        /// Returns the folder that receives an item's copied sounds. With project set it is
        /// projectName\DUMMY without a trailing separator, used only by FileLengthCheck. Otherwise
        /// it is the temporary STORE folder or projectName\TEMP, plus the store folder's last
        /// element and a yyyyMMddHHmmss stamp, ending with a backslash so callers can append
        /// "SOUND" or "WAVE" directly.
        /// </summary>
        private string MakeWaveFileName(AS60ConversionProjectItem projectItem, string projectName, bool project)
        {
            string retPath;
            string[] path;
            string tempPath = projectItem.Data.InformationData.StoreFolderName;
            path = tempPath.Split('\\', '/');

            // Path Name
            if (project)
            {
                retPath = Path.Combine(projectName, "DUMMY");
            }
            else if (_TemporaryFolder == true)
            {
                // Example: store folder ...\Store01 in a temporary project gives <temp
                // folder>\STORE\Store01_ followed by the stamp and a backslash.
                retPath = Path.Combine(_TempFolderNameFull, "STORE");
                retPath = Path.Combine(retPath, path[path.Count() - 1]);
                retPath = retPath + "_" + DateTime.Now.ToString("yyyyMMddHHmmss") + "\\";
            }
            else
            {
                // For a saved project the caller passes the project folder as projectName; sounds
                // added later are kept in its TEMP folder until SaveProjectFile copies them into
                // STORE.
                retPath = Path.Combine(projectName, "TEMP");
                retPath = Path.Combine(retPath, path[path.Count() - 1]);
                retPath = retPath + "_" + DateTime.Now.ToString("yyyyMMddHHmmss") + "\\";
            }

            return retPath;
        }

        /// <summary>
        //WaveFile create
        /// </summary>
        /// <remarks>
        //WaveFile create
        /// </remarks>
        /// <returns>None</returns>
        private void WaveFileConversion(AS60ConversionProjectItem projectItem, string projectName)
        {
            // Returns without copying anything unless HaspInfo reports SoundMode or DemoMode; the
            // item then keeps its unconverted SoundList.
            Common.HaspCheck();
            if ((HaspInfo.Instance().SoundMode == false) && (HaspInfo.Instance().DemoMode == false))
            {
                return;
            }

            try
            {
                // Source is the item's original store folder; the destination is the new
                // timestamped folder from MakeWaveFileName. Its trailing backslash makes
                // GetDirectoryName return the folder itself, so CreateDirectory makes exactly that
                // folder.
                string SourceStorFolder = projectItem.Data.InformationData.StoreFolderName;
                string DestStorFolder = MakeWaveFileName(projectItem, projectName, false);
                System.IO.Directory.CreateDirectory(Path.GetDirectoryName(DestStorFolder));
                // Each machine family has its own copier. NL2X, NA28/NA28SLM, the NL43 series with
                // NX43RT/63RT, and VM57/VX57RT delegate to helpers; the inline branches copy every
                // listed sound file and rewrite each SoundFileName relative to the parent STORE or
                // TEMP folder.
                if (projectItem.Data.InformationData.MachineName == MachineType.NL2X)
                {
                    ProcessInformation(Drameza.ELVERIX.AS60.ProcessType.WaveRead, 0, 0);
                    NL20WaveFileCopy(projectItem, SourceStorFolder, DestStorFolder);
                }
                else if (projectItem.Data.InformationData.MachineName == MachineType.NA28 ||
                    projectItem.Data.InformationData.MachineName == MachineType.NA28SLM)
                {
                    ProcessInformation(Drameza.ELVERIX.AS60.ProcessType.WaveRead, 0, 0);
                    NA28WaveFileCopy(projectItem, SourceStorFolder, DestStorFolder);
                }
                else if (Common.IsNL43Series(projectItem.Data.InformationData.MachineName) == true ||
                         Common.IsNX43RT63RT(projectItem.Data.InformationData.MachineName) == true)
                {
                    ProcessInformation(Drameza.ELVERIX.AS60.ProcessType.WaveRead, 0, 0);
                    NL43WaveFileCopy(projectItem, SourceStorFolder, DestStorFolder);
                }
                else if ((Common.IsNL42Series(projectItem.Data.InformationData.MachineName) == true) ||
                    (Common.IsNX42RT62RT(projectItem.Data.InformationData.MachineName) == true))
                {
                    // NL42 series and NX42RT/62RT: files listed in SoundList are copied from the
                    // store's SOUND folder into the destination's SOUND folder, one progress event
                    // per file.
                    ProcessInformation(Drameza.ELVERIX.AS60.ProcessType.WaveCopy, 0, 0);
                    SoundDataList soundList = projectItem.Data.InformationData.SoundList;
                    if (!(System.IO.Directory.Exists(DestStorFolder + "SOUND")))
                    {
                        System.IO.Directory.CreateDirectory(DestStorFolder + "SOUND");
                    }

                    for (int i = 0; i < soundList.Count; i++)
                    {
                        ProcessInformation(Drameza.ELVERIX.AS60.ProcessType.WaveCopy, i, soundList.Count);
                        Application.DoEvents();

                        string sd = DestStorFolder + "SOUND\\" + soundList[i].SoundFileName;
                        string fn = SourceStorFolder + "\\SOUND\\" + soundList[i].SoundFileName;
                        // Copies without overwrite, so a name already present in the destination
                        // throws, which the general catch turns into SoundConv.
                        System.IO.File.Copy(fn, sd);
                        string[] tempPath;
                        // The destination ends with a backslash, so the last split element is
                        // empty and the folder name is the one before it: "...\STORE\Store01_x\"
                        // turns "a.wav" into "Store01_x\SOUND\a.wav", which CurrentWaveFolderName
                        // later resolves against STORE or TEMP.
                        tempPath = DestStorFolder.Split('\\', '/');
                        if (tempPath[tempPath.Length - 1] == "")
                        {
                            soundList[i].SoundFileName = tempPath[tempPath.Length - 2] + "\\SOUND\\" + soundList[i].SoundFileName;
                        }
                        else
                        {
                            soundList[i].SoundFileName = tempPath[tempPath.Length - 1] + "\\SOUND\\" + soundList[i].SoundFileName;
                        }

                    }
                }
                else if ((projectItem.Data.InformationData.MachineName == MachineType.VM55) ||
                         (projectItem.Data.InformationData.MachineName == MachineType.VX55RT))
                {
                    // VM55 and VX55RT use the same scheme with WAVE instead of SOUND, for both
                    // source and destination.
                    ProcessInformation(Drameza.ELVERIX.AS60.ProcessType.WaveCopy, 0, 0);
                    SoundDataList soundList = projectItem.Data.InformationData.SoundList;
                    if (!(System.IO.Directory.Exists(DestStorFolder + "WAVE")))
                    {
                        System.IO.Directory.CreateDirectory(DestStorFolder + "WAVE");
                    }

                    for (int i = 0; i < soundList.Count; i++)
                    {
                        ProcessInformation(Drameza.ELVERIX.AS60.ProcessType.WaveCopy, i, soundList.Count);
                        Application.DoEvents();

                        string sd = DestStorFolder + "WAVE\\" + soundList[i].SoundFileName;
                        string fn = SourceStorFolder + "\\WAVE\\" + soundList[i].SoundFileName;
                        System.IO.File.Copy(fn, sd);
                        string[] tempPath;
                        tempPath = DestStorFolder.Split('\\', '/');
                        if (tempPath[tempPath.Length - 1] == "")
                        {
                            soundList[i].SoundFileName = tempPath[tempPath.Length - 2] + "\\WAVE\\" + soundList[i].SoundFileName;
                        }
                        else
                        {
                            soundList[i].SoundFileName = tempPath[tempPath.Length - 1] + "\\WAVE\\" + soundList[i].SoundFileName;
                        }
                    }
                }
                else if ((projectItem.Data.InformationData.MachineName == MachineType.VM57) ||
                         (projectItem.Data.InformationData.MachineName == MachineType.VX57RT))
                {
                    ProcessInformation(Drameza.ELVERIX.AS60.ProcessType.WaveRead, 0, 0);
                    VM57WaveFileCopy(projectItem, SourceStorFolder, DestStorFolder);
                }
                else if (projectItem.Data.InformationData.MachineName == MachineType.NL21PA1 ||
                         projectItem.Data.InformationData.MachineName == MachineType.NL22PA1)
                {
                    // NL21PA1 and NL22PA1 sound files sit directly in the store folder but are
                    // copied into the destination's SOUND subfolder and renamed accordingly.
                    ProcessInformation(Drameza.ELVERIX.AS60.ProcessType.WaveCopy, 0, 0);
                    SoundDataList mSoundList = projectItem.Data.InformationData.SoundList;
                    if (!(System.IO.Directory.Exists(DestStorFolder + "SOUND")))
                    {
                        System.IO.Directory.CreateDirectory(DestStorFolder + "SOUND");
                    }

                    for (int i = 0; i < mSoundList.Count; i++)
                    {
                        ProcessInformation(Drameza.ELVERIX.AS60.ProcessType.WaveCopy, i, mSoundList.Count);
                        Application.DoEvents();

                        string sd = DestStorFolder + "SOUND\\" + mSoundList[i].SoundFileName;
                        string fn = Path.Combine(SourceStorFolder, mSoundList[i].SoundFileName);
                        string[] tempPath;
                        tempPath = DestStorFolder.Split('\\', '/');
                        System.IO.File.Copy(fn, sd);
                        if (tempPath[tempPath.Length - 1] == "")
                        {
                            mSoundList[i].SoundFileName = tempPath[tempPath.Length - 2] + "\\SOUND\\" + mSoundList[i].SoundFileName;
                        }
                        else
                        {
                            mSoundList[i].SoundFileName = tempPath[tempPath.Length - 1] + "\\SOUND\\" + mSoundList[i].SoundFileName;
                        }
                    }
                }
                else
                {
                    // Other types copy the whole folder with FileOperation.WaveFileCopy between a
                    // half-way and a final progress event; their SoundFileName entries are not
                    // rewritten on this path.
                    ProcessInformation(Drameza.ELVERIX.AS60.ProcessType.WaveCopy, 50, 100);
                    FileOperation.WaveFileCopy(SourceStorFolder, DestStorFolder);
                    ProcessInformation(Drameza.ELVERIX.AS60.ProcessType.WaveCopy, 100, 100);
                }
            }
            catch (StoreDataException ex) // 収録サウンドのコピー失敗時の挙動の改善
            {
                // StoreDataExceptions keep their code, including a Cancel raised by
                // ProcessInformation during the copy.
                if (ex.StoreException == StoreError.Cancel)
                {
                    throw new StoreDataException(Drameza.ELVERIX.AS60.StoreError.Cancel);
                }
                throw new StoreDataException(ex.StoreException);
            }
            catch
            {
                // Any other failure, such as a missing source file or a denied copy, is reported
                // as SoundConv.
                throw new StoreDataException(Drameza.ELVERIX.AS60.StoreError.SoundConv);
            }
        }

        /// <summary>
        /// Tells whether a project already exists in folder projectFileName by looking for
        /// &lt;folder&gt;\&lt;last element&gt;.rnp; the folder path is expected without a trailing
        /// separator.
        /// </summary>
        public bool ProjectFileOverwriteCheck(string projectFileName)
        {
            string[] strBuf;
            string rnpFileName;

            strBuf = projectFileName.Split('\\', '/');
            rnpFileName = projectFileName + "\\" + strBuf[strBuf.Length - 1] + ".rnp";

            return System.IO.File.Exists(rnpFileName);
        }
        /// <summary>
        /// Saves the project into folder projectFileName, given without a trailing separator, and
        /// makes it the current project. A temporary folder is moved or copied there; a save under
        /// a new name creates fresh subfolders; then sounds, data files and information XML are
        /// copied into DATA, STORE and TEMP, and the .rnp is written and locked read-only. Failures
        /// in the preparatory steps delete the target folder and throw SaveError.
        /// </summary>
        public void SaveProjectFile(string projectFileName)
        {
            string[] strBuf;
            string rnpFileName;
            int i, j;
            string SourceFileName, DestFileName;

            string temppath;

            // The cursor is restored in the finally; exceptions propagate to the caller.
            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            // Delete the provisional project attribute.
            SetFileAttributes(ProtectProjectName, false);
            try
            {
                // 一時フォルダ有？
                if (_TempFolderNameFull != null)
                {
                    // Every item is probed under projectFileName\DUMMY before the temporary folder
                    // is touched, so a target without write access is rejected while the temporary
                    // data is still intact.
                    for (i = 0; i < _Items.Count; i++)
                    {   // 作成場所のライトアクセスチェック
                        if (!FileLengthCheck(_Items[i], projectFileName, true))
                        {
                            throw new StoreDataException(Drameza.ELVERIX.AS60.StoreError.SaveError);
                        }
                    }
                    // 一時領域と作成場所のドライブ合わせ
                    if (_TempFolderNameFull.Substring(0, 1) == projectFileName.Substring(0, 1))
                    {
                        // Only the first character of each path is compared, so "C:\...\" and
                        // "C:\Proj" count as the same drive and the folder is moved. An existing
                        // target folder is deleted first because Directory.Move needs a
                        // destination that does not exist.
                        if (Directory.Exists(projectFileName))
                        {
                            Directory.Delete(projectFileName, true);
                        }
                        try
                        {
                            Directory.Move(_TempFolderNameFull, projectFileName + "\\");
                            // The temporary .rnp, named after the hash folder, is deleted after
                            // the move; the project's own .rnp is written fresh at the end.
                            File.Delete(projectFileName + "\\" + Path.GetFileName(_TempFolderNameFull.TrimEnd('\\')) + ".rnp");
                        }
                        catch
                        {
                            // A failed move removes the partly created target before SaveError is
                            // thrown.
                            Directory.Delete(projectFileName, true);
                            throw new StoreDataException(Drameza.ELVERIX.AS60.StoreError.SaveError);
                        }
                    }
                    else
                    {
                        // Across drives the temporary folder is copied and then deleted, and the
                        // copied TEMP contents are also copied into DATA.
                        try
                        {
                            FileOperation.CopyDirectory(_TempFolderNameFull, projectFileName + "\\");
                            Directory.Delete(_TempFolderNameFull, true);
                            FileOperation.CopyDirectory(projectFileName + "\\TEMP\\", projectFileName + "\\DATA\\");
                        }
                        catch
                        {
                            Directory.Delete(projectFileName, true);
                            throw new StoreDataException(Drameza.ELVERIX.AS60.StoreError.SaveError);
                        }
                    }
                }
                // In case of different names.
                if (_ProjectFolderName != projectFileName && _ProjectFolderName != null)
                {
                    // Save as processing
                    try
                    {
                        // Save under a new name: empty DATA, STORE and TEMP folders are created
                        // first, then each item is probed in the new TEMP with projectsave false.
                        // A first save from a temporary folder, or a resave to the same folder,
                        // probes under DUMMY instead.
                        Directory.CreateDirectory(projectFileName + "\\DATA");
                        Directory.CreateDirectory(projectFileName + "\\STORE");
                        Directory.CreateDirectory(projectFileName + "\\TEMP");
                        for (i = 0; i < _Items.Count; i++)
                        {
                            if (!FileLengthCheck(_Items[i], projectFileName, false))
                            {
                                throw new StoreDataException(Drameza.ELVERIX.AS60.StoreError.SaveError);
                            }
                        }
                    }
                    catch
                    {
                        // The whole new target folder is removed on any failure.
                        Directory.Delete(projectFileName, true);
                        throw new StoreDataException(Drameza.ELVERIX.AS60.StoreError.SaveError);
                    }
                }
                else
                {
                    try
                    {
                        for (i = 0; i < _Items.Count; i++)
                        {
                            if (!FileLengthCheck(_Items[i], projectFileName, true))
                            {
                                throw new StoreDataException(Drameza.ELVERIX.AS60.StoreError.SaveError);
                            }
                        }
                    }
                    catch
                    {
                        Directory.Delete(projectFileName, true);
                        throw new StoreDataException(Drameza.ELVERIX.AS60.StoreError.SaveError);
                    }
                }
                // Runs only when a saved project is saved again, since a first save from the
                // temporary folder has _TemporaryFolder still true here.
                if (!_TemporaryFolder)
                {   // In case of the same name, only the file added is saved.
                    for (i = 0; i < _Items.Count; i++)
                    {
                        if (_Items[i].TemporaryFolder)
                        {
                            // Items added since the last save have their sounds copied from TEMP
                            // into the target's STORE, keeping files already there. SoundFileName
                            // is relative, such as "Store01_x\SOUND\a.wav", so the nested folder
                            // is created from the destination's directory part.
                            for (j = 0; j < _Items[i].Data.InformationData.SoundList.Count; j++)
                            {
                                // Under a new name the source is the old project's TEMP; otherwise
                                // the target's own TEMP.
                                if (_ProjectFolderName != projectFileName && _ProjectFolderName != null)
                                {
                                    SourceFileName = _ProjectFolderName + "\\TEMP\\" + _Items[i].Data.InformationData.SoundList[j].SoundFileName;
                                    DestFileName = projectFileName + "\\STORE\\" + _Items[i].Data.InformationData.SoundList[j].SoundFileName;
                                }
                                else
                                {
                                    SourceFileName = projectFileName + "\\TEMP\\" + _Items[i].Data.InformationData.SoundList[j].SoundFileName;
                                    DestFileName = projectFileName + "\\STORE\\" + _Items[i].Data.InformationData.SoundList[j].SoundFileName;
                                }
                                // Interruption processing if file does not exist.
                                if (!(File.Exists(SourceFileName)))
                                {
                                    // The first missing source file stops copying for the rest of
                                    // this item's sound list.
                                    break;
                                }
                                temppath = Path.GetDirectoryName(DestFileName);
                                if (!(Directory.Exists(temppath)))
                                {
                                    Directory.CreateDirectory(temppath);
                                }
                                if (!(File.Exists(DestFileName)))
                                {
                                    File.Copy(SourceFileName, DestFileName, true);
                                }
                            }
                        }
                        else
                        {
                            // Older items' sounds already live in STORE; they are copied only when
                            // saving under a different name, overwriting existing files.
                            if (_ProjectFolderName != projectFileName && _ProjectFolderName != null)
                            {
                                for (j = 0; j < _Items[i].Data.InformationData.SoundList.Count; j++)
                                {
                                    SourceFileName = _ProjectFolderName + "\\STORE\\" + _Items[i].Data.InformationData.SoundList[j].SoundFileName;
                                    DestFileName = projectFileName + "\\STORE\\" + _Items[i].Data.InformationData.SoundList[j].SoundFileName;
                                    if (!(File.Exists(SourceFileName)))
                                    {
                                        break;
                                    }
                                    temppath = Path.GetDirectoryName(DestFileName);
                                    if (!(Directory.Exists(temppath)))
                                    {
                                        Directory.CreateDirectory(temppath);
                                    }
                                    File.Copy(SourceFileName, DestFileName, true);
                                }
                            }
                        }
                        // After this save an item's sounds are looked up in STORE rather than TEMP
                        // by CurrentWaveFolderName.
                        _Items[i].WaveTemporaryFolder = false;
                    }
                }
                // Temporary file deletion processing.
                _TempFolderNameFull = null;
                // From here on the project counts as saved: the temporary path is forgotten and
                // _TemporaryFolder is false.
                _TemporaryFolder = false;
                strBuf = projectFileName.Split('\\', '/');
                // The .rnp takes the target's last path element: "D:\Work\Site1" gives
                // "D:\Work\Site1\Site1.rnp".
                rnpFileName = projectFileName + "\\" + strBuf[strBuf.Length - 1] + ".rnp";
                // Data saving process.
                for (i = 0; i < _Items.Count; i++)
                {
                    // Data file saving process.
                    if (_Items[i].TemporaryFolder)
                    {
                        // Items added since the last save, under a new name: the .dat with its
                        // .da1 to .da3 siblings and the freshly written information XML go from
                        // the old TEMP into the new DATA, and also into the new TEMP so the
                        // working copy there matches.
                        if (_ProjectFolderName != projectFileName && _ProjectFolderName != null)
                        {
                            SourceFileName = _ProjectFolderName + "\\TEMP\\" + _Items[i].StoreDataFileName;
                            DestFileName = projectFileName + "\\DATA\\" + _Items[i].StoreDataFileName;
                            DataFileCopy(SourceFileName, DestFileName);

                            SourceFileName = _ProjectFolderName + "\\TEMP\\" + _Items[i].StoreDataInfoFileName;
                            // The information XML is rewritten from memory before copying, so
                            // edits since the last TempSaveData are included.
                            _Items[i].Data.InformationData.SaveToXML(SourceFileName);
                            DestFileName = projectFileName + "\\DATA\\" + _Items[i].StoreDataInfoFileName;
                            File.Copy(SourceFileName, DestFileName, true);
                            SourceFileName = _ProjectFolderName + "\\TEMP\\" + _Items[i].StoreDataFileName;
                            DestFileName = projectFileName + "\\TEMP\\" + _Items[i].StoreDataFileName;
                            DataFileCopy(SourceFileName, DestFileName);
                            SourceFileName = _ProjectFolderName + "\\TEMP\\" + _Items[i].StoreDataInfoFileName;
                            DestFileName = projectFileName + "\\TEMP\\" + _Items[i].StoreDataInfoFileName;
                            File.Copy(SourceFileName, DestFileName, true);
                        }
                        else
                        {
                            // Same folder, or a first save from the temporary folder whose files
                            // now sit under projectFileName: TEMP is copied into DATA in place.
                            SourceFileName = projectFileName + "\\TEMP\\" + _Items[i].StoreDataFileName;
                            DestFileName = projectFileName + "\\DATA\\" + _Items[i].StoreDataFileName;
                            DataFileCopy(SourceFileName, DestFileName);
                            SourceFileName = projectFileName + "\\TEMP\\" + _Items[i].StoreDataInfoFileName;
                            _Items[i].Data.InformationData.SaveToXML(SourceFileName);
                            DestFileName = projectFileName + "\\DATA\\" + _Items[i].StoreDataInfoFileName;
                            File.Copy(SourceFileName, DestFileName, true);
                        }
                    }
                    else
                    {
                        // Previously saved items under a new name are copied from the old TEMP
                        // into the new DATA and TEMP; in every case their information XML in DATA
                        // is then rewritten from memory.
                        if (_ProjectFolderName != projectFileName && _ProjectFolderName != null)
                        {
                            SourceFileName = _ProjectFolderName + "\\TEMP\\" + _Items[i].StoreDataFileName;
                            DestFileName = projectFileName + "\\DATA\\" + _Items[i].StoreDataFileName;
                            DataFileCopy(SourceFileName, DestFileName);
                            SourceFileName = _ProjectFolderName + "\\TEMP\\" + _Items[i].StoreDataInfoFileName;
                            DestFileName = projectFileName + "\\DATA\\" + _Items[i].StoreDataInfoFileName;
                            File.Copy(SourceFileName, DestFileName, true);
                            SourceFileName = _ProjectFolderName + "\\TEMP\\" + _Items[i].StoreDataFileName;
                            DestFileName = projectFileName + "\\TEMP\\" + _Items[i].StoreDataFileName;
                            DataFileCopy(SourceFileName, DestFileName);
                            SourceFileName = _ProjectFolderName + "\\TEMP\\" + _Items[i].StoreDataInfoFileName;
                            DestFileName = projectFileName + "\\TEMP\\" + _Items[i].StoreDataInfoFileName;
                            File.Copy(SourceFileName, DestFileName, true);
                        }
                        DestFileName = projectFileName + "\\DATA\\" + _Items[i].StoreDataInfoFileName;
                        _Items[i].Data.InformationData.SaveToXML(DestFileName);
                    }
                    // Everything now lives in DATA, so the item is no longer marked as temporary.
                    _Items[i].TemporaryFolder = false;
                }
                // Switched only after the copy loop, because the loop reads _ProjectFolderName as
                // the source location. SaveToXML then writes the .rnp and SetFileAttributes locks
                // it, recording it in ProtectProjectName.
                _ProjectFolderName = projectFileName;
                // RNP file save processing.
                SaveToXML(rnpFileName);
                // Set the RNP file read only.
                SetFileAttributes(rnpFileName, true);

            }
            finally
            {
                Cursor.Current = oldCursor;
            }

        }

        /// <summary>
        /// Resaves into the current project folder; a project that has never been saved (null or
        /// empty folder) is left untouched.
        /// </summary>
        public void SaveProjectFileOverwrite()
        {
            if (_ProjectFolderName == null)
            {
                return;
            }
            if (_ProjectFolderName == "")
            {
                return;
            }
            SaveProjectFile(_ProjectFolderName);
        }
        /// <summary>
        /// Checkpoints a temporary project in place: rewrites its .rnp and each item's information
        /// XML. Does nothing when no temporary folder exists.
        /// </summary>
        public void SaveProjectFile()
        {
            if (_TempFolderNameFull == null)
            {
                return;
            }
            string[] strBuf;
            string rnpFileName;
            int i;

            string foldername;
            string pathname;

            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // RNP file save processing.
                foldername = Path.GetDirectoryName(_TempFolderNameFull);
                // _TempFolderNameFull ends with a backslash, so GetDirectoryName returns the
                // folder itself and its last element names the .rnp: "...\abc\" gives
                // "...\abc\abc.rnp", the same file Cleanup and SaveProjectFile(string) use.
                strBuf = foldername.Split('\\', '/');
                rnpFileName = _TempFolderNameFull + strBuf[strBuf.Length - 1] + ".rnp";
                // The read-only flag is cleared to allow the overwrite and set again afterwards,
                // which also records the file in ProtectProjectName.
                SetFileAttributes(rnpFileName, false);
                SaveToXML(rnpFileName);
                SetFileAttributes(rnpFileName, true);

                strBuf = _TempFolderNameFull.Split('\\', '/');
                rnpFileName = _TempFolderNameFull + "\\" + strBuf[strBuf.Length - 1] + ".rnp";
                // Data saving process.
                for (i = 0; i < _Items.Count; i++)
                {
                    // Data file saving process.
                    if (_Items[i].TemporaryFolder)
                        pathname = CurrentFolderName + "TEMP\\" + _Items[i].StoreDataInfoFileName;
                    else
                        pathname = CurrentFolderName + "DATA\\" + _Items[i].StoreDataInfoFileName;

                    // CurrentFolderName ends with a separator, so "TEMP\" or "DATA\" is appended
                    // directly; items still marked temporary are written into TEMP, the rest into
                    // DATA.
                    _Items[i].Data.InformationData.SaveToXML(pathname);
                }
            }
            finally
            {
                Cursor.Current = oldCursor;
            }

        }
        #endregion

        #region The file-open processing of project file
        /// <summary>
        ///   The file-open processing of project file
        /// </summary>
        /// <remarks>
        ///   The file-open processing of project file
        /// </remarks>
        /// <returns>None</returns>
        public void LoadProjectFile(string projectFileName)
        {
            
            // Opens the project in folder projectFileName, or in the folder containing it when a
            // file such as the .rnp is given. It reads the .rnp, reloads each item's information
            // and cut-down data from DATA (saved) or TEMP (temporary), copies DATA into TEMP as
            // the working copy and locks the .rnp read-only.
            Common.HaspCheck();
            Init();

            // LoadFromXML calls Init again and then takes _TemporaryFolder from the file, so these
            // values only hold until then.
            _TempFolderNameFull = null;
            _TemporaryFolder = false;
            string[] strBuf;
            string rnpFileName;
            int i;
            string DestFileName;
            string sourcePath, destinationPath;

            FileAttributes attr;

            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            // Progress bar display
            ProcessInformation(ProcessType.ProjectLoad, 0, 0);
            Application.DoEvents();
            // The .rnp of the previously open project is unlocked first. When nothing was
            // protected, ProtectProjectName is null, passes this test, and SetFileAttributes finds
            // no file.
            if (ProtectProjectName != "")
            {
                SetFileAttributes(ProtectProjectName, false);
            }
            try
            {
                // File attribute check
                try
                {
                    attr = System.IO.File.GetAttributes(projectFileName);

                    // projectFileName may be the project folder or a file inside it, such as the
                    // .rnp. Either way _ProjectFolderName, and projectFileName from here on,
                    // become the folder.
                    if ((attr & FileAttributes.Directory) == FileAttributes.Directory)
                    {
                        _ProjectFolderName = projectFileName;
                    }
                    else
                    {
                        _ProjectFolderName = Path.GetDirectoryName(projectFileName);
                        projectFileName = _ProjectFolderName;
                    }
                }
                catch
                {
                    // A path that does not exist or cannot be read is reported as DataNon.
                    throw new StoreDataException(Drameza.ELVERIX.AS60.StoreError.DataNon);
                }
                // The last path element names the project; with a trailing separator the element
                // before it is used, and if that is empty too the load fails with NonFile in the
                // temporary state.
                strBuf = _ProjectFolderName.Split('\\', '/');
                string ppjName = strBuf[strBuf.Length - 1];
                if (ppjName == "")
                {
                    ppjName = strBuf[strBuf.Length - 2];
                    if (ppjName == "")
                    {
                        _ProjectFolderName = null;
                        _TemporaryFolder = true;
                        throw new StoreDataException(Drameza.ELVERIX.AS60.StoreError.NonFile);
                    }
                }
                // The .rnp is <folder>\<name>.rnp. If it is already read-only, loading is refused
                // with Busy and the state is reset to temporary.
                rnpFileName = _ProjectFolderName + "\\" + ppjName + ".rnp";
                // Data loading process.
                if (GetFileAttributes(rnpFileName))
                {
                    _ProjectFolderName = null;
                    _TemporaryFolder = true;
                    throw new StoreDataException(Drameza.ELVERIX.AS60.StoreError.Busy);
                }
                // Rebuilds the item list and review state from the .rnp, including
                // _TemporaryFolder; a version newer than the supported one throws VersionError.
                LoadFromXML(rnpFileName);

                string readpath;
                // A project saved from the temporary area reopens as temporary: its folder becomes
                // _TempFolderNameFull with a trailing backslash and _ProjectFolderName is cleared,
                // so SaveProjectFileOverwrite will then do nothing. Its data is read from TEMP;
                // saved projects read from DATA.
                if (_TemporaryFolder)
                {
                    if (!projectFileName.EndsWith("\\"))
                    {
                        _TempFolderNameFull = projectFileName + "\\";
                    }
                    else
                    {
                        _TempFolderNameFull = projectFileName;
                    }
                    _ProjectFolderName = null;
                    _TemporaryFolder = true;
                    readpath = _TempFolderNameFull + "TEMP\\";
                }
                else
                {
                    readpath = _ProjectFolderName + "\\DATA\\";
                }
                // Progress is scaled to ten units per item: with 5 items ProgressUpperCount is 50
                // and item 2 sets ProgressUpperIndex to 20. StoreEvent is raised directly here,
                // not through ProcessInformation, so these particular events cannot cancel.
                _ConversionEventArgs.ProgressUpperCount = _Items.Count * 10;
                _ConversionEventArgs.ProgressUpperIndex = 0;
                _ConversionEventArgs.StoreType = ProcessType.ProjectCount;
                _ConversionEventArgs.ProgressCount = 0;
                _ConversionEventArgs.ProgressIndex = 0;
                if (StoreEvent != null)
                {
                    StoreEvent(this, _ConversionEventArgs);
                }
                // Save File Read
                for (i = 0; i < _Items.Count; i++)
                {
                    _ConversionEventArgs.ProgressUpperIndex = i * 10;
                    _ConversionEventArgs.StoreType = ProcessType.ProjectCount;
                    if (StoreEvent != null)
                    {
                        StoreEvent(this, _ConversionEventArgs);
                    }
                    // Items whose .rnp Name was empty have no Data and are skipped.
                    if (_Items[i].Data != null)
                    {
                        // The handler is attached only for the two loads and removed again;
                        // removing with a new delegate works because delegates for the same method
                        // and target compare equal.
                        _Items[i].Data.InformationData.StoreEvent += new StoreHandler(this.StoreProcessing);
                        _Items[i].Data.InformationData.LoadFromXML(readpath + _Items[i].StoreDataInfoFileName);
                        // The cut-down data is read from the .dat name without its extension in
                        // the same folder.
                        _Items[i].Data.CutDownLoadFromFile(readpath + Path.GetFileNameWithoutExtension(_Items[i].StoreDataFileName));
                        _Items[i].WaveTemporaryFolder = false;
                        _Items[i].Data.InformationData.StoreEvent -= new StoreHandler(this.StoreProcessing);
                        // VX55RT and VX57RT items need HaspInfo's VX55RT flag or DemoMode;
                        // otherwise the whole load fails with CheckOff and the project is reset to
                        // empty.
                        if (_Items[i].Data.InformationData.MachineName == MachineType.VX55RT ||
                            _Items[i].Data.InformationData.MachineName == MachineType.VX57RT)
                        {
                            if (HaspInfo.Instance().VX55RT == false && HaspInfo.Instance().DemoMode == false)
                            {
                                throw new StoreDataException(StoreError.CheckOff);
                            }
                        }
                    }
                }
                // Progress step before the working copy is refreshed; a subscriber can still
                // cancel here.
                ProcessInformation(ProcessType.ProjectTmep, 0, 0);
                // 一時フォルダの作成
                sourcePath = projectFileName + "\\TEMP\\";
                destinationPath = projectFileName + "\\DATA\\";
                // As in the other CopyDirectory calls, the first argument is the source: DATA is
                // copied into TEMP. projectFileName is the folder here, reassigned above when a
                // file was given.
                FileOperation.CopyDirectory(destinationPath, sourcePath);

                // Finds the first item flagged ReportVisble; i equals Count when there is none.
                for (i = 0; i < _Items.Count; i++)
                {
                    if (_Items[i].ReportVisble)
                        break;
                }
                // Set the RNP file read only.
                SetFileAttributes(rnpFileName, true);
                // In Report mode a project without any report-visible item is rejected with
                // ReportOff, after its .rnp has already been locked and its items loaded.
                if (i == _Items.Count && _ApplicationType == ApplicationType.Report)
                {
                    throw new StoreDataException(StoreError.ReportOff);
                }
            }
            catch (StoreDataException ex)
            {
                // Cancel and CheckOff reset the project to an empty temporary state before
                // rethrowing. Other codes, such as DataNon, NonFile, Busy, VersionError or
                // ReportOff, are rethrown with whatever state was reached.
                if (ex.StoreException == StoreError.Cancel)
                {
                    Init();
                    _Items.Clear();
                    _ProjectFolderName = null;
                    _TemporaryFolder = true;
                    throw new StoreDataException(ex.StoreException);
                }
                if (ex.StoreException == StoreError.CheckOff)
                {
                    Init();
                    _Items.Clear();
                    _ProjectFolderName = null;
                    _TemporaryFolder = true;
                    throw new StoreDataException(ex.StoreException);
                }
                throw new StoreDataException(ex.StoreException);
            }
            catch
            {   // File read error or create error
                // Any other failure, such as malformed XML, an unknown enum name or a missing data
                // file, resets the state and is reported as NonFile.
                Init();
                _Items.Clear();
                _ProjectFolderName = null;
                _TemporaryFolder = true;
                throw new StoreDataException(Drameza.ELVERIX.AS60.StoreError.NonFile);
            }
            finally
            {
                // Closes the progress display, restores the cursor and clears ShellExe whether or
                // not loading succeeded.
                ProcessInformation(ProcessType.Close, 100, 100);
                Application.DoEvents();
                Cursor.Current = oldCursor;
                ShellExe = false;
            }
        }
        #endregion
        #region Register move processing
        /// <summary>
        ///   Migration processing
        /// </summary>
        /// <remarks>
        ///   Migration processing
        /// </remarks>
        /// <returns>None</returns>
        public void Move(int index1, int index2)
        {
            // Swaps the contents of two slots by Assign through a scratch item, then swaps any
            // CopyIndex references so that copies keep pointing at their source: swapping 1 and 3
            // turns a CopyIndex of 3 into 1 and one of 1 into 3.
            int i;
            AS60ConversionProjectItem buffer = new AS60ConversionProjectItem();

            buffer.Assign(_Items[index1]);
            _Items[index1].Assign(_Items[index2]);
            _Items[index2].Assign(buffer);

            for (i = 0; i < _Items.Count; i++)
            {
                if (_Items[i].CopyIndex == index1)
                {
                    _Items[i].CopyIndex = index2;
                }
                else if (_Items[i].CopyIndex == index2)
                {
                    _Items[i].CopyIndex = index1;
                }
            }
            buffer = null;
        }
        #endregion

        #region Registered data deletion routine
        /// <summary>
        ///   Registered data deletion routine
        /// </summary>
        /// <remarks>
        ///   Registered data deletion routine
        /// </remarks>
        /// <returns>None</returns>
        public void Delete(int index)
        {
            // Removes an item by moving it to the end through successive swaps and deleting the
            // last slot, so the other items keep their order and each Move remaps CopyIndex
            // values. Deleting 1 of 4 runs Move(1,2), Move(2,3) and deletes slot 3, leaving the
            // old order 0, 2, 3. An index at or beyond Count is ignored; index must not be
            // negative.
            if (index < _Items.Count)
            {
                if (_Items.Count > 1)
                {
                    for (int i = index; i < (_Items.Count - 1); i++)
                    {
                        Move(i, i + 1);
                    }
                    _Items.Delete(_Items.Count - 1);
                }
                else
                {
                    _Items.Delete(index);
                }
            }
        }
        #endregion

        #region Copy routine
        /// <summary>
        ///   Copy routine
        /// </summary>
        /// <remarks>
        ///   Copy routine
        /// </remarks>
        /// <returns>None</returns>
        public void Copy(int index)
        {
            // Appends a duplicate of item index whose CopyIndex points back at the source slot. An
            // index beyond the list is ignored; a full list throws OverArea.
            AS60ConversionProjectItem buffer = new AS60ConversionProjectItem();

            if (index < _Items.Count)
            {
                if (_Items.Count != CommonConst.GraphMaxCount)
                {
                    buffer.Assign(_Items[index]);
                    buffer.CopyIndex = index;

                    _Items.AddItem(buffer, _ApplicationType);
                }
                else
                {
                    throw new StoreDataException(Drameza.ELVERIX.AS60.StoreError.OverArea);
                }
            }
        }
        #endregion

        #region Joint processing
        /// <summary>
        ///   Joint processing
        /// </summary>
        /// <remarks>
        ///   Joint processing
        /// </remarks>
        /// <returns>None</returns>
        public void MergeCheck(int index1, int index2)
        {
            // Validates a planned join of two items. When the later-starting item begins before
            // the earlier one ends, the ranges overlap and the check passes at once. Otherwise the
            // gap between the earlier item's end and the later-ending item's start may be at most
            // 30 hours: an item ending at 08:00 and another starting at 16:00 the next day (32
            // hours) throws LengthError.
            TimeSpan ts;
            JoinItem JItem = new JoinItem();

            if (_Items[index1].Data.InformationData.StartDate < _Items[index2].Data.InformationData.StartDate)
            {
                // index1 starts first: a negative gap from its end to index2's start means the two
                // ranges overlap.
                ts = _Items[index2].Data.InformationData.StartDate - _Items[index1].Data.InformationData.EndDate;
                if (ts.TotalMilliseconds < 0)
                {
                    return;
                }
            }
            else
            {
                ts = _Items[index1].Data.InformationData.StartDate - _Items[index2].Data.InformationData.EndDate;
                if (ts.TotalMilliseconds < 0)
                {
                    return;
                }
            }

            DateTime dt1;
            DateTime dt2;

            // dt1 is the end of the earlier-starting item and dt2 the start of the later-ending
            // one.
            if (_Items[index1].Data.InformationData.StartDate < _Items[index2].Data.InformationData.StartDate)
            {
                dt1 = _Items[index1].Data.InformationData.EndDate;

            }
            else
            {
                dt1 = _Items[index2].Data.InformationData.EndDate;

            }
            if (_Items[index1].Data.InformationData.EndDate > _Items[index2].Data.InformationData.EndDate)
            {
                dt2 = _Items[index1].Data.InformationData.StartDate;

            }
            else
            {
                dt2 = _Items[index2].Data.InformationData.StartDate;
            }
            ts = dt2 - dt1;

            if (ts.TotalHours > 30)
            {
                throw new MergeDataException(MergeError.LengthError);
            }
        }
        /// <summary>
        /// Joins item index2 into index1 and removes index2. ov turns false when the
        /// earlier-starting item also ends later, so its range contains the other; only when
        /// neither range contains the other are the data files merged and the review and report
        /// ranges reset.
        /// </summary>
        public void Merge(int index1, int index2)
        {
            string fileName1;
            string fileName2;
            string tempFileName;
            JoinItem JItem = new JoinItem();

            bool ov = true;

            if (_Items[index1].Data.InformationData.StartDate < _Items[index2].Data.InformationData.StartDate)
            {
                if (_Items[index1].Data.InformationData.EndDate > _Items[index2].Data.InformationData.EndDate)
                {
                    ov = false;
                }
            }
            else
            {
                if (_Items[index2].Data.InformationData.EndDate > _Items[index1].Data.InformationData.EndDate)
                {
                    ov = false;
                }
            }

            try
            {
                // Both data files are taken from the current TEMP folder.
                fileName1 = CurrentFolderName + "TEMP\\" + _Items[index1].StoreDataFileName;
                fileName2 = CurrentFolderName + "TEMP\\" + _Items[index2].StoreDataFileName;
                // When index2 starts first, index1's data is merged forward into index2's file
                // using the VM, NL43 or generic variant by machine type, and index2 takes index1's
                // end date.
                if (_Items[index1].Data.InformationData.StartDate > _Items[index2].Data.InformationData.StartDate)
                {
                    if (ov)
                    {
                        if (_Items[index1].Data.InformationData.MachineName == MachineType.VM55 ||
                            _Items[index1].Data.InformationData.MachineName == MachineType.VM57)
                        {
                            _Items[index1].Data.MergeDataFileForwardVM(_Items[index2].Data.InformationData.StartDate, _Items[index2].Data.InformationData.EndDate,
                                _Items[index1].Data.InformationData.StartDate, _Items[index1].Data.InformationData.EndDate,
                                fileName2, fileName1, _Items[index2].Data.InformationData);
                            _Items[index2].Data.InformationData.EndDate = _Items[index1].Data.InformationData.EndDate;
                        }
                        else if (Common.IsNL43Series(_Items[index1].Data.InformationData.MachineName))
                        {
                            _Items[index1].Data.MergeDataFileForwardNL43(_Items[index2].Data.InformationData.StartDate, _Items[index2].Data.InformationData.EndDate,
                                _Items[index1].Data.InformationData.StartDate, _Items[index1].Data.InformationData.EndDate,
                                fileName2, fileName1, _Items[index2].Data.InformationData);
                            _Items[index2].Data.InformationData.EndDate = _Items[index1].Data.InformationData.EndDate;
                        }
                        else
                        {
                            _Items[index1].Data.MergeDataFileForward(_Items[index2].Data.InformationData.StartDate, _Items[index2].Data.InformationData.EndDate,
                                _Items[index1].Data.InformationData.StartDate, _Items[index1].Data.InformationData.EndDate,
                                fileName2, fileName1, _Items[index2].Data.InformationData);
                            _Items[index2].Data.InformationData.EndDate = _Items[index1].Data.InformationData.EndDate;
                        }
                    }
                    // index2's information absorbs index1's lists; Move then puts the merged item
                    // into slot index1, and Delete removes the old index1 content now sitting in
                    // slot index2.
                    _Items[index2].Data.InformationData.MergeListInsert(_Items[index1].Data.InformationData);
                    _Items[index2].Data.InformationData.MergeAssign(_Items[index1].Data.InformationData);

                    Move(index2, index1);
                    Delete(index2);
                    // The join is recorded on the merged item: fileName1 as parent and fileName2
                    // as child.
                    JItem.ParentFileName = fileName1;
                    JItem.ChildFileName = fileName2;
                    _Items[index1].Data.InformationData.JoinDataList.AddItem(JItem);
                    if (ov)
                    {
                        _Items[index1].Analysis.ReviewStartDate = _Items[index1].Data.InformationData.StartDate;
                        _Items[index1].Analysis.ReviewEndDate = _Items[index1].Data.InformationData.EndDate;
                        _Items[index1].Analysis.ReviewSelectStartDate = _Items[index1].Data.InformationData.StartDate;
                        _Items[index1].Analysis.ReviewSelectEndDate = _Items[index1].Data.InformationData.EndDate;

                        _Items[index1].Report.DailyStartDate = _Items[index1].Data.InformationData.StartDate;
                        _Items[index1].Report.DailyEndDate = _Items[index1].Data.InformationData.StartDate;
                        _Items[index1].Report.PeriodStartDate = _Items[index1].Data.InformationData.StartDate;
                        _Items[index1].Report.PeriodEndDate = _Items[index1].Data.InformationData.EndDate;
                    }

                    // The merged item is marked temporary, its information XML is written to TEMP,
                    // and its cut-down data is rebuilt from the merged data file and then reloaded
                    // under the item's own data name.
                    _Items[index1].TemporaryFolder = true;
                    TempSaveData(index1);
                    _Items[index1].Data.CutDown.Clear(); // 前のデータが残っていることがあるので、追加の前にデータを解放する。
                    tempFileName = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(fileName2), System.IO.Path.GetFileNameWithoutExtension(fileName2));
                    _Items[index1].Data.AS60CutDownData(_Items[index1].Data, tempFileName);

                    tempFileName = CurrentFolderName + "TEMP\\" + System.IO.Path.GetFileNameWithoutExtension(_Items[index1].StoreDataFileName);
                    _Items[index1].Data.CutDownLoadFromFile(tempFileName);

                }
                else
                {
                    // When index1 starts first, index2's data is merged back into index1's file
                    // with the matching variant and index1's information absorbs index2's lists
                    // before index2 is deleted.
                    if (ov)
                    {
                        if (_Items[index1].Data.InformationData.MachineName == MachineType.VM55 ||
                            _Items[index1].Data.InformationData.MachineName == MachineType.VM57)
                        {
                            _Items[index1].Data.MergeDataFileBackVM(_Items[index1].Data.InformationData.StartDate, _Items[index1].Data.InformationData.EndDate,
                                _Items[index2].Data.InformationData.StartDate, _Items[index2].Data.InformationData.EndDate,
                                fileName1, fileName2, _Items[index2].Data.InformationData);
                        }
                        else if (Common.IsNL43Series(_Items[index1].Data.InformationData.MachineName))
                        {
                            _Items[index1].Data.MergeDataFileBackNL43(_Items[index1].Data.InformationData.StartDate, _Items[index1].Data.InformationData.EndDate,
                                _Items[index2].Data.InformationData.StartDate, _Items[index2].Data.InformationData.EndDate,
                                fileName1, fileName2, _Items[index2].Data.InformationData);
                        }
                        else
                        {
                            _Items[index1].Data.MergeDataFileBack(_Items[index1].Data.InformationData.StartDate, _Items[index1].Data.InformationData.EndDate,
                                _Items[index2].Data.InformationData.StartDate, _Items[index2].Data.InformationData.EndDate,
                                fileName1, fileName2, _Items[index2].Data.InformationData);
                        }
                    }
                    _Items[index1].Data.InformationData.MergeList(_Items[index2].Data.InformationData);
                    _Items[index1].Data.InformationData.MergeAssign(_Items[index2].Data.InformationData);
                    Delete(index2);
                    JItem.ParentFileName = fileName1;
                    JItem.ChildFileName = fileName2;
                    _Items[index1].Data.InformationData.JoinDataList.AddItem(JItem);
                    if (ov)
                    {
                        _Items[index1].Analysis.ReviewStartDate = _Items[index1].Data.InformationData.StartDate;
                        _Items[index1].Analysis.ReviewEndDate = _Items[index1].Data.InformationData.EndDate;
                        _Items[index1].Analysis.ReviewSelectStartDate = _Items[index1].Data.InformationData.StartDate;
                        _Items[index1].Analysis.ReviewSelectEndDate = _Items[index1].Data.InformationData.EndDate;

                        _Items[index1].Report.DailyStartDate = _Items[index1].Data.InformationData.StartDate;
                        _Items[index1].Report.DailyEndDate = _Items[index1].Data.InformationData.StartDate;
                        _Items[index1].Report.PeriodStartDate = _Items[index1].Data.InformationData.StartDate;
                        _Items[index1].Report.PeriodEndDate = _Items[index1].Data.InformationData.EndDate;
                    }

                    _Items[index1].TemporaryFolder = true;
                    TempSaveData(index1);
                    _Items[index1].Data.CutDown.Clear(); // 前のデータが残っていることがあるので、追加の前にデータを解放する。
                    // In this order the merged data lives in fileName1, so the cut-down data is
                    // rebuilt from its base name.
                    tempFileName = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(fileName1), System.IO.Path.GetFileNameWithoutExtension(fileName1));
                    _Items[index1].Data.AS60CutDownData(_Items[index1].Data, tempFileName);

                    tempFileName = CurrentFolderName + "TEMP\\" + System.IO.Path.GetFileNameWithoutExtension(_Items[index1].StoreDataFileName);
                    _Items[index1].Data.CutDownLoadFromFile(tempFileName);
                }
            }
            catch
            {
                // Any failure, including one inside the merge helpers, is reported as
                // StoreError.Error.
                throw new StoreDataException(Drameza.ELVERIX.AS60.StoreError.Error);
            }
        }
        #endregion
        #region Marker conversion processing
        /// <summary>
        ///   Marker conversion processing
        /// </summary>
        /// <remarks>
        ///   Marker conversion processing
        /// </remarks>
        /// <returns>None</returns>
        public void MarkerConvert(int index)
        {
            // Turns all four numbered markers, user markers and pause areas into invalid areas,
            // then persists only the item's information XML through TempSaveData.
            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                DataSup dSup;
                dSup = DataSup.Marker1;
                dSup |= DataSup.Marker2;
                dSup |= DataSup.Marker3;
                dSup |= DataSup.Marker4;
                dSup |= DataSup.UserMarker;
                dSup |= DataSup.Pause;
                _Items[index].Data.MarkerToInvalidArea(dSup);

                TempSaveData(index);
            }
            finally
            {
                Cursor.Current = oldCursor;
            }
        }
        /// <summary>
        /// Same as above with caller-chosen DataSup flags.
        /// </summary>
        public void MarkerConvert(int index, DataSup dSup)
        {
            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                _Items[index].Data.MarkerToInvalidArea(dSup);
                TempSaveData(index);
            }
            finally
            {
                Cursor.Current = oldCursor;
            }
        }
        #endregion
        #region Invildarea setting processing
        /// <summary>
        ///   Invildarea setting processing
        /// </summary>
        /// <remarks>
        ///   Invildarea setting processing
        /// </remarks>
        /// <returns>None</returns>
        public void InvalidArea(int index, DateTime startDate, DateTime endDate, bool Invalid)
        {
            // Marks or clears an invalid range on the item, then saves its information XML to
            // TEMP.
            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                _Items[index].Data.InvalidArea(startDate, endDate, Invalid);
                TempSaveData(index);
            }
            finally
            {
                Cursor.Current = oldCursor;
            }
        }
        #endregion
        #region Usermarkerraresetting
        /// <summary>
        ///   Usermarkerraresetting
        /// </summary>
        /// <remarks>
        ///   Usermarkerraresetting
        /// </remarks>
        /// <returns>None</returns>
        public void UserMarkerArea(int index, DateTime startDate, DateTime endDate, bool Invalid)
        {
            // Marks or clears a user marker range on the item, then saves its information XML to
            // TEMP.
            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                _Items[index].Data.UserMarkerArea(startDate, endDate, Invalid);
                TempSaveData(index);
            }
            finally
            {
                Cursor.Current = oldCursor;
            }
        }
        #endregion

        #region Conversion processing of text
        /// <summary>
        ///   Conversion processing of text
        /// </summary>
        /// <remarks>
        ///   Conversion processing of text
        /// </remarks>
        /// <returns>None</returns>
        public void SelectionDataFromFile(int index, DateTime startDate, DateTime endDate, string fileName, float[] dispLN)
        {
            // Exports the item's data between two dates, accepted in either order, to fileName
            // with the exporter for its machine type; the source is CurrentFolderName plus
            // CurrentStoreDataFileName. SelectTextOut is set during the export so StopFileOutput
            // can cancel it.
            string tempName;
            DateTime dt1;
            DateTime dt2;

            if (startDate < endDate)
            {
                dt1 = startDate;
                dt2 = endDate;
            }
            else
            {
                dt1 = endDate;
                dt2 = startDate;
            }
            // NX42RT, NX62RT, SXA1RT and NA28 share the RT exporter; NA28SLM, VM53A/VM53PA1 and
            // each VM or VX type have their own. The NL43 series and NX43RT/63RT are tested after
            // the explicit types, and all remaining types use OutputDataFile.
            if (_Items[index].Data.InformationData.MachineName == MachineType.NX42RT ||
                _Items[index].Data.InformationData.MachineName == MachineType.NX62RT ||
                _Items[index].Data.InformationData.MachineName == MachineType.SXA1RT ||
                _Items[index].Data.InformationData.MachineName == MachineType.NA28)
            {
                tempName = CurrentFolderName + _Items[index].CurrentStoreDataFileName;
                SelectTextOut = new AS60DataOutputFile(_Items[index].Data, _Items[index].Analysis);
                SelectTextOut.OutputRTDataFile(dt1, dt2, tempName, fileName, dispLN);
                SelectTextOut = null;
            }
            else if (_Items[index].Data.InformationData.MachineName == MachineType.NA28SLM)
            {
                tempName = CurrentFolderName + _Items[index].CurrentStoreDataFileName;
                SelectTextOut = new AS60DataOutputFile(_Items[index].Data, _Items[index].Analysis);
                SelectTextOut.OutputNA28SLMDataFile(dt1, dt2, tempName, fileName, dispLN);
                SelectTextOut = null;
            }
            else if (_Items[index].Data.InformationData.MachineName == MachineType.VM53A ||
                     _Items[index].Data.InformationData.MachineName == MachineType.VM53PA1)
            {
                tempName = CurrentFolderName + _Items[index].CurrentStoreDataFileName;
                SelectTextOut = new AS60DataOutputFile(_Items[index].Data, _Items[index].Analysis);
                SelectTextOut.OutputVM53DataFile(dt1, dt2, tempName, fileName, dispLN);
                SelectTextOut = null;
            }
            else if (_Items[index].Data.InformationData.MachineName == MachineType.VM55)
            {
                tempName = CurrentFolderName + _Items[index].CurrentStoreDataFileName;
                SelectTextOut = new AS60DataOutputFile(_Items[index].Data, _Items[index].Analysis);
                SelectTextOut.OutputVM55DataFile(dt1, dt2, tempName, fileName, dispLN);
                SelectTextOut = null;
            }
            else if (_Items[index].Data.InformationData.MachineName == MachineType.VM57)
            {
                tempName = CurrentFolderName + _Items[index].CurrentStoreDataFileName;
                SelectTextOut = new AS60DataOutputFile(_Items[index].Data, _Items[index].Analysis);
                SelectTextOut.OutputVM57DataFile(dt1, dt2, tempName, fileName, dispLN);
                SelectTextOut = null;
            }
            else if (_Items[index].Data.InformationData.MachineName == MachineType.VX55RT)
            {
                tempName = CurrentFolderName + _Items[index].CurrentStoreDataFileName;
                SelectTextOut = new AS60DataOutputFile(_Items[index].Data, _Items[index].Analysis);
                SelectTextOut.OutputVX55RTDataFile(dt1, dt2, tempName, fileName, dispLN);
                SelectTextOut = null;
            }
            else if (_Items[index].Data.InformationData.MachineName == MachineType.VX57RT)
            {
                tempName = CurrentFolderName + _Items[index].CurrentStoreDataFileName;
                SelectTextOut = new AS60DataOutputFile(_Items[index].Data, _Items[index].Analysis);
                SelectTextOut.OutputVX57RTDataFile(dt1, dt2, tempName, fileName, dispLN);
                SelectTextOut = null;
            }
            else if (Common.IsNL43Series(_Items[index].Data.InformationData.MachineName))
            {
                tempName = CurrentFolderName + _Items[index].CurrentStoreDataFileName;
                SelectTextOut = new AS60DataOutputFile(_Items[index].Data, _Items[index].Analysis);
                SelectTextOut.OutputNL43DataFile(dt1, dt2, tempName, fileName, dispLN);
                SelectTextOut = null;
            }
            else if (Common.IsNX43RT63RT(_Items[index].Data.InformationData.MachineName))
            {
                tempName = CurrentFolderName + _Items[index].CurrentStoreDataFileName;
                SelectTextOut = new AS60DataOutputFile(_Items[index].Data, _Items[index].Analysis);
                SelectTextOut.OutputNX43RTDataFile(dt1, dt2, tempName, fileName, dispLN);
                SelectTextOut = null;
            }
            else
            {
                tempName = CurrentFolderName + _Items[index].CurrentStoreDataFileName;
                SelectTextOut = new AS60DataOutputFile(_Items[index].Data, _Items[index].Analysis);
                SelectTextOut.OutputDataFile(dt1, dt2, tempName, fileName, dispLN);
                SelectTextOut = null;
            }
        }
        /// <summary>
        /// Does nothing when no export is running.
        /// </summary>
        public void StopFileOutput()
        {
            if (SelectTextOut != null)
            {
                SelectTextOut.SetFileOutputCancel();
            }
        }
        #endregion
        #region Cursor moving location
        /// <summary>
        ///   Cursor moving location
        /// </summary>
        /// <remarks>
        ///   Cursor moving location
        /// </remarks>
        /// <returns>None</returns>
        public DateTime NextCursorLocation(int index, DateTime cursorDate)
        {
            // Returns the cursor one step after cursorDate, or cursorDate itself when the step
            // reaches EndDate. Leq data with an interval time steps one interval, except SXA1RT
            // with sampling on; SXA1RT Leq data with an interval list skips over gaps; all other
            // data steps one sampling cycle.
            AS60ConversionItem Item = CursorLocation(index, CutDownType.CutDown4, cursorDate, false);
            DateTime putDate;
            DateTime putBefore;

            TimeSpan ts;
            int I;
            Double t1, t2;
            DateTime af;
            SupDataItem supItem;

            if (_Items[index].Data.InformationData.MeasurementMode == StoreMeasurementMode.Leq &&
                _Items[index].Data.InformationData.GetIntervalTime > 0)
            {
                if (_Items[index].Data.InformationData.MachineName == MachineType.SXA1RT &&
                    _Items[index].Data.InformationData.SamplingCycle != "Off" &&
                    _Items[index].Data.InformationData.GetIntervalTime > 0)
                {
                    putDate = Common.AddDateTimeSampling(_Items[index].Data.InformationData.MachineName, cursorDate, _Items[index].Data.InformationData.GetSamplingCycle, 1);
                    ts = putDate - _Items[index].Data.InformationData.StartDate;
                    t1 = Common.StringTimeDoubleParse(_Items[index].Data.InformationData.SamplingCycle);
                    t2 = _Items[index].Data.InformationData.GetIntervalTime;
                    // Example with GetSamplingCycle 100, SamplingCycle parsing to 1000 and
                    // interval 60000: a step landing 1000 ms after StartDate lies in interval 0,
                    // whose sampled part ends at 900 ms, so the cursor jumps to StartDate + 60000,
                    // the first sample of the next interval.
                    I = (int)Math.Floor(ts.TotalMilliseconds / t2);
                    putBefore = _Items[index].Data.InformationData.StartDate.AddMilliseconds(t2 * I);
                    af = putBefore.AddMilliseconds(t1 - _Items[index].Data.InformationData.GetSamplingCycle);
                    if (!(putBefore <= putDate && af >= putDate))
                    {
                        putDate = _Items[index].Data.InformationData.StartDate.AddMilliseconds(t2 * (I + 1));
                    }
                    // The chosen time is then replaced by the EventDateTime of the item
                    // CursorLocation returns for it.
                    Item = CursorLocation(index, CutDownType.CutDown4, putDate, false);
                    putDate = Item.EventDateTime;
                }
                else
                    putDate = Common.AddDateTimeSampling(_Items[index].Data.InformationData.MachineName, cursorDate, _Items[index].Data.InformationData.GetIntervalTime, 1);
            }
            else if (_Items[index].Data.InformationData.MachineName == MachineType.SXA1RT &&
                     _Items[index].Data.InformationData.SXA1IntervalList.Count > 0 &&
                     _Items[index].Data.InformationData.MeasurementMode == StoreMeasurementMode.Leq)
            {
                supItem = new SupDataItem();
                putDate = Common.AddDateTimeSampling(_Items[index].Data.InformationData.MachineName, cursorDate, _Items[index].Data.InformationData.GetSamplingCycle, 1);
                // A non-empty range returned by IsExistSXA1Data means the step landed in a gap,
                // and the cursor jumps to the gap's end; an empty range (start equal to end) keeps
                // the step after snapping it to recorded data.
                supItem = _Items[index].Data.InformationData.SXA1IntervalList.IsExistSXA1Data(putDate, _Items[index].Data.InformationData.GetSamplingCycle);
                if (supItem.StartDate != supItem.EndDate)
                {
                    putDate = supItem.EndDate;
                }
                else
                {
                    Item = CursorLocation(index, CutDownType.CutDown4, putDate, false);
                    putDate = Item.EventDateTime;
                }
            }
            else
                putDate = Common.AddDateTimeSampling(_Items[index].Data.InformationData.MachineName, cursorDate, _Items[index].Data.InformationData.GetSamplingCycle, 1);

            // A step at or beyond EndDate leaves the cursor where it was, matching
            // CursorLocation's StartDate <= time < EndDate test.
            if (putDate >= _Items[index].Data.InformationData.EndDate)
            {
                return cursorDate;
            }

            return putDate;
        }
        /// <summary>
        ///   Cursor moving location
        /// </summary>
        /// <remarks>
        ///   Cursor moving location
        /// </remarks>
        /// <returns>None</returns>
        public DateTime PreviousCursorLocation(int index, DateTime cursorDate)
        {
            // Mirror of NextCursorLocation stepping backwards; a result before StartDate returns
            // cursorDate unchanged.
            DateTime putDate;
            DateTime getFrom;

            TimeSpan ts;
            int I;
            Double t1, t2;
            DateTime af;
            SupDataItem supItem;

            if (_Items[index].Data.InformationData.MeasurementMode == StoreMeasurementMode.Leq &&
                _Items[index].Data.InformationData.GetIntervalTime > 0)
            {
                if (_Items[index].Data.InformationData.MachineName == MachineType.SXA1RT &&
                    _Items[index].Data.InformationData.SamplingCycle != "Off" &&
                    _Items[index].Data.InformationData.GetIntervalTime > 0)
                {
                    putDate = Common.AddDateTimeSampling(_Items[index].Data.InformationData.MachineName, cursorDate, _Items[index].Data.InformationData.GetSamplingCycle, -1);
                    ts = putDate - _Items[index].Data.InformationData.StartDate;
                    t1 = Common.StringTimeDoubleParse(_Items[index].Data.InformationData.SamplingCycle);
                    t2 = _Items[index].Data.InformationData.GetIntervalTime;
                    I = (int)Math.Floor(ts.TotalMilliseconds / t2);
                    getFrom = _Items[index].Data.InformationData.StartDate.AddMilliseconds(t2 * I);
                    af = getFrom.AddMilliseconds(t1 - _Items[index].Data.InformationData.GetSamplingCycle);
                    // With the numbers above, a step landing 30000 ms after StartDate lies in
                    // interval 0 outside its 0 to 900 ms sampled part, so the cursor moves back to
                    // StartDate + 900, the last sample of that interval. A step before StartDate
                    // gives a negative I, and the cursor goes to StartDate.
                    if (!(getFrom <= putDate && af >= putDate))
                    {
                        if (getFrom > putDate)
                        {
                            putDate = _Items[index].Data.InformationData.StartDate;
                        }
                        else
                        {
                            putDate = _Items[index].Data.InformationData.StartDate.AddMilliseconds(t2 * I);
                            putDate = putDate.AddMilliseconds(t1 - _Items[index].Data.InformationData.GetSamplingCycle);
                        }
                    }
                }
                else
                    putDate = Common.AddDateTimeSampling(_Items[index].Data.InformationData.MachineName, cursorDate, _Items[index].Data.InformationData.GetIntervalTime, -1);
            }
            else if (_Items[index].Data.InformationData.MachineName == MachineType.SXA1RT &&
                     _Items[index].Data.InformationData.SXA1IntervalList.Count > 0 &&
                     _Items[index].Data.InformationData.MeasurementMode == StoreMeasurementMode.Leq)
            {
                supItem = new SupDataItem();
                putDate = Common.AddDateTimeSampling(_Items[index].Data.InformationData.MachineName, cursorDate, _Items[index].Data.InformationData.GetSamplingCycle, -1);
                supItem = _Items[index].Data.InformationData.SXA1IntervalList.IsExistSXA1Data(putDate, _Items[index].Data.InformationData.GetSamplingCycle);
                // With an interval list, a step into a gap goes to the gap's start; otherwise a
                // step within one sampling cycle after the start of the data range found by
                // IsExistData snaps to that start.
                if (supItem.StartDate != supItem.EndDate)
                {
                    putDate = supItem.StartDate;
                }
                else if (_Items[index].Data.InformationData.SXA1IntervalList.IsExist(putDate) == true)
                {
                    supItem = _Items[index].Data.InformationData.SXA1IntervalList.IsExistData(putDate);
                    if (putDate >= supItem.StartDate)
                    {
                        if (putDate <= supItem.StartDate.AddMilliseconds(_Items[index].Data.InformationData.GetSamplingCycle))
                            putDate = supItem.StartDate;
                    }
                }
            }
            else
                putDate = Common.AddDateTimeSampling(_Items[index].Data.InformationData.MachineName, cursorDate, _Items[index].Data.InformationData.GetSamplingCycle, -1);

            if (putDate < _Items[index].Data.InformationData.StartDate)
            {
                return cursorDate;
            }
            return putDate;
        }
        #endregion
        #region the initial position for MarkerCursor
        /// <summary>
        ///   the initial position for MarkerCursor
        /// </summary>
        /// <remarks>
        ///   the initial position for MarkerCursor
        /// </remarks>
        /// <returns>None</returns>
        public AS60ConversionItem CursorLocation(int index, CutDownType cIndex, DateTime cursorDate, bool CursorButton)
        {
            // Returns the values at cursorDate from the item's cut-down level cIndex. Outside
            // StartDate <= time < EndDate, in a gap or on any read error it returns a placeholder
            // whose every data item holds float.MinValue at cursorDate.
            AS60ConversionItem chData;

            string tempName;
            long index1;
            DateTime dt;
            SupDataItem supItem;
            if (_Items[index].Data.InformationData.StartDate <= cursorDate &&
                _Items[index].Data.InformationData.EndDate > cursorDate)
            {
                // All reads use the data file in the current TEMP folder.
                tempName = CurrentFolderName + "TEMP\\" + _Items[index].StoreDataFileName;
                try
                {
                    // SXA1RT Leq data with sampling on, an interval and no interval list:
                    // CheckDataRange gives the sampled range around cursorDate, and a cursor past
                    // its end lies in the unsampled part of the interval. Otherwise GetSXA1RTIndex
                    // maps the time to a record index for GetCursorLocationSXA1.
                    if (_Items[index].Data.InformationData.MachineName == MachineType.SXA1RT &&
                        _Items[index].Data.InformationData.SamplingCycle != "Off" &&
                        _Items[index].Data.InformationData.GetIntervalTime > 0 &&
                        _Items[index].Data.InformationData.MeasurementMode == StoreMeasurementMode.Leq &&
                        _Items[index].Data.InformationData.SXA1IntervalList.Count == 0)
                    {
                        supItem = _Items[index].Data.InformationData.CheckDataRange(cursorDate);
                        if (supItem.EndDate < cursorDate)
                        {
                            chData = new AS60ConversionItem(); ;
                            chData.EventDateTime = cursorDate;
                            foreach (CalcItemsBase dataItem in _Items[index].Data.InformationData.DataItem.Items)
                            {
                                chData.Add(dataItem.Index, dataItem.Octave, float.MinValue);
                            }
                            chData.EventDateTime = cursorDate;
                            return chData;
                        }
                        else
                        {
                            index1 = _Items[index].Data.InformationData.GetSXA1RTIndex(cursorDate);
                            chData = _Items[index].Data.CutDown[cIndex].GetCursorLocationSXA1(tempName, cursorDate, _Items[index].Data.InformationData, index1);
                        }
                    }
                    else if (_Items[index].Data.InformationData.MachineName == MachineType.SXA1RT &&
                             _Items[index].Data.InformationData.SXA1IntervalList.Count > 0 &&
                             _Items[index].Data.InformationData.MeasurementMode == StoreMeasurementMode.Leq)
                    {
                        // With an interval list, IsExistSXA1 returning true means cursorDate falls
                        // inside a gap.
                        if (_Items[index].Data.InformationData.SXA1IntervalList.IsExistSXA1(cursorDate, _Items[index].Data.InformationData.GetSamplingCycle) == true)
                        {
                            chData = new AS60ConversionItem(); ;
                            chData.EventDateTime = cursorDate;
                            foreach (CalcItemsBase dataItem in _Items[index].Data.InformationData.DataItem.Items)
                            {
                                chData.Add(dataItem.Index, dataItem.Octave, float.MinValue);
                            }
                            chData.EventDateTime = cursorDate;
                            return chData;
                        }
                        else
                        {
                            index1 = _Items[index].Data.InformationData.GetSXA1RTIndex(cursorDate);
                            chData = _Items[index].Data.CutDown[cIndex].GetCursorLocationSXA1(tempName, cursorDate, _Items[index].Data.InformationData, index1);
                        }
                    }
                    else
                    {
                        // Other data: after reading the record, a Leq item with an interval,
                        // unless the request came from a cursor button, gets the placeholder when
                        // cursorDate is later than the record time advanced by AddDateTimeSampling
                        // with the sampling cycle.
                        chData = _Items[index].Data.CutDown[cIndex].GetCursorLocation(tempName, cursorDate, _Items[index].Data.InformationData);
                        if (_Items[index].Data.InformationData.GetIntervalTime > 0 &&
                            _Items[index].Data.InformationData.MeasurementMode == StoreMeasurementMode.Leq &&
                            CursorButton == false)
                        {
                            AS60ConversionItem noData = new AS60ConversionItem();
                            noData.EventDateTime = cursorDate;
                            foreach (CalcItemsBase dataItem in _Items[index].Data.InformationData.DataItem.Items)
                            {
                                noData.Add(dataItem.Index, dataItem.Octave, float.MinValue);
                            }
                            dt = Common.AddDateTimeSampling(_Items[index].Data.InformationData.MachineName, chData.EventDateTime, _Items[index].Data.InformationData.GetSamplingCycle);
                            if (cursorDate > dt)
                            {
                                noData.EventDateTime = cursorDate;
                                return noData;
                            }
                        }
                    }
                }
                catch
                {
                    // Any read failure yields the placeholder instead of an exception.
                    chData = new AS60ConversionItem(); ;
                    chData.EventDateTime = cursorDate;
                    foreach (CalcItemsBase dataItem in _Items[index].Data.InformationData.DataItem.Items)
                    {
                        chData.Add(dataItem.Index, dataItem.Octave, float.MinValue);
                    }
                    chData.EventDateTime = cursorDate;
                    return chData;

                }
            }
            else
            {
                chData = new AS60ConversionItem(); ;
                chData.EventDateTime = cursorDate;
                foreach (CalcItemsBase dataItem in _Items[index].Data.InformationData.DataItem.Items)
                {
                    chData.Add(dataItem.Index, dataItem.Octave, float.MinValue);
                }
                chData.EventDateTime = cursorDate;
                return chData;
            }
            return chData;
        }

        //add synk
        /// <summary>
        ///   the initial position for MarkerCursor
        /// </summary>
        /// <remarks>
        ///   the initial position for MarkerCursor
        /// </remarks>
        /// <returns>None</returns>
        public AS60ConversionItem CursorLocation(int index, CutDownType cIndex, DateTime cursorDate, VibrationChannel channelIdx)
        {
            // Variant taking a vibration channel: it uses the general read path and always applies
            // the Leq gap test, without the SXA1RT cases or the cursor-button exception.
            AS60ConversionItem chData;

            string tempName;
            DateTime dt;
            if (_Items[index].Data.InformationData.StartDate <= cursorDate &&
                _Items[index].Data.InformationData.EndDate > cursorDate)
            {
                tempName = CurrentFolderName + "TEMP\\" + _Items[index].StoreDataFileName;
                try
                {
                    chData = _Items[index].Data.CutDown[cIndex].GetCursorLocation(tempName, cursorDate, _Items[index].Data.InformationData);
                    if (_Items[index].Data.InformationData.GetIntervalTime > 0 &&
                        _Items[index].Data.InformationData.MeasurementMode == StoreMeasurementMode.Leq)
                    {
                        AS60ConversionItem noData = new AS60ConversionItem();
                        noData.EventDateTime = cursorDate;
                        foreach (CalcItemsBase dataItem in _Items[index].Data.InformationData.DataItem.Items)
                        {
                            noData.Add(dataItem.Index, dataItem.Octave, float.MinValue);
                        }
                        dt = Common.AddDateTimeSampling(_Items[index].Data.InformationData.MachineName, chData.EventDateTime, _Items[index].Data.InformationData.GetSamplingCycle);
                        if (cursorDate > dt)
                        {
                            noData.EventDateTime = cursorDate;
                            return noData;
                        }
                    }
                }
                catch
                {
                    chData = new AS60ConversionItem(); ;
                    chData.EventDateTime = cursorDate;
                    foreach (CalcItemsBase dataItem in _Items[index].Data.InformationData.DataItem.Items)
                    {
                        chData.Add(dataItem.Index, dataItem.Octave, float.MinValue);
                    }
                    chData.EventDateTime = cursorDate;
                    return chData;
                }
            }
            else
            {
                chData = new AS60ConversionItem(); ;
                chData.EventDateTime = cursorDate;
                foreach (CalcItemsBase dataItem in _Items[index].Data.InformationData.DataItem.Items)
                {
                    chData.Add(dataItem.Index, dataItem.Octave, float.MinValue);
                }
                chData.EventDateTime = cursorDate;
                return chData;
            }
            return chData;
        }
        #endregion
        #region Event processing
        /// <summary>
        ///   Event processing
        /// </summary>
        /// <remarks>
        ///  Event processing
        /// </remarks>
        /// <returns>None</returns>
        public void StoreProcessing(object sender, ConversionEventArgs e)
        {
            // Forwards progress from this class and from the data objects subscribed to it,
            // stamping the project's current ProgressUpperIndex onto each event so nested progress
            // can be placed within the item-level progress. Without a subscriber nothing happens,
            // so a Cancel can only come from a subscriber.
            if (StoreEvent != null)
            {
                e.ProgressUpperIndex = _ConversionEventArgs.ProgressUpperIndex;
                StoreEvent(sender, e);
            }
        }
        #endregion
        #region Property
        /// <summary>
        ///   Current folder name
        /// </summary>
        /// <remarks>
        ///   Current folder name
        /// </remarks>
        /// <returns>None</returns>
        public string CurrentFolderName
        {
            // Base folder for TEMP and DATA paths, ending with a backslash when not empty. In the
            // temporary state the backslash is also added to _TempFolderNameFull itself and null
            // is returned when it is unset; in the saved state _ProjectFolderName must not be
            // null.
            get
            {
                if (_TemporaryFolder)
                {
                    if (_TempFolderNameFull != "" && _TempFolderNameFull != null)
                    {
                        if (!_TempFolderNameFull.EndsWith("\\"))
                        {
                            _TempFolderNameFull += "\\";
                        }
                    }
                    return _TempFolderNameFull;
                }
                else
                {
                    if (_ProjectFolderName != "")
                    {
                        if (!_ProjectFolderName.EndsWith("\\"))
                        {
                            return _ProjectFolderName + "\\";
                        }
                    }
                    return _ProjectFolderName;
                }
            }
        }
        /// <summary>
        /// CurrentFolderName ends with a backslash, so GetDirectoryName returns the folder itself;
        /// the quotes keep a path with spaces as one command-line argument.
        /// </summary>
        public string CommandLineProjectName
        {
            get
            {
                return "\"" + Path.GetDirectoryName(CurrentFolderName) + "\"";
            }
        }
        /// <summary>
        /// Folder that relative SoundFileName entries are resolved against: the temporary STORE
        /// folder, or for a saved project its TEMP folder while the item's sounds are still there
        /// (both flags set) and STORE otherwise. In the temporary state _TempFolderNameFull must be
        /// set.
        /// </summary>
        public string CurrentWaveFolderName(int index)
        {
            string tempName;
            if (_TemporaryFolder)
            {
                if (_TempFolderNameFull.EndsWith("\\"))
                {
                    tempName = _TempFolderNameFull + "STORE\\";
                }
                else
                {
                    tempName = _TempFolderNameFull + "\\STORE\\";
                }
            }
            else
            {
                if (_Items[index].TemporaryFolder && _Items[index].WaveTemporaryFolder)
                {
                    if (_ProjectFolderName.EndsWith("\\"))
                    {
                        tempName = _ProjectFolderName + "TEMP\\";
                    }
                    else
                    {
                        tempName = _ProjectFolderName + "\\TEMP\\";
                    }
                }
                else
                {
                    if (_ProjectFolderName.EndsWith("\\"))
                    {
                        tempName = _ProjectFolderName + "STORE\\";
                    }
                    else
                    {
                        tempName = _ProjectFolderName + "\\STORE\\";
                    }
                }
            }
            return tempName;
        }

        /// <summary>
        ///   Temporary folder existence
        /// </summary>
        /// <remarks>
        ///   Temporary folder existence
        /// </remarks>
        /// <returns>Boolean</returns>
        public bool TemporaryFolder
        {
            // Writable from outside, but every path helper assumes it matches which of the two
            // folder fields is set.
            get
            {
                return _TemporaryFolder;
            }
            set
            {
                _TemporaryFolder = value;
            }
        }
        /// <summary>
        ///   選択グラフ
        /// </summary>
        /// <remarks>
        ///   左側選択グラフ
        /// </remarks>
        /// <returns>Integer</returns>
        public int SelectGraphIndex
        {
            // Saved in the Review section; LoadFromXML resets values outside 0 to 7 to 0.
            get
            {
                return _SelectGraphIndex;
            }
            set
            {
                _SelectGraphIndex = value;
            }
        }
        /// <summary>
        ///   Measuring instrument
        /// </summary>
        /// <remarks>
        ///   measuring instrument
        /// </remarks>
        /// <returns>Integer</returns>
        public MachineDisplayType ReviewMachineType
        {
            // Saved by enum name and read back with Enum.Parse, so renaming an enum member breaks
            // loading of existing files.
            get
            {
                return _ReviewMachineType;
            }
            set
            {
                _ReviewMachineType = value;
            }
        }
        /// <summary>
        ///   Temporary folder name
        /// </summary>
        /// <remarks>
        ///   Temporary folder name
        /// </remarks>
        /// <returns>String</returns>
        public string GetTempFolderName()
        {
            // Each call produces a new folder name because GetHashString hashes the current time;
            // Add keeps the first result in _TempFolderNameFull. The result ends with the
            // backslash supplied by GetHashString.
            string tmp = SystemFolderReplace.Instance().TempFolder;
            return Path.Combine(tmp, @"DRAMEZA\AS60\" + GetHashString);
        }
        /// <summary>
        /// Saved as its integer value; ReviewLoadFromXML reopens Graph8 as Graph4.
        /// </summary>
        public GraphCountMode GraphMode
        {
            get
            {
                return _GraphMode;
            }
            set
            {
                _GraphMode = value;
            }
        }
        /// <summary>
        ///   ApplicationType (Report)
        /// </summary>
        /// <remarks>
        ///   ApplicationType
        /// </remarks>
        /// <returns>AS60ConversionProject</returns>
        public ApplicationType ApplicationType
        {
            // Changing it after construction also changes what the next Add, Copy and
            // LoadProjectFile apply.
            get
            {
                return _ApplicationType;
            }
            set
            {
                _ApplicationType = value;
            }
        }

        /// <summary>
        ///   ProjectName
        /// </summary>
        /// <remarks>
        ///   ProjectName
        /// </remarks>
        /// <returns>AS60ConversionProject</returns>
        public string ProjectName
        {
            // Last path element of the saved folder, using the one before when the path ends with
            // a separator: "D:\Work\Site1\" gives "Site1". Empty while the project is unsaved.
            get
            {
                if (_ProjectFolderName == "" || _ProjectFolderName == null)
                {
                    return "";
                }
                else
                {
                    string[] str;
                    str = _ProjectFolderName.Split('\\', '/');
                    if (str[str.Length - 1] == "")
                    {
                        return str[str.Length - 2];
                    }
                    return str[str.Length - 1];
                }
            }
        }
        public string TempProjectName
        {
            get
            {
                // Recomputed on every read, so it follows the current first item.
                _TempProjectName = GetProjectNameSXA1Data();
                return _TempProjectName;
            }
        }
        /// <summary>
        /// For an SXA1RT first item, returns the third-from-last element of its StoreFolderName
        /// when that has more than three elements: "D:\a\b\c\d" splits into five and gives "b".
        /// Otherwise returns "".
        /// </summary>
        private string GetProjectNameSXA1Data()
        {
            string folderName = "";
            if (_Items.Count > 0)
            {
                if (_Items[0].Data.InformationData.MachineName == MachineType.SXA1RT)
                {
                    string[] paths = _Items[0].Data.InformationData.StoreFolderName.Split('\\', '/');
                    if (paths.Length > 3)
                        folderName = paths[paths.Length - 3];
                }
            }
            return folderName;
        }

        /// <summary>
        ///   Save folder name
        /// </summary>
        /// <remarks>
        ///   Save folder name
        /// </remarks>
        /// <returns>String</returns>
        public string ProjectSaveFolderName
        {
            get
            {
                // Parent of the project folder; Path.GetDirectoryName returns null for a null
                // folder or a drive root.
                return Path.GetDirectoryName(_ProjectFolderName);

            }
        }
        #endregion

        #region Miscellaneous

        /// <summary>
        /// Reads cut-down level CutDown4 from the item's current data file from startDate on,
        /// passing DateTime.MinValue as the end date.
        /// </summary>
        public void RawDataSetStartDateTime(int index, DateTime startDate)
        {
            string tempName;
            tempName = CurrentFolderName + _Items[index].CurrentStoreDataFileName;
            _Items[index].Data.CutDownDataRead(tempName, startDate, DateTime.MinValue, CutDownType.CutDown4);
        }
        public void RawDataSetStartDateTimeIndex(int index, DateTime startDate, DateTime endDate, CutDownType cIndex)
        {
            string tempName;
            tempName = CurrentFolderName + _Items[index].CurrentStoreDataFileName;
            // The extension is stripped so CutDownDataRead receives the base name; level cIndex is
            // cleared before the range is read into it.
            tempName = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(tempName), System.IO.Path.GetFileNameWithoutExtension(tempName));
            _Items[index].Data.CutDown[cIndex].Clear();
            _Items[index].Data.CutDownDataRead(tempName, startDate, endDate, cIndex);
        }
        /// <summary>
        ///   Display / Non-display
        /// </summary>
        /// <remarks>
        ///   Display / Non-display
        /// </remarks>
        /// <returns>None</returns>
        public bool Visble(int index)
        {
            // An item is hidden only when it is not flagged for reports and the application is not
            // Measurement; in Measurement every item is visible.
            if (_Items[index].ReportVisble == false)
            {
                if (_ApplicationType != ApplicationType.Measurement)
                {
                    return false;
                }
            }
            return true;
        }




        /// <summary>
        /// Gets the hash string.
        /// </summary>
        public string GetHashString
        {
            get
            {
            // Hashes the current time, to a tenth of a second, with HMAC-MD5 keyed by NTOP. The 16
            // bytes become 32 lowercase hex digits plus a trailing backslash, used as a folder
            // name; two reads within the same tenth of a second give the same name.
            string tempDate = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss.f");
            string hashKey = NTOP;

            byte[] dateBytes = System.Text.Encoding.ASCII.GetBytes(tempDate);
            byte[] hashBytes = System.Text.Encoding.ASCII.GetBytes(hashKey);
            HMACMD5 hmac = new HMACMD5(hashBytes);
            byte[] md5 = hmac.ComputeHash(dateBytes);

            return BitConverter.ToString(md5).ToLower().Replace("-", "") + @"\";
        }
        }
        #endregion

        #region Save of analysis settings
        /// <summary>
        ///   Save of analysis settings
        /// </summary>
        /// <remarks>
        ///   Save of analysis settings
        /// </remarks>
        /// <returns>None</returns>
        public void SaveToXML(string fileName)
        {
            // Writes the .rnp: an XML declaration and a root element named NTOP holding
            // Application and Review, then Store<n>, Graph<n> and Report<n> for each existing item
            // with n counting from 1. LoadFromXML reads the same element names, so a renamed
            // element must change in both.
            int i;
            XmlDocument xml = new XmlDocument();

            XmlDeclaration xmldecl;
            xmldecl = xml.CreateXmlDeclaration("1.0", "utf-8", null);
            XmlElement root = xml.CreateElement(NTOP);
            // InsertBefore with a null reference node appends, so the declaration comes ahead of
            // the root appended next.
            xml.InsertBefore(xmldecl, xml.DocumentElement);

            xml.AppendChild(root);

            ApplicationSaveToXML(xml, root);
            ReviewSaveToXML(xml, root);
            // The loop runs to GraphMaxCount but writes only existing items, keeping the Store<n>
            // numbering gap-free as LoadFromXML expects.
            for (i = 0; i < CommonConst.GraphMaxCount; i++)
            {
                if (i < _Items.Count)
                {
                    StoreSaveToXML(xml, root, i);
                    GraphSaveToXML(xml, root, i);
                    ReportSaveToXML(xml, root, i);
                }
            }
            xml.Save(fileName);

        }
        //Application
        private void ApplicationSaveToXML(XmlDocument xml, XmlElement parentNode)
        {
            try
            {
                XmlElement node = xml.CreateElement("Application");
                XmlElement element = xml.CreateElement("Program");
                XmlText text = xml.CreateTextNode("AS-60 ");
                element.AppendChild(text);
                node.AppendChild(element);

                element = xml.CreateElement("Version");
                // ApplicationLoadFromXML refuses any version that compares greater than the one it
                // supports, so the value written here must not exceed it.
                text = xml.CreateTextNode("3.3.0");
                element.AppendChild(text);
                node.AppendChild(element);

                element = xml.CreateElement("TemporaryFolder");
                // bool.ToString gives "True" or "False", which bool.Parse reads back.
                text = xml.CreateTextNode(_TemporaryFolder.ToString());
                element.AppendChild(text);
                node.AppendChild(element);

                parentNode.AppendChild(node);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        //Review
        private void ReviewSaveToXML(XmlDocument xml, XmlElement parentNode)
        {
            try
            {
                XmlElement node = xml.CreateElement("Review");
                XmlElement element = xml.CreateElement("SelectGraph");
                XmlText text = xml.CreateTextNode(_SelectGraphIndex.ToString());
                element.AppendChild(text);
                node.AppendChild(element);

                element = xml.CreateElement("MachineType");
                text = xml.CreateTextNode(_ReviewMachineType.ToString());
                element.AppendChild(text);
                node.AppendChild(element);

                element = xml.CreateElement("GraphMode");
                text = xml.CreateTextNode(((int)_GraphMode).ToString());
                element.AppendChild(text);
                node.AppendChild(element);

                parentNode.AppendChild(node);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        //Store
        private void StoreSaveToXML(XmlDocument xml, XmlElement parentNode, int index)
        {
            try
            {
                // Name holds StoreFileName, or "" for an item without Data; StoreLoadFromXML
                // creates Data only for a non-empty Name.
                XmlElement node = xml.CreateElement("Store" + string.Format("{0}", index + 1));
                XmlElement element = xml.CreateElement("TemporaryFolder");
                XmlText text = xml.CreateTextNode(_Items[index].TemporaryFolder.ToString());
                element.AppendChild(text);
                node.AppendChild(element);

                element = xml.CreateElement("CopyIndex");
                text = xml.CreateTextNode(_Items[index].CopyIndex.ToString());
                element.AppendChild(text);
                node.AppendChild(element);

                element = xml.CreateElement("Name");
                if (_Items[index].Data != null)
                {
                    text = xml.CreateTextNode(_Items[index].Data.InformationData.StoreFileName);
                }
                else
                {
                    text = xml.CreateTextNode("");
                }
                element.AppendChild(text);
                node.AppendChild(element);

                element = xml.CreateElement("FileName");
                text = xml.CreateTextNode(_Items[index].StoreDataFileName);
                element.AppendChild(text);
                node.AppendChild(element);

                element = xml.CreateElement("SupFileName");
                text = xml.CreateTextNode(_Items[index].StoreDataInfoFileName);
                element.AppendChild(text);
                node.AppendChild(element);

                parentNode.AppendChild(node);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        //Graph
        private void GraphSaveToXML(XmlDocument xml, XmlElement parentNode, int index)
        {
            try
            {
                XmlElement node = xml.CreateElement("Graph" + string.Format("{0}", index + 1));

                XmlElement element = xml.CreateElement("Sync");
                XmlText text = xml.CreateTextNode(_Items[index].Analysis.Sync.ToString());
                element.AppendChild(text);
                node.AppendChild(element);

                element = xml.CreateElement("StartDate");
                // The "/" and ":" in the format are replaced by the current culture's separators,
                // and the loaders read the text back with DateTime.Parse in the current culture.
                text = xml.CreateTextNode(_Items[index].Analysis.ReviewStartDate.ToString("yyyy/MM/dd HH:mm:ss.fff"));
                element.AppendChild(text);
                node.AppendChild(element);

                element = xml.CreateElement("EndDate");
                text = xml.CreateTextNode(_Items[index].Analysis.ReviewEndDate.ToString("yyyy/MM/dd HH:mm:ss.fff"));
                element.AppendChild(text);
                node.AppendChild(element);

                element = xml.CreateElement("SelectStartDate");
                text = xml.CreateTextNode(_Items[index].Analysis.ReviewSelectStartDate.ToString("yyyy/MM/dd HH:mm:ss.fff"));
                element.AppendChild(text);
                node.AppendChild(element);

                element = xml.CreateElement("SelectEndDate");
                text = xml.CreateTextNode(_Items[index].Analysis.ReviewSelectEndDate.ToString("yyyy/MM/dd HH:mm:ss.fff"));
                element.AppendChild(text);
                node.AppendChild(element);

                element = xml.CreateElement("YScaleMode");
                text = xml.CreateTextNode(_Items[index].Analysis.AnalysisScale.YScaleMode.ToString());
                element.AppendChild(text);
                node.AppendChild(element);

                element = xml.CreateElement("YScaleUpper");
                text = xml.CreateTextNode(_Items[index].Analysis.AnalysisScale.YScaleUpper.ToString());
                element.AppendChild(text);
                node.AppendChild(element);

                element = xml.CreateElement("YScaleLower");
                text = xml.CreateTextNode(_Items[index].Analysis.AnalysisScale.YScaleLower.ToString());
                element.AppendChild(text);
                node.AppendChild(element);

                element = xml.CreateElement("DataValidCount");
                // The count precedes DataValid1 to DataValidn so the loader knows how many entries
                // to read.
                text = xml.CreateTextNode(_Items[index].Analysis.CalcItem.Count.ToString());
                element.AppendChild(text);
                node.AppendChild(element);

                int i;
                for (i = 0; i < _Items[index].Analysis.CalcItem.Count; i++)
                {
                    element = xml.CreateElement("DataValid" + string.Format("{0}", i + 1));
                    text = xml.CreateTextNode(_Items[index].Analysis.CalcItem[i].ToString());
                    element.AppendChild(text);
                    node.AppendChild(element);
                }

                element = xml.CreateElement("OctaveRange");
                text = xml.CreateTextNode(_Items[index].Analysis.OctaveRange.ToString());
                element.AppendChild(text);
                node.AppendChild(element);

                element = xml.CreateElement("TimeLevelKind");
                text = xml.CreateTextNode(_Items[index].Analysis.TimeLevelKind.ToString());
                element.AppendChild(text);
                node.AppendChild(element);

                element = xml.CreateElement("OctaveCursorKind");
                text = xml.CreateTextNode(_Items[index].Analysis.OctaveCursorKind.ToString());
                element.AppendChild(text);
                node.AppendChild(element);

                element = xml.CreateElement("OctaveCalculationKind");
                text = xml.CreateTextNode(_Items[index].Analysis.OctaveCalculationKind.ToString());
                element.AppendChild(text);
                node.AppendChild(element);

                //add sync
                element = xml.CreateElement("OctaveCursorCh");
                // Channel elements are optional on load: GraphLoadFromXML reads them only when
                // present and the format value is above 6.
                text = xml.CreateTextNode(_Items[index].Analysis.OctaveCursorCh.ToString());
                element.AppendChild(text);
                node.AppendChild(element);

                element = xml.CreateElement("OctaveCalculationCh");
                text = xml.CreateTextNode(_Items[index].Analysis.OctaveCalculationCh.ToString());
                element.AppendChild(text);
                node.AppendChild(element);

                parentNode.AppendChild(node);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        private void ReportSaveToXML(XmlDocument xml, XmlElement parentNode, int index)
        {
            try
            {
                XmlElement node = xml.CreateElement("Report" + string.Format("{0}", index + 1));

                XmlElement element = xml.CreateElement("DailyStartDate");
                XmlText text = xml.CreateTextNode(_Items[index].Report.DailyStartDate.ToString("yyyy/MM/dd HH:mm:ss.fff"));
                element.AppendChild(text);
                node.AppendChild(element);

                element = xml.CreateElement("DailyEndDate");
                text = xml.CreateTextNode(_Items[index].Report.DailyEndDate.ToString("yyyy/MM/dd HH:mm:ss.fff"));
                element.AppendChild(text);
                node.AppendChild(element);

                element = xml.CreateElement("DailyMode");
                text = xml.CreateTextNode(_Items[index].Report.DailyMode.ToString());
                element.AppendChild(text);
                node.AppendChild(element);

                // PeriodStatDate is the element name ReportLoadFromXML looks for, so both
                // spellings must stay identical.
                element = xml.CreateElement("PeriodStatDate");
                text = xml.CreateTextNode(_Items[index].Report.PeriodStartDate.ToString("yyyy/MM/dd HH:mm:ss.fff"));
                element.AppendChild(text);
                node.AppendChild(element);

                element = xml.CreateElement("PeriodEndDate");
                text = xml.CreateTextNode(_Items[index].Report.PeriodEndDate.ToString("yyyy/MM/dd HH:mm:ss.fff"));
                element.AppendChild(text);
                node.AppendChild(element);

                element = xml.CreateElement("PeriodMode");
                text = xml.CreateTextNode(_Items[index].Report.PeriodMode.ToString());
                element.AppendChild(text);
                node.AppendChild(element);

                element = xml.CreateElement("YPeriodScaleMode");
                text = xml.CreateTextNode(_Items[index].Report.PeriodScale.YScaleMode.ToString());
                element.AppendChild(text);
                node.AppendChild(element);

                element = xml.CreateElement("YPeriodScaleUpper");
                text = xml.CreateTextNode(_Items[index].Report.PeriodScale.YScaleUpper.ToString());
                element.AppendChild(text);
                node.AppendChild(element);

                element = xml.CreateElement("YPeriodScaleLower");
                text = xml.CreateTextNode(_Items[index].Report.PeriodScale.YScaleLower.ToString());
                element.AppendChild(text);
                node.AppendChild(element);

                element = xml.CreateElement("YDailyScaleMode");
                text = xml.CreateTextNode(_Items[index].Report.DailyScale.YScaleMode.ToString());
                element.AppendChild(text);
                node.AppendChild(element);

                element = xml.CreateElement("YDailyScaleUpper");
                text = xml.CreateTextNode(_Items[index].Report.DailyScale.YScaleUpper.ToString());
                element.AppendChild(text);
                node.AppendChild(element);

                element = xml.CreateElement("YDailyScaleLower");
                text = xml.CreateTextNode(_Items[index].Report.DailyScale.YScaleLower.ToString());
                element.AppendChild(text);
                node.AppendChild(element);

                element = xml.CreateElement("DataValidCount");
                // The report's entry count reuses the DataValidCount name inside its own Report<n>
                // element; each entry writes DataIndex, FreqIndex (from OctaveIndex), DataValid
                // and DataOrder.
                text = xml.CreateTextNode(_Items[index].Report.ReportDisplay.Count.ToString());
                element.AppendChild(text);
                node.AppendChild(element);

                int i;
                for (i = 0; i < _Items[index].Report.ReportDisplay.Count; i++)
                {
                    element = xml.CreateElement("DataIndex" + string.Format("{0}", i + 1));
                    text = xml.CreateTextNode(_Items[index].Report.ReportDisplay[i].DataIndex.ToString());
                    element.AppendChild(text);
                    node.AppendChild(element);

                    element = xml.CreateElement("FreqIndex" + string.Format("{0}", i + 1));
                    text = xml.CreateTextNode(_Items[index].Report.ReportDisplay[i].OctaveIndex.ToString());
                    element.AppendChild(text);
                    node.AppendChild(element);

                    element = xml.CreateElement("DataValid" + string.Format("{0}", i + 1));
                    text = xml.CreateTextNode(_Items[index].Report.ReportDisplay[i].DataValid.ToString());
                    element.AppendChild(text);
                    node.AppendChild(element);

                    element = xml.CreateElement("DataOrder" + string.Format("{0}", i + 1));
                    text = xml.CreateTextNode(_Items[index].Report.ReportDisplay[i].DataOrder.ToString());
                    element.AppendChild(text);
                    node.AppendChild(element);
                }
                parentNode.AppendChild(node);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion
        #region Load of analysis binding
        /// <summary>
        ///   Load of analysis binding
        /// </summary>
        /// <remarks>
        ///   Load of analysis binding
        /// </remarks>
        /// <returns>None</returns>
        public void LoadFromXML(string fileName)
        {
            // Rebuilds the project state from an .rnp. Application and Review are read outside the
            // try, so their errors propagate; the per-slot loop stops silently at the first
            // missing or malformed Store, Graph or Report element, because the null navigator or
            // parse error it causes is swallowed.
            int i;
            XmlDocument xml = new XmlDocument();
            // Without a resolver, Load does not fetch external resources such as DTDs referenced
            // by the file.
            xml.XmlResolver = null;

            // Clears the list and returns to the temporary state before anything is read.
            Init();

            if (!File.Exists(fileName))
            {
                throw new StoreDataException(Drameza.ELVERIX.AS60.StoreError.NonFile);
            }
            xml.Load(fileName);
            XPathNavigator nav;

            XPathNavigator baseNav = xml.CreateNavigator();
            nav = baseNav.SelectSingleNode(NTOP + "/Application");
            ApplicationLoadFromXML(nav);

            nav = baseNav.SelectSingleNode(NTOP + "/Review");
            ReviewLoadFromXML(nav);
            try
            {
                for (i = 0; i < CommonConst.GraphMaxCount; i++)
                {
                    // For a missing Store<n>, SelectSingleNode returns null and StoreLoadFromXML's
                    // first call on it throws, which ends the loop through the empty catch.
                    nav = baseNav.SelectSingleNode(NTOP + "/Store" + string.Format("{0}", i + 1));
                    StoreLoadFromXML(nav, i);

                    nav = baseNav.SelectSingleNode(NTOP + "/Graph" + string.Format("{0}", i + 1));
                    GraphLoadFromXML(nav, i);

                    nav = baseNav.SelectSingleNode(NTOP + "/Report" + string.Format("{0}", i + 1));
                    ReportLoadFromXML(nav, i);
                }
            }
            catch
            { }
        }
        #endregion
        //Application
        private void ApplicationLoadFromXML(XPathNavigator nav)
        {
            string tempString = nav.SelectSingleNode("Program").InnerXml;
            string tempVersion = nav.SelectSingleNode("Version").InnerXml;
            // Version "1.0.0" selects the oldest layout for the graph and report loaders.
            if ("1.0.0" == tempVersion)
            {
                _UpdateInfo = LoadUpdate.ver100;
            }
            // Versions are compared as strings with String.Compare; one that sorts after the
            // supported version is refused with VersionError.
            if (String.Compare(tempVersion, "3.3.0") == 1)
            {
                throw new StoreDataException(StoreError.VersionError);
            }

            // The file's value overrides what Init and LoadProjectFile set before.
            _TemporaryFolder = bool.Parse(nav.SelectSingleNode("TemporaryFolder").InnerXml);
        }

        //Review
        private void ReviewLoadFromXML(XPathNavigator nav)
        {
            try
            {
                // A saved value of 9 comes back as 0.
                _SelectGraphIndex = int.Parse(nav.SelectSingleNode("SelectGraph").InnerXml);
                if (_SelectGraphIndex < 0 || _SelectGraphIndex > 7)
                {
                    _SelectGraphIndex = 0;
                }
                // MachineType is stored by name; an unknown name throws here, outside the slot
                // loop, so LoadProjectFile reports NonFile.
                _ReviewMachineType = (MachineDisplayType)Enum.Parse(typeof(MachineDisplayType), nav.SelectSingleNode("MachineType").InnerXml);
                _GraphMode = (GraphCountMode)int.Parse(nav.SelectSingleNode("GraphMode").InnerXml);
                if (_GraphMode == GraphCountMode.Graph8)
                {
                    _GraphMode = GraphCountMode.Graph4;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        //Store
        private void StoreLoadFromXML(XPathNavigator nav, int index)
        {
            try
            {
                string tmp;
                AS60ConversionData tmpData;
                AS60ConversionProjectItem pItem;
                pItem = new AS60ConversionProjectItem();
                // Appends a new item in loop order, which matches index.
                pItem.TemporaryFolder = bool.Parse(nav.SelectSingleNode("TemporaryFolder").InnerXml);
                pItem.CopyIndex = int.Parse(nav.SelectSingleNode("CopyIndex").InnerXml);
                tmp = nav.SelectSingleNode("Name").InnerXml;
                // Data is created only for a non-empty Name, so LoadProjectFile's null check skips
                // nameless items.
                if (tmp != "")
                {
                    tmpData = new AS60ConversionData();
                    pItem.Data = tmpData;
                    pItem.Data.InformationData.StoreFileName = tmp;
                }
                pItem.StoreDataFileName = nav.SelectSingleNode("FileName").InnerXml;
                pItem.StoreDataInfoFileName = nav.SelectSingleNode("SupFileName").InnerXml;
                _Items.AddItem(pItem, _ApplicationType);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        //Graph
        private void GraphLoadFromXML(XPathNavigator nav, int index)
        {
            try
            {
                // Fills the item StoreLoadFromXML has just appended at the same index.
                _Items[index].Analysis.Sync = bool.Parse(nav.SelectSingleNode("Sync").InnerXml);
                _Items[index].Analysis.ReviewStartDate = DateTime.Parse(nav.SelectSingleNode("StartDate").InnerXml);
                _Items[index].Analysis.ReviewEndDate = DateTime.Parse(nav.SelectSingleNode("EndDate").InnerXml);
                _Items[index].Analysis.ReviewSelectStartDate = DateTime.Parse(nav.SelectSingleNode("SelectStartDate").InnerXml);
                _Items[index].Analysis.ReviewSelectEndDate = DateTime.Parse(nav.SelectSingleNode("SelectEndDate").InnerXml);
                _Items[index].Analysis.AnalysisScale.YScaleMode = (YScaleModeCode)Enum.Parse(typeof(YScaleModeCode), nav.SelectSingleNode("YScaleMode").InnerXml);
                _Items[index].Analysis.AnalysisScale.YScaleUpper = float.Parse(nav.SelectSingleNode("YScaleUpper").InnerXml);
                _Items[index].Analysis.AnalysisScale.YScaleLower = float.Parse(nav.SelectSingleNode("YScaleLower").InnerXml);

                int count;
                int i;
                // The oldest layout has exactly ten DataValid entries and no count element.
                if ((int)_UpdateInfo == 0)
                {
                    count = 10;
                }
                else
                {
                    count = int.Parse(nav.SelectSingleNode("DataValidCount").InnerXml);
                }
                // Sizes the list before the entries are assigned by index.
                _Items[index].Analysis.CalcItem.Init(count);
                for (i = 0; i < count; i++)
                {
                    _Items[index].Analysis.CalcItem[i] = bool.Parse(nav.SelectSingleNode("DataValid" + string.Format("{0}", i + 1)).InnerXml);
                }
                _Items[index].Analysis.AnalysisScale.YScaleMode = (YScaleModeCode)Enum.Parse(typeof(YScaleModeCode), nav.SelectSingleNode("YScaleMode").InnerXml);

                // Octave settings exist from format value 1 on.
                if ((int)_UpdateInfo > 0)
                {
                    _Items[index].Analysis.OctaveRange = (DisplayOctaveRange)Enum.Parse(typeof(DisplayOctaveRange), nav.SelectSingleNode("OctaveRange").InnerXml);
                    _Items[index].Analysis.TimeLevelKind = (DataDisplayKind)Enum.Parse(typeof(DataDisplayKind), nav.SelectSingleNode("TimeLevelKind").InnerXml);
                    _Items[index].Analysis.OctaveCursorKind = (DataDisplayKind)Enum.Parse(typeof(DataDisplayKind), nav.SelectSingleNode("OctaveCursorKind").InnerXml);
                    _Items[index].Analysis.OctaveCalculationKind = (DataDisplayKind)Enum.Parse(typeof(DataDisplayKind), nav.SelectSingleNode("OctaveCalculationKind").InnerXml);
                }

                //add sync
                if ((int)_UpdateInfo > 6)
                {
                    XPathNavigator element;
                    // Each channel element is read only when present, so files from before these
                    // fields still load.
                    element = nav.SelectSingleNode("OctaveCursorCh");
                    if (element != null)
                    {
                        _Items[index].Analysis.OctaveCursorCh = (VibrationChannel)Enum.Parse(typeof(VibrationChannel), element.InnerXml);
                    }

                    element = nav.SelectSingleNode("OctaveCalculationCh");
                    if (element != null)
                    {
                        _Items[index].Analysis.OctaveCalculationCh = (VibrationChannel)Enum.Parse(typeof(VibrationChannel), element.InnerXml);
                    }
                }


            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        private void ReportLoadFromXML(XPathNavigator nav, int index)
        {
            try
            {
                // Report fields are read in the same layout ReportSaveToXML writes, with
                // PeriodStatDate spelled as written there.
                _Items[index].Report.DailyStartDate = DateTime.Parse(nav.SelectSingleNode("DailyStartDate").InnerXml);
                _Items[index].Report.DailyEndDate = DateTime.Parse(nav.SelectSingleNode("DailyEndDate").InnerXml);
                _Items[index].Report.DailyMode = bool.Parse(nav.SelectSingleNode("DailyMode").InnerXml);
                _Items[index].Report.PeriodStartDate = DateTime.Parse(nav.SelectSingleNode("PeriodStatDate").InnerXml);
                _Items[index].Report.PeriodEndDate = DateTime.Parse(nav.SelectSingleNode("PeriodEndDate").InnerXml);
                _Items[index].Report.PeriodMode = bool.Parse(nav.SelectSingleNode("PeriodMode").InnerXml);
                _Items[index].Report.PeriodScale.YScaleMode = (YScaleModeCode)Enum.Parse(typeof(YScaleModeCode), nav.SelectSingleNode("YPeriodScaleMode").InnerXml);
                _Items[index].Report.PeriodScale.YScaleUpper = float.Parse(nav.SelectSingleNode("YPeriodScaleUpper").InnerXml);
                _Items[index].Report.PeriodScale.YScaleLower = float.Parse(nav.SelectSingleNode("YPeriodScaleLower").InnerXml);
                _Items[index].Report.DailyScale.YScaleMode = (YScaleModeCode)Enum.Parse(typeof(YScaleModeCode), nav.SelectSingleNode("YDailyScaleMode").InnerXml);
                _Items[index].Report.DailyScale.YScaleUpper = float.Parse(nav.SelectSingleNode("YDailyScaleUpper").InnerXml);
                _Items[index].Report.DailyScale.YScaleLower = float.Parse(nav.SelectSingleNode("YDailyScaleLower").InnerXml);

                int i;
                // The oldest format has ten entries and no FreqIndex, so OctaveIndex becomes
                // DataAdditionKind.NoData; newer files give the count and FreqIndex.
                if ((int)_UpdateInfo == 0)
                {
                    _Items[index].Report.ReportDisplay.Init(10);
                    for (i = 0; i < 10; i++)
                    {
                        _Items[index].Report.ReportDisplay[i].DataIndex = (DataKind)Enum.Parse(typeof(DataKind), nav.SelectSingleNode("DataIndex" + string.Format("{0}", i + 1)).InnerXml);
                        _Items[index].Report.ReportDisplay[i].OctaveIndex = DataAdditionKind.NoData;
                        _Items[index].Report.ReportDisplay[i].DataValid = bool.Parse(nav.SelectSingleNode("DataValid" + string.Format("{0}", i + 1)).InnerXml);
                        _Items[index].Report.ReportDisplay[i].DataOrder = int.Parse(nav.SelectSingleNode("DataOrder" + string.Format("{0}", i + 1)).InnerXml);
                    }

                }
                else
                {
                    int count = int.Parse(nav.SelectSingleNode("DataValidCount").InnerXml);
                    _Items[index].Report.ReportDisplay.Init(count);
                    for (i = 0; i < count; i++)
                    {

                        _Items[index].Report.ReportDisplay[i].DataIndex = (DataKind)Enum.Parse(typeof(DataKind), nav.SelectSingleNode("DataIndex" + string.Format("{0}", i + 1)).InnerXml);
                        _Items[index].Report.ReportDisplay[i].OctaveIndex = (DataAdditionKind)Enum.Parse(typeof(DataAdditionKind), nav.SelectSingleNode("FreqIndex" + string.Format("{0}", i + 1)).InnerXml);
                        _Items[index].Report.ReportDisplay[i].DataValid = bool.Parse(nav.SelectSingleNode("DataValid" + string.Format("{0}", i + 1)).InnerXml);
                        _Items[index].Report.ReportDisplay[i].DataOrder = int.Parse(nav.SelectSingleNode("DataOrder" + string.Format("{0}", i + 1)).InnerXml);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #region Decoding process of audio file (wave)
        /// <summary>
        ///   Decoding process of audio file (wave)
        /// </summary>
        /// <remarks>
        ///   Decoding process of audio file (wave)
        /// </remarks>
        /// <returns>None</returns>
        private void NL20WaveFileCopy(AS60ConversionProjectItem projectItem, string sourceStorFolder, string destStorFolder)
        {
            // Converts numbered recordings from the store's SOUND folder: SE0001.rwv upwards, then
            // SI0001.rwv upwards, each series stopping at its first missing number and at most
            // 10000 files. NL20LoadFromWavFile converts each file to .wav in the destination SOUND
            // folder and adds a sound entry.
            string srcStorFolder = sourceStorFolder + @"\SOUND\";
            if (!(System.IO.Directory.Exists(destStorFolder + "SOUND")))
            {
                System.IO.Directory.CreateDirectory(destStorFolder + "SOUND");
            }

            string fileName;
            int i;
            double p;

            for (i = 0; i < 10000; i++)
            {
                // i / 200 is integer division before the division by 2.0, so i = 450 gives 2 / 2.0
                // = 1 percent; the first series reports at most 24 before the fixed 50.
                p = i / 200 / 2d;
                ProcessInformation(Drameza.ELVERIX.AS60.ProcessType.WaveCopy, (short)p, 100);
                fileName = srcStorFolder + "SE" + string.Format("{0:0000}", i + 1) + ".rwv";
                if (!File.Exists(fileName))
                {
                    break;
                }
                NL20LoadFromWavFile(projectItem, fileName, sourceStorFolder + @"\SOUND\", destStorFolder + "SOUND\\");
                Application.DoEvents();
            }
            ProcessInformation(Drameza.ELVERIX.AS60.ProcessType.WaveCopy, 50, 100);

            for (i = 0; i < 10000; i++)
            {
                p = i / 200 / 2d;
                // The second series uses the same scale offset by 50, reporting between 50 and 74.
                ProcessInformation(Drameza.ELVERIX.AS60.ProcessType.WaveCopy, (short)p + 50, 100);
                fileName = srcStorFolder + "SI" + string.Format("{0:0000}", i + 1) + ".rwv";
                if (!File.Exists(fileName))
                {
                    break;
                }
                NL20LoadFromWavFile(projectItem, fileName, sourceStorFolder + @"\SOUND\", destStorFolder + "SOUND\\");
                Application.DoEvents();
            }
            ProcessInformation(Drameza.ELVERIX.AS60.ProcessType.WaveCopy, 100, 100);
        }

        /// <summary>
        ///   Decoding process of audio file (NA28)
        /// </summary>
        /// <remarks>
        ///   Decoding process of audio file (NA28)
        /// </remarks>
        /// <returns>None</returns>
        private void NA28WaveFileCopy(AS60ConversionProjectItem projectItem, string sourceStorFolder, string destStorFolder)
        {
            // Same scheme in four series, ST, SI, SL and SM .wav files, each stopping at its first
            // missing number; progress marks 25, 50, 75 and 100 between them. Files are copied
            // unchanged by NA28LoadFromWavFile.
            string srcStorFolder = sourceStorFolder + @"\SOUND\";
            if (!(System.IO.Directory.Exists(destStorFolder + "SOUND")))
            {
                System.IO.Directory.CreateDirectory(destStorFolder + "SOUND");
            }

            string fileName;
            int i;
            double p;

            for (i = 0; i < 10000; i++)
            {
                p = i / 200 / 2d;
                ProcessInformation(Drameza.ELVERIX.AS60.ProcessType.WaveCopy, (short)p, 100);
                fileName = srcStorFolder + "ST" + string.Format("{0:0000}", i + 1) + ".wav";
                if (!File.Exists(fileName))
                {
                    break;
                }
                NA28LoadFromWavFile(projectItem, fileName, sourceStorFolder + @"\SOUND\", destStorFolder + "SOUND\\");
                Application.DoEvents();
            }
            ProcessInformation(Drameza.ELVERIX.AS60.ProcessType.WaveCopy, 25, 100);

            for (i = 0; i < 10000; i++)
            {
                p = i / 200 / 2d;
                ProcessInformation(Drameza.ELVERIX.AS60.ProcessType.WaveCopy, (short)p + 25, 100);
                fileName = srcStorFolder + "SI" + string.Format("{0:0000}", i + 1) + ".wav";
                if (!File.Exists(fileName))
                {
                    break;
                }
                NA28LoadFromWavFile(projectItem, fileName, sourceStorFolder + @"\SOUND\", destStorFolder + "SOUND\\");
                Application.DoEvents();
            }
            ProcessInformation(Drameza.ELVERIX.AS60.ProcessType.WaveCopy, 50, 100);

            for (i = 0; i < 10000; i++)
            {
                p = i / 200 / 2d;
                ProcessInformation(Drameza.ELVERIX.AS60.ProcessType.WaveCopy, (short)p + 50, 100);
                fileName = srcStorFolder + "SL" + string.Format("{0:0000}", i + 1) + ".wav";
                if (!File.Exists(fileName))
                {
                    break;
                }
                NA28LoadFromWavFile(projectItem, fileName, sourceStorFolder + @"\SOUND\", destStorFolder + "SOUND\\");
                Application.DoEvents();
            }
            ProcessInformation(Drameza.ELVERIX.AS60.ProcessType.WaveCopy, 75, 100);

            for (i = 0; i < 10000; i++)
            {
                p = i / 200 / 2d;
                ProcessInformation(Drameza.ELVERIX.AS60.ProcessType.WaveCopy, (short)p + 75, 100);
                fileName = srcStorFolder + "SM" + string.Format("{0:0000}", i + 1) + ".wav";
                if (!File.Exists(fileName))
                {
                    break;
                }

                NA28LoadFromWavFile(projectItem, fileName, sourceStorFolder + @"\SOUND\", destStorFolder + "SOUND\\");
                Application.DoEvents();
            }
            ProcessInformation(Drameza.ELVERIX.AS60.ProcessType.WaveCopy, 100, 100);
        }

        /// <summary>
        ///   Decoding process of audio file (NL43)
        /// </summary>
        /// <remarks>
        ///   Decoding process of audio file (NL43)
        /// </remarks>
        /// <returns>None</returns>
        private void NL43WaveFileCopy(AS60ConversionProjectItem projectItem, string sourceStorFolder, string destStorFolder)
        {
            // Copies subfolders SI_01 to SI_10, then SL_, SM_ and ST_, each series stopping at its
            // first missing folder, into the same layout under the destination's SOUND folder.
            // Progress rises by 2 per subfolder within bands of 20.
            string SourcePath;
            int i;
            int noteMax = 10;
            Dictionary<string, string> dic = new Dictionary<string, string>();
            SourcePath = sourceStorFolder + @"\SOUND";

            if (!(System.IO.Directory.Exists(destStorFolder + "SOUND")))
            {
                System.IO.Directory.CreateDirectory(destStorFolder + "SOUND");
            }
            try
            {
                string path;
                string[] pathName;
                // The destination ends with a backslash, so its folder name is the second-to-last
                // element.
                pathName = destStorFolder.Split('\\', '/');
                string drtName;
                if (pathName[pathName.Length - 1] == "")
                {
                    drtName = pathName[pathName.Length - 2] + "\\";
                }
                else
                {
                    drtName = pathName[pathName.Length - 1] + "\\";
                }
                string[] files;
                string preName;
                string destName;
                for (i = 0; i < noteMax; i++)
                {
                    path = SourcePath + "\\SI_" + string.Format("{0:00}", i + 1) + "\\";
                    if (!Directory.Exists(path))
                    {
                        break;
                    }
                    files = Directory.GetFiles(path);
                    if (0 < files.Length)
                    {
                        foreach (string sourceFile in files)
                        {
                            if (!(System.IO.Directory.Exists(destStorFolder + "SOUND" + "\\" + "SI_" + string.Format("{0:00}", i + 1))))
                            {
                                System.IO.Directory.CreateDirectory(destStorFolder + "SOUND" + "\\" + "SI_" + string.Format("{0:00}", i + 1));
                            }
                            preName = drtName + "SOUND\\SI_" + string.Format("{0:00}", i + 1) + "\\" + Path.GetFileName(sourceFile);
                            destName = destStorFolder + "SOUND" + "\\" + "SI_" + string.Format("{0:00}", i + 1) + "\\" + Path.GetFileName(sourceFile);
                            System.IO.File.Copy(sourceFile, destName, true);
                            // A file name seen twice across subfolders makes Add throw; the catch
                            // at the end of this method absorbs that, skipping the remaining
                            // copies and renames.
                            dic.Add(Path.GetFileName(sourceFile), preName);
                            Application.DoEvents();
                        }
                    }
                    ProcessInformation(Drameza.ELVERIX.AS60.ProcessType.WaveCopy, (2 * (i + 1)), 100);
                    Application.DoEvents();
                }
                ProcessInformation(Drameza.ELVERIX.AS60.ProcessType.WaveCopy, 20, 100);

                for (i = 0; i < noteMax; i++)
                {
                    path = SourcePath + "\\SL_" + string.Format("{0:00}", i + 1) + "\\";
                    if (!Directory.Exists(path))
                    {
                        break;
                    }
                    files = Directory.GetFiles(path);
                    if (0 < files.Length)
                    {
                        foreach (string sourceFile in files)
                        {
                            if (!(System.IO.Directory.Exists(destStorFolder + "SOUND" + "\\" + "SL_" + string.Format("{0:00}", i + 1))))
                            {
                                System.IO.Directory.CreateDirectory(destStorFolder + "SOUND" + "\\" + "SL_" + string.Format("{0:00}", i + 1));
                            }
                            preName = drtName + "SOUND\\SL_" + string.Format("{0:00}", i + 1) + "\\" + Path.GetFileName(sourceFile);
                            destName = destStorFolder + "SOUND" + "\\" + "SL_" + string.Format("{0:00}", i + 1) + "\\" + Path.GetFileName(sourceFile);
                            System.IO.File.Copy(sourceFile, destName, true);
                            dic.Add(Path.GetFileName(sourceFile), preName);
                            Application.DoEvents();
                        }
                    }
                    ProcessInformation(Drameza.ELVERIX.AS60.ProcessType.WaveCopy, (2 * (i + 1)) + 20, 100);
                    Application.DoEvents();
                }
                ProcessInformation(Drameza.ELVERIX.AS60.ProcessType.WaveCopy, 40, 100);

                for (i = 0; i < noteMax; i++)
                {
                    path = SourcePath + "\\SM_" + string.Format("{0:00}", i + 1) + "\\";
                    if (!Directory.Exists(path))
                    {
                        break;
                    }
                    files = Directory.GetFiles(path);
                    if (0 < files.Length)
                    {
                        foreach (string sourceFile in files)
                        {
                            if (!(System.IO.Directory.Exists(destStorFolder + "SOUND" + "\\" + "SM_" + string.Format("{0:00}", i + 1))))
                            {
                                System.IO.Directory.CreateDirectory(destStorFolder + "SOUND" + "\\" + "SM_" + string.Format("{0:00}", i + 1));
                            }
                            preName = drtName + "SOUND\\SM_" + string.Format("{0:00}", i + 1) + "\\" + Path.GetFileName(sourceFile);
                            destName = destStorFolder + "SOUND" + "\\" + "SM_" + string.Format("{0:00}", i + 1) + "\\" + Path.GetFileName(sourceFile);
                            System.IO.File.Copy(sourceFile, destName, true);
                            dic.Add(Path.GetFileName(sourceFile), preName);
                            Application.DoEvents();
                        }
                    }
                    ProcessInformation(Drameza.ELVERIX.AS60.ProcessType.WaveCopy, (2 * (i + 1)) + 40, 100);
                    Application.DoEvents();
                }
                ProcessInformation(Drameza.ELVERIX.AS60.ProcessType.WaveCopy, 60, 100);

                for (i = 0; i < noteMax; i++)
                {
                    path = SourcePath + "\\ST_" + string.Format("{0:00}", i + 1) + "\\";
                    if (!Directory.Exists(path))
                    {
                        break;
                    }
                    files = Directory.GetFiles(path);
                    if (0 < files.Length)
                    {
                        foreach (string sourceFile in files)
                        {
                            if (!(System.IO.Directory.Exists(destStorFolder + "SOUND" + "\\" + "ST_" + string.Format("{0:00}", i + 1))))
                            {
                                System.IO.Directory.CreateDirectory(destStorFolder + "SOUND" + "\\" + "ST_" + string.Format("{0:00}", i + 1));
                            }
                            preName = drtName + "SOUND\\ST_" + string.Format("{0:00}", i + 1) + "\\" + Path.GetFileName(sourceFile);
                            destName = destStorFolder + "SOUND" + "\\" + "ST_" + string.Format("{0:00}", i + 1) + "\\" + Path.GetFileName(sourceFile);
                            System.IO.File.Copy(sourceFile, destName, true);
                            dic.Add(Path.GetFileName(sourceFile), preName);
                            Application.DoEvents();
                        }
                    }
                    ProcessInformation(Drameza.ELVERIX.AS60.ProcessType.WaveCopy, (2 * (i + 1)) + 60, 100);
                    Application.DoEvents();
                }
                ProcessInformation(Drameza.ELVERIX.AS60.ProcessType.WaveCopy, 80, 100);

                SoundDataList sndWave = projectItem.Data.InformationData.SoundList;
                for (i = 0; i < sndWave.Count; i++)
                {
                    // Each listed name must appear among the copied files; an unknown name throws
                    // and the remaining entries keep their old names.
                    sndWave[i].SoundFileName = dic[sndWave[i].SoundFileName];
                    Application.DoEvents();
                }
                Application.DoEvents();
            }
            catch (Exception)
            {
            }

            // Runs even after the catch, so the progress display always ends at 100.
            ProcessInformation(Drameza.ELVERIX.AS60.ProcessType.WaveCopy, 100, 100);
        }

        /// <summary>
        ///   Process WAV file copy (VM57)
        /// </summary>
        /// <remarks>
        ///   Process WAV file copy (VM57)
        /// </remarks>
        /// <returns>None</returns>
        private void VM57WaveFileCopy(AS60ConversionProjectItem projectItem, string srcPathRoot, string dstPathRoot)
        {
            // Same scheme for WAVE\ST_01 to ST_10, but a missing subfolder is skipped rather than
            // ending the scan. Progress counts ten folder steps plus one per sound entry: 4 sounds
            // give an allCount of 14.
            string srcPath;
            int i;
            int noteMax = 10;

            Dictionary<string, string> dic = new Dictionary<string, string>();
            // add sync
            int allCount = noteMax + projectItem.Data.InformationData.SoundList.Count;
            int counter = 0;

            srcPath = srcPathRoot + @"\WAVE";

            if (!(System.IO.Directory.Exists(dstPathRoot + "WAVE")))
            {
                System.IO.Directory.CreateDirectory(dstPathRoot + "WAVE");
            }
            try
            {
                string preName;
                string[] pathName;
                pathName = dstPathRoot.Split('\\', '/');
                string drtName;
                if (pathName[pathName.Length - 1] == "")
                {
                    drtName = pathName[pathName.Length - 2] + "\\";
                }
                else
                {
                    drtName = pathName[pathName.Length - 1] + "\\";
                }

                // counter is post-incremented in both loops, so each event reports the count
                // before that step.
                ProcessInformation(Drameza.ELVERIX.AS60.ProcessType.WaveCopy, counter, allCount);
                for (i = 0; i < noteMax; i++)
                {
                    string path = srcPath + "\\" + "ST_" + string.Format("{0:00}", i + 1) + "\\";
                    if (Directory.Exists(path))
                    {
                        string[] files = Directory.GetFiles(path);
                        if (0 < files.Length)
                        {
                            string sourceFile, destName;
                            foreach (string file in files)
                            {
                                sourceFile = file;
                                if (!(System.IO.Directory.Exists(dstPathRoot + "WAVE" + "\\" + "ST_" + string.Format("{0:00}", i + 1))))
                                {
                                    System.IO.Directory.CreateDirectory(dstPathRoot + "WAVE" + "\\" + "ST_" + string.Format("{0:00}", i + 1));
                                }
                                preName = drtName + "WAVE\\ST_" + string.Format("{0:00}", i + 1) + "\\" + Path.GetFileName(sourceFile);
                                destName = dstPathRoot + "WAVE" + "\\" + "ST_" + string.Format("{0:00}", i + 1) + "\\" + Path.GetFileName(sourceFile);
                                System.IO.File.Copy(sourceFile, destName, true);
                                // As with NL43WaveFileCopy, a repeated file name or an unknown
                                // SoundList name ends the copy through the catch below.
                                dic.Add(Path.GetFileName(sourceFile), preName);
                                Application.DoEvents();

                            }
                        }
                    }
                    //add sync
                    ProcessInformation(Drameza.ELVERIX.AS60.ProcessType.WaveCopy, counter++, allCount);
                    Application.DoEvents();
                }
                {
                    SoundDataList sndWave = projectItem.Data.InformationData.SoundList;
                    for (i = 0; i < sndWave.Count; i++)
                    {
                        ProcessInformation(Drameza.ELVERIX.AS60.ProcessType.WaveCopy, counter++, allCount);
                        sndWave[i].SoundFileName = dic[sndWave[i].SoundFileName];
                        Application.DoEvents();
                    }
                    Application.DoEvents();
                }
            }
            catch (Exception)
            {
            }
            ProcessInformation(Drameza.ELVERIX.AS60.ProcessType.WaveCopy, allCount, allCount);
        }

        /// <summary>
        //WaveComparison of data of files
        /// </summary>
        /// <remarks>
        //Comparison of data of files
        /// </remarks>
        /// <returns>None</returns>
        private void NL20LoadFromWavFile(AS60ConversionProjectItem projectItem, string waveFile, string sourceFolder, string destFolder)
        {
            // Reads a start time stored as two-character decimal fields in the .rwv: year, month
            // and day from offset 3, hour, minute and second from offset 10, with 2000 added to
            // the year. The file is opened without sharing.
            System.IO.FileStream fs = null;
            string[] str;

            string tempFormat;
            short vYear;
            short vMonth;
            short vDay;
            short vHour;
            short vMinute;
            short vSecond;
            int i;
            SoundDataItem sItem = new SoundDataItem();
            fs = new System.IO.FileStream(waveFile,
                System.IO.FileMode.Open,
                System.IO.FileAccess.Read,
                System.IO.FileShare.None);
            if (fs != null)
            {
                System.IO.BinaryReader br = new System.IO.BinaryReader(fs);
                br.BaseStream.Seek(3, SeekOrigin.Begin);
                vYear = (short)(2000 + ReadAsciiHexToInt16(br));
                vMonth = ReadAsciiHexToInt16(br);
                vDay = ReadAsciiHexToInt16(br);
                br.BaseStream.Seek(10, SeekOrigin.Begin);
                vHour = ReadAsciiHexToInt16(br);
                vMinute = ReadAsciiHexToInt16(br);
                vSecond = ReadAsciiHexToInt16(br);

                // Date fields are placed in the order of the current culture's short date pattern,
                // split on its date separator and joined with "/", and the time is appended as
                // H:m:s, so DateTime.Parse below gets the order the culture expects.
                tempFormat = System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern;

                char ch = Convert.ToChar(System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat.DateSeparator);
                str = tempFormat.Split(ch);
                tempFormat = "";
                for (i = 0; i < str.Count(); i++)
                {
                    if (str[i].StartsWith("d"))
                    {
                        tempFormat += vDay.ToString();
                    }
                    else if (str[i].StartsWith("M"))
                    {
                        tempFormat += vMonth.ToString();
                    }
                    else if (str[i].StartsWith("y"))
                    {
                        tempFormat += vYear.ToString();
                    }
                    if (i != str.Count() - 1)
                    {
                        tempFormat += "/";
                    }
                }
                tempFormat += " ";
                tempFormat += vHour.ToString() + ":" + vMinute.ToString() + ":" + vSecond.ToString();

                // The reader and file are closed before the native conversion opens the same file.
                br.Close();
                fs.Close();
                fs.Dispose();

                string fileName;
                fileName = Path.GetFileNameWithoutExtension(waveFile) + ".wav";
                sItem.StartDate = DateTime.Parse(tempFormat);
                // The destination must end with a separator: "...\Store01_x\SOUND\" splits into
                // [..., "Store01_x", "SOUND", ""], giving "Store01_x\SOUND\SE0001.wav".
                str = destFolder.Split('\\', '/');
                sItem.SoundFileName = str[str.Length - 3] + "\\" + str[str.Length - 2] + "\\" + fileName;
                try
                {
                    // Any failure of the native conversion is reported as SoundConv.
                    SoundNL22Transform(waveFile, destFolder + fileName, true);
                }
                catch
                {
                    throw new StoreDataException(StoreError.SoundConv);
                }


                WaveReader WaveFile = new WaveReader();
                WaveFile.ReadFile(destFolder + fileName);

                // The end time is the start plus WaveReader.Length() taken as milliseconds.
                sItem.EndDate = sItem.StartDate.AddMilliseconds(WaveFile.Length());
                projectItem.Data.InformationData.SoundList.AddItem(sItem);
                WaveFile.Dispose();
            }
        }

        /// <summary>
        //WaveComparison of data of files (NA28)
        /// </summary>
        /// <remarks>
        //Comparison of data of files (NA28)
        /// </remarks>
        /// <returns>None</returns>
        private void NA28LoadFromWavFile(AS60ConversionProjectItem projectItem, string waveFile, string sourceFolder, string destFolder)
        {
            // Copies the .wav unchanged, overwriting any existing file, and takes the start time
            // from the WaveReader of the copy instead of fixed offsets.
            string[] str;

            SoundDataItem sItem = new SoundDataItem();
            string fileName;
            fileName = Path.GetFileNameWithoutExtension(waveFile) + ".wav";
            str = destFolder.Split('\\', '/');
            sItem.SoundFileName = str[str.Length - 3] + "\\" + str[str.Length - 2] + "\\" + fileName;
            File.Copy(waveFile, destFolder + fileName, true);

            WaveReader WaveFile = new WaveReader();
            WaveFile.ReadFile(destFolder + fileName);

            sItem.StartDate = WaveFile.StartDate;
            sItem.EndDate = sItem.StartDate.AddMilliseconds(WaveFile.Length());

            projectItem.Data.InformationData.SoundList.AddItem(sItem);
            WaveFile.Dispose();
        }

        /// <summary>
        ///   Decoding process
        /// </summary>
        /// <remarks>
        ///   Decoding process
        /// </remarks>
        /// <returns>None</returns>
        private short ReadAsciiHexToInt16(System.IO.BinaryReader binReader)
        {
            // Reads two characters and parses them with short.Parse, so they are decimal digits:
            // "09" gives 9. Non-digit text throws FormatException.
            char[] chars = new char[2];
            chars = binReader.ReadChars(2);
            string strBuffer = new string(chars);
            return short.Parse(strBuffer);
        }
        /// <summary>
        ///   Temporary memory of data file
        /// </summary>
        /// <remarks>
        ///   Temporary memory of data file
        /// </remarks>
        /// <returns>None</returns>
        private void TempSaveData(int index)
        {
            try
            {
                string tempName;
                // Only the item's information XML in TEMP is rewritten; CurrentFolderName must
                // resolve, and any failure becomes StoreError.Error.
                tempName = CurrentFolderName + "TEMP\\" + _Items[index].StoreDataFileName;
                tempName = CurrentFolderName + "TEMP\\" + _Items[index].StoreDataInfoFileName;
                _Items[index].Data.InformationData.SaveToXML(tempName);
            }
            catch
            {
                throw new StoreDataException(Drameza.ELVERIX.AS60.StoreError.Error);
            }
        }

        /// <summary>
        ///   Data file copy processing
        /// </summary>
        /// <remarks>
        ///   Data file copy processing
        /// </remarks>
        /// <returns>None</returns>
        private void DataFileCopy(string sourceFileName, string destFileName)
        {
            // Copies a data file and its .da1, .da2 and .da3 siblings, overwriting, under the
            // destination's base name: TEMP\X.dat to DATA\X.dat also copies TEMP\X.da1 to
            // DATA\X.da1. A missing sibling fails the whole call with StoreError.Error after the
            // earlier files were already copied.
            try
            {
                File.Copy(sourceFileName, destFileName, true);
                string dataName, saveName;

                string fileDir, saveDir;
                fileDir = System.IO.Path.GetDirectoryName(sourceFileName) + "\\";
                saveDir = System.IO.Path.GetDirectoryName(destFileName) + "\\";

                dataName = System.IO.Path.GetFileNameWithoutExtension(sourceFileName);
                saveName = System.IO.Path.GetFileNameWithoutExtension(destFileName);
                dataName += ".da1";
                saveName += ".da1";
                System.IO.File.Copy(fileDir + dataName, saveDir + saveName, true);

                dataName = System.IO.Path.GetFileNameWithoutExtension(sourceFileName);
                saveName = System.IO.Path.GetFileNameWithoutExtension(destFileName);
                dataName += ".da2";
                saveName += ".da2";
                System.IO.File.Copy(fileDir + dataName, saveDir + saveName, true);

                dataName = System.IO.Path.GetFileNameWithoutExtension(sourceFileName);
                saveName = System.IO.Path.GetFileNameWithoutExtension(destFileName);
                dataName += ".da3";
                saveName += ".da3";
                System.IO.File.Copy(fileDir + dataName, saveDir + saveName, true);
            }
            catch
            {
                throw new StoreDataException(Drameza.ELVERIX.AS60.StoreError.Error);
            }
        }
        /// <summary>
        ///   Attribute settings of project file
        /// </summary>
        /// <remarks>
        ///   Attribute settings of project file
        /// </remarks>
        /// <returns>None</returns>
        private void SetFileAttributes(string fileName, bool value)
        {
            // true replaces all attributes with ReadOnly and records fileName in
            // ProtectProjectName; false sets the attributes to 0 and clears the record, even when
            // fileName is not the recorded file. The record changes even if the file does not
            // exist.
            FileAttributes attr = 0;
            if (value)
            {
                attr = FileAttributes.ReadOnly;
                ProtectProjectName = fileName;
            }
            else
            {
                ProtectProjectName = "";
            }
            if (File.Exists(fileName))
            {
                File.SetAttributes(fileName, attr);
            }
        }

        /// <summary>
        ///   Get the attribute of project file
        /// </summary>
        /// <remarks>
        ///   Get the attribute of project file
        /// </remarks>
        /// <returns>Boolean</returns>
        private bool GetFileAttributes(string fileName)
        {
            // True only when the file exists and its attributes are exactly ReadOnly; ReadOnly
            // combined with another flag such as Archive returns false. SetFileAttributes writes
            // ReadOnly alone, so a file it locked tests true.
            if (File.Exists(fileName))
            {
                FileAttributes attr;

                attr = File.GetAttributes(fileName);
                if (attr == FileAttributes.ReadOnly)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// For one vibration channel, appends value2's over-list entries to value1's with
        /// AddItem(..., true) and hands the combined list to overList at the channel's index
        /// through CopyTo; the under-lists are handled the same way.
        /// </summary>
        public void MergeVMOverUnder(AS60ConversionInformation value1, AS60ConversionInformation value2, ref List<SupDataList> overList, ref List<SupDataList> underList, VibrationChannel ch)
        {
            int index;

            index = AS60ConversionInformation.VibrationChannelToIndex(ch);
            SupDataList listX1 = value1.OverDataVibrationList(ch);
            SupDataList listX2 = value2.OverDataVibrationList(ch);
            for (int i = 0; i < listX2.Count; i++)
            {
                listX1.AddItem(listX2[i], true);
            }
            overList[index].CopyTo(listX1);

            SupDataList listX3 = value1.UnderDataVibrationList(ch);
            SupDataList listX4 = value2.UnderDataVibrationList(ch);
            for (int i = 0; i < listX4.Count; i++)
            {
                listX3.AddItem(listX4[i], true);
            }
            underList[index].CopyTo(listX3);
        }

        /// <summary>
        ///   Joint over and under list implementation
        /// </summary>
        /// <remarks>
        ///   Joint over and under list implementation
        /// </remarks>
        /// <returns>None</returns>
        public void MergeVMOverUnderList(AS60ConversionInformation value1, AS60ConversionInformation value2, List<SupDataList> overList, List<SupDataList> underList)
        {

            // Applies MergeVMOverUnder to X, Y and Z in turn; overList and underList need entries
            // at the indexes VibrationChannelToIndex gives for those channels.
            MergeVMOverUnder(value1, value2, ref overList, ref underList, VibrationChannel.X);
            MergeVMOverUnder(value1, value2, ref overList, ref underList, VibrationChannel.Y);
            MergeVMOverUnder(value1, value2, ref overList, ref underList, VibrationChannel.Z);
        }
        #endregion
    }
}
