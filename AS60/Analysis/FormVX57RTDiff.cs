/*
 * Declares a Windows Forms form with tab pages, TeeChart charts, list views, channel text boxes
 * and buttons, plus private state: a project reference, a cursor point array, a selected display
 * kind, an initializing flag, a float Y range and a saved mouse event. Dispose releases the shared
 * component container before the base form cleans up.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;

using Drameza.ELVERIX.AS60.DataProcess;

namespace Drameza.ELVERIX.AS60.Analysis
{
    /// <summary>
    /// VX-57RTカーソル位置レベル差･音響パワーレベル表示フォーム
    /// </summary>
    public partial class FormVX57RTDiff : Form
    {
        /// <summary>
        /// Container for non-control components; it can stay null, which is why Dispose checks it
        /// first.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Panel panelTop;
        private ComboBox comboBoxTLCalc;
        private Label labelCursorPoint2Title;
        private Label labelCursorPoint1Title;
        private Label labelCalc;
        private TabControl tabControlDiff;
        private TabPage tabPageOverWrite;
        /// <summary>
        /// The charts, channel text boxes and display buttons are protected, so subclasses can
        /// reach them; the other controls are private.
        /// </summary>
        protected Steema.TeeChart.TChart tChartOverWriteLvLva;
        private Panel panel1;
        private TabControl tabControl2;
        private TabPage tabPage1;
        private ListView listViewCursorPoint1;
        private ColumnHeader columnHeader7;
        private ColumnHeader columnHeader8;
        private TabPage tabPage2;
        private ListView listViewCursorPoint2;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private TabPage tabPageDiff;
        protected Steema.TeeChart.TChart tChartDiffLvLva;
        private Panel panel3;
        private ListView listViewDiff;
        private ColumnHeader columnHeader5;
        private ColumnHeader columnHeader6;
        private Panel panel5;
        private Button buttonDiffCopy;
        private Timer timerCursor;
        private Label labelCursorPoint1;
        private Label labelCursorPoint2;
        protected Steema.TeeChart.TChart tChartOverWriteBand;
        private Label labelCh;
        protected Button buttonChDisp;
        protected TextBox textBoxCh;
        private Label labelChDiff;
        protected Button buttonDispChDiff;
        protected TextBox textBoxChDiff;
        protected Steema.TeeChart.TChart tChartDiffBand;
        private Panel panel2;
        private Panel panel4;
        private Label labelDiffUnit;
        private Label labelDiffA;
        private Label labelDiffB;

        private AS60ConversionProject _AS60Project;
        private CursorPointInfo[] _CursorPointInfo;
        private DataDisplayKind _SelectKind;
        private bool _Initalizing;
        /// <summary>
        /// Paired floats for an upper and lower Y bound, kept together as one range.
        /// </summary>
        private float _AutoYMax;
        private float _AutoYMin;
        /// <summary>
        /// Holds a MouseEventArgs instance so it outlives the event handler call that supplied it.
        /// </summary>
        private MouseEventArgs _diffMouseEventArg;

        /// <summary>
        /// Disposeラッパー
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose call, when disposing is
            // true, and only if the container exists.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Runs on every path so the form's own resources are still freed when components is
            // null.
            base.Dispose(disposing);
        }
    }
}
