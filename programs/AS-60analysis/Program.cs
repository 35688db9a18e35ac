using System;
using System.Windows.Forms;

namespace Drameza.ELVERIX.AS60.Analysis
{
    static class Program
    {
        /// <summary>
        /// Loads the suite's settings, then starts FormMain; the window reads its command line (a project or
        /// store folder) itself.
        /// </summary>
        [STAThread]
        static void Main()
        {
            AS60Config.Instance().LoadFromXML();
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormMain());
        }
    }
}
