/*
 * Builds the main form's controls at construction and keeps room for two cursor points.
 */
using System.Media;
using System.Windows.Forms;

namespace Drameza.ELVERIX.AS60.Analysis
{
  public partial class FormMain : System.Windows.Forms.Form
  {
    /// <summary>
    /// Fixed at two entries, so only indexes 0 and 1 are valid.
    /// </summary>
    private CursorPointInfo[] _CursorPointInfo = new CursorPointInfo[2];

    public FormMain()
    {
      InitializeComponent();
    }

    private void FormMain_MouseWheel(object sender, System.Windows.Forms.MouseEventArgs e)
    {
    }
  }
}
