/*
 * Static helpers for store folders: sum file sizes, read a drive's free space, and copy folder
 * trees, either fully (CopyDirectory) or with only the .wav files (WaveFileCopy), keeping the same
 * relative layout in both cases.
 */
using System;
using System.IO;

namespace Drameza.ELVERIX.AS60.DataProcess
{
    /// <summary>
    /// フォルダ・ファイル操作（容量計算とコピー）
    /// </summary>
    public static class FileOperation
    {
        /// <summary>
        /// フォルダ内の全ファイルの合計サイズ（バイト、サブフォルダを含む）
        /// </summary>
        public static long GetDirectorySize(string folderName)
        {
            long size = 0;
            // AllDirectories counts files at every depth; a folder with no files gives 0.
            foreach (string file in Directory.GetFiles(folderName, "*", SearchOption.AllDirectories))
            {
                size += new FileInfo(file).Length;
            }
            return size;
        }

        /// <summary>
        /// ドライブの空き容量（バイト）
        /// </summary>
        public static long GetFreeDiskSize(string driveName)
        {
            return new DriveInfo(driveName).AvailableFreeSpace;
        }

        /// <summary>
        /// フォルダをサブフォルダごとコピーします（同名ファイルは上書き）。
        /// </summary>
        public static void CopyDirectory(string sourceFolder, string destFolder)
        {
            // Created first, so even an empty source folder shows up at the destination; no error
            // if it already exists.
            Directory.CreateDirectory(destFolder);
            foreach (string file in Directory.GetFiles(sourceFolder))
            {
                // Overwrite is on, so copying again replaces the earlier copies.
                File.Copy(file, Path.Combine(destFolder, Path.GetFileName(file)), true);
            }
            foreach (string folder in Directory.GetDirectories(sourceFolder))
            {
                CopyDirectory(folder, Path.Combine(destFolder, Path.GetFileName(folder)));
            }
        }

        /// <summary>
        /// ストアフォルダ内のWaveファイルを、フォルダ構成を保ってコピーします。
        /// </summary>
        public static void WaveFileCopy(string sourceFolder, string destFolder)
        {
            foreach (string file in Directory.GetFiles(sourceFolder, "*.wav"))
            {
                // Created only once a .wav file is found, so folders without any .wav file below
                // them are never created.
                Directory.CreateDirectory(destFolder);
                File.Copy(file, Path.Combine(destFolder, Path.GetFileName(file)), true);
            }
            foreach (string folder in Directory.GetDirectories(sourceFolder))
            {
                WaveFileCopy(folder, Path.Combine(destFolder, Path.GetFileName(folder)));
            }
        }
    }
}
