using System;
using System.Windows.Forms;

namespace Drameza.ELVERIX.AS60.Report
{
    static class Program
    {
        /// <summary>
        /// Starts FormReportMain; the window reads its command line (a project or store folder) itself.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormReportMain());
        }
    }
}
