/*
 * Writes timestamped lines to a fixed log file. It reuses the process-wide "Default" debug trace
 * listener and points that listener's LogFileName at the file. WriteLog creates the folder when it
 * is missing, then writes and flushes one line per call. DeleteFile removes the file, and Dispose
 * closes the listener.
 */
using System;
using System.Diagnostics;
using System.IO;


namespace Drameza.ELVERIX.AS60.DataProcess
{
    /// <summary>
    /// LogFile
    /// </summary>
    /// <remarks></remarks>
    public sealed class LogFile : IDisposable
    {
        /// <summary>
        /// ログ出力先のリスナー
        /// </summary>
        /// <remarks></remarks>
        DefaultTraceListener dtl;

        #region <<--振動対応4.2.0-->>
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <remarks></remarks>
        public LogFile()
        {
            // The cast expects the "Default" entry to exist and to be a DefaultTraceListener.
            // Because the listener is shared, the new LogFileName also applies to other Debug
            // output in the process.
            this.dtl = (DefaultTraceListener)Debug.Listeners["Default"];
            this.dtl.LogFileName = @"E:\JOB\RIONAS60_ApplicationLog.txt";
        }
        #endregion

        /// <summary>
        /// WriteLog
        /// </summary>
        /// <param name="message"></param>
        /// <remarks></remarks>
        public void WriteLog(object message)
        {
            //作る
            var d = Path.GetDirectoryName(dtl.LogFileName);
            if (!Directory.Exists(d))
            {
                Directory.CreateDirectory(d);
            }
            // Each line reads as the local time in yyyy/MM/dd HH:mm:ss, then " : ", then the
            // message. Flush pushes it out straight away.
            dtl.WriteLine(string.Format("{0} : {1}", DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"), message));
            dtl.Flush();
        }

        /// <summary>
        /// DeleteFile
        /// </summary>
        /// <remarks></remarks>
        public void DeleteFile()
        {
            if (File.Exists(dtl.LogFileName))
            {
                File.Delete(dtl.LogFileName);
            }
        }

        /// <summary>
        /// Dispose
        /// </summary>
        /// <remarks></remarks>
        public void Dispose()
        {
            // Closing this shared listener also affects the Debug output that goes through it
            // elsewhere in the process.
            dtl.Close();
            dtl.Dispose();
        }
    }
}
