/*
 * Declares a void delegate taking a ListView and an int index, usable only inside FormVX55RTDiff.
 */
using System;
using System.Windows.Forms;

namespace Drameza.ELVERIX.AS60.Analysis
{
    public partial class FormVX55RTDiff : Form
    {
        private delegate void DrawOverWriteDetail(ListView listView,int Index);
    }
}
