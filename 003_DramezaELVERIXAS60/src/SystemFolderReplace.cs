/*
 * Keeps two folder paths, a temp folder and a system data folder, which default to the OS temp
 * path and the common application data folder. Calling LoadFromFile can override them from a
 * Shift-JIS text file beside the executable. Callers share one instance through Instance(), which
 * already holds the defaults and does not itself read the file.
 */
using System;
using System.Text;
using System.IO;
using System.Windows.Forms;

namespace Drameza.ELVERIX.AS60
{
    public class SystemFolderReplace
    {
        private string _TempFolder;
        private string _SystemFolder;
        
        public SystemFolderReplace()
        {
            // Defaults are set here so both properties hold usable paths before any file is read.
            Init();
        }

        public void LoadFromFile()
        {
            string cFileName = Path.GetDirectoryName(Application.ExecutablePath) + "\\FolderReplace.fas";
            if (File.Exists(cFileName))
            {
                using (StreamReader reader = new StreamReader(cFileName, Encoding.GetEncoding("shift_jis")))
                {
                    try
                    {
                        // The first line is the temp folder and the second the system folder; a
                        // missing line reads as null, which Directory.Exists rejects, so that
                        // default stays.
                        string cTmpFolder = reader.ReadLine();
                        string cSysFolder = reader.ReadLine();
                        // Each path is applied on its own, so a folder that does not exist leaves
                        // only that value unchanged.
                        if (Directory.Exists(cTmpFolder))
                        {
                            _TempFolder = cTmpFolder;
                        }
                        if (Directory.Exists(cSysFolder))
                        {
                            _SystemFolder = cSysFolder;
                        }
                    }
                    catch
                    {
                        // Any read error restores both defaults, undoing a temp path already taken
                        // from the file.
                        Init();
                    }
                }
            }
        }

        //===================================
        #region "static"
        //===================================
        private static SystemFolderReplace _SystemFolderReplace = new SystemFolderReplace();
        public static SystemFolderReplace Instance()
        {
            return _SystemFolderReplace;
        }
        #endregion

        //===================================
        #region "private"
        //===================================
        private void Init()
        {
            _TempFolder = Path.GetTempPath();
            _SystemFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
        }
        #endregion
        //===================================
        #region "property"
        //===================================
        public string TempFolder
        {
            get { return _TempFolder; }
            // Unlike LoadFromFile, the setters accept any value without checking that the folder
            // exists.
            set { _TempFolder = value; }
        }
        public string SystemFolder
        {
            get { return _SystemFolder; }
            set { _SystemFolder = value; }
        }
        #endregion
    }
}
