/*
 * Holds the program's temp and system folder paths, defaulting to the OS temp path and the common
 * application data folder, which a file beside the executable can override. A shared instance is
 * built when the class loads, and LoadFromFile must be called for the overrides to apply.
 */
using System;
using System.Text;
using System.IO;

namespace Drameza.ELVERIX.AS60
{
  public class SystemFolderReplace
  {
    String _TempFolder;
    String _SystemFolder;
    private static SystemFolderReplace _SystemFolderReplace = new SystemFolderReplace();

    public SystemFolderReplace()
    {
      Init();
    }

    public void LoadFromFile()
    {
      String InitDir = Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
      String path = InitDir + "\\" + "FolderReplace.fas";
      if (File.Exists(path))
      {
        // The file is read as Shift_JIS: its first line is the temp folder and its second the
        // system folder.
        System.IO.StreamReader sr = new System.IO.StreamReader(path, System.Text.Encoding.GetEncoding("shift_jis"));
        try
        {	// Replace Temp
          String TempDir = sr.ReadLine();
          String SystemDir = sr.ReadLine();
          // A line that names no existing directory, or a missing line, keeps the current value.
          if (Directory.Exists(TempDir)) _TempFolder = TempDir;
          if (Directory.Exists(SystemDir)) _SystemFolder = SystemDir;
        }
        catch
        {
          // A read error resets both folders to their defaults, even one already taken from the
          // file.
          Init();
        }
        finally
        {
          sr.Close();
          sr.Dispose();
        }
      }
    }

    #region Static Methods

    public static SystemFolderReplace Instance()
    {
      return _SystemFolderReplace;
    }

    #endregion

    #region Private Methods

    private void Init()
    {	// Prepare default folders
      _TempFolder = System.IO.Path.GetTempPath();
      _SystemFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);
    }    

    #endregion

    #region Public Properties

    // Temp folder
    public String TempFolder
    {
      get 
      {
        return _TempFolder;
      }
      set
      {
        _TempFolder = value;
      }
    }

    // System folder
    public String SystemFolder
    {
      get
      {
        return _SystemFolder;
      }
      set
      {
        _SystemFolder = value;
      }
    }


    #endregion
  }
}
