using System;
using System.Windows.Forms;
using System.Reflection;

namespace Drameza.ELVERIX.AS60
{
    public partial class FormAbout : Form
    {
        private string _ProductNameVersion; //製品名+バージョン(″SOUND EDITER Ver.1.0″など)

        public FormAbout()
        {
            InitializeComponent();
        }

        private void FormAbout_Load(object sender, EventArgs e)
        {
            // ProductNameVersion must be set before the form loads, because it is read only here.
            labelProductName.Text = _ProductNameVersion;
            labelVersion.Text = "Version " + Application.ProductVersion;
            Assembly myAssembly = Assembly.GetEntryAssembly();
            // "-" stays when the entry assembly has no AssemblyCopyrightAttribute.
            labelCopyRight.Text = "-";
            object[] myAttributes =
                myAssembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
            if ((myAttributes != null) && (myAttributes.Length > 0))
            {
                labelCopyRight.Text = ((AssemblyCopyrightAttribute)myAttributes[0]).Copyright;
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            Close();
        }
        //-----------------
        // プロパティ
        //-----------------
        public string ProductNameVersion
        {
            get { return _ProductNameVersion; }
            set { _ProductNameVersion = value; }
        }
    }
}
