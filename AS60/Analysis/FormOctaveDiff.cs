/*
 * Declares the fields of a partial Windows Forms window and releases its resources. The fields are
 * two TeeChart charts, list views for two cursor points and a difference, several combo boxes, a
 * timer, a copy button, and form state such as a project, a selected kind, cursor point data and
 * Y-axis bounds.
 */
namespace Drameza.ELVERIX.AS60.Analysis
{
    using Drameza.ELVERIX.AS60.Analysis.Properties;
    using Drameza.ELVERIX.AS60.DataProcess;
    using Steema.TeeChart;
    using Steema.TeeChart.Styles;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Xml.Serialization;

    public partial class FormOctaveDiff : Form
    {
        /// <summary>
        /// Container for non-control components; Dispose releases it only when it is not null.
        /// </summary>
        private IContainer components;
        private Panel panelTop;
        private ComboBox comboBoxTLCalc;
        private Label labelCursorPoint2Title;
        private Label labelCursorPoint1Title;
        private Label labelFreq;
        private ComboBox comboBoxFreq;
        private Label labelCalc;
        private TabControl tabControlDiff;
        private TabPage tabPageOverWrite;
        private Label labelMode;
        private ComboBox comboBoxMode;
        /// <summary>
        /// Protected, so derived forms can reach this chart directly.
        /// </summary>
        protected TChart tChartOverWrite;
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
        protected TChart tChartDiff;
        private Panel panel3;
        private ListView listViewDiff;
        private ColumnHeader columnHeader5;
        private ColumnHeader columnHeader6;
        private Panel panel5;
        private Button buttonDiffCopy;
        private Timer timerCursor;
        private Label labelCursorPoint1;
        private Label labelCursorPoint2;
        private ComboBox comboBoxOctRange;
        private Label labelOctaveRange;
        private ComboBox comboBoxOctRangeDiff;
        private Label labelOctaveRangeDiff;
        private AS60ConversionProject _AS60Project;
        private DataDisplayKind _SelectKind;
        /// <summary>
        /// Starts true when the form is constructed.
        /// </summary>
        private bool _Initalizing = true;
        /// <summary>
        /// Null until assigned, since array fields default to null.
        /// </summary>
        private CursorPointInfo[] _CursorPointInfo;
        /// <summary>
        /// Together with _AutoYMin this defaults to 0 until set.
        /// </summary>
        private float _AutoYMax;
        private float _AutoYMin;
        private DisplayOctaveRange _OctRange;
        /// <summary>
        /// Null until UpdateComboboxItems builds it for an NX-43RT/63RT store, on its first call.
        /// </summary>
        private Dictionary<int, DataDisplayKind> _Dic_DataDisplayKind;

        /// <summary>
        /// Follows the standard Form dispose pattern and runs its own cleanup before calling the
        /// base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // When disposing is false the call comes from the finalizer, so managed objects such
            // as the container must not be touched.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            // The base call runs last, whether or not disposing is true, so the form's own cleanup
            // always happens.
            base.Dispose(disposing);
        }
    }
}
