using System;
using System.Windows.Forms;
using Drameza.ELVERIX.AS60.DataProcess;

namespace Drameza.ELVERIX.AS60.Report
{
    /// <summary>
    /// グラフ表示設定ダイアログ
    /// Written from its callers in FormReportMain: it shows the report items (ReportDisplay) of the
    /// report chosen with SetSelectNum and, on OK, stores which of them are displayed, the displayed
    /// ones first.
    /// </summary>
    public class FormDispConfig : FormConfig
    {
        private AS60ConversionProject _AS60ConversionProject;
        private int _SelectNum;

        private CheckedListBox checkedListBoxDisp;
        private Button buttonOK;
        private Button buttonCancel;

        public FormDispConfig()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 対象プロジェクト
        /// </summary>
        public AS60ConversionProject AS60ConversionProject
        {
            get { return _AS60ConversionProject; }
            set { _AS60ConversionProject = value; }
        }

        /// <summary>
        /// 選択されているレポートタブの番号（レポート表示される項目だけを数えた番号）
        /// </summary>
        public void SetSelectNum(int selectNum)
        {
            _SelectNum = selectNum;
        }

        /// <summary>
        /// The project item of the selected report tab: tabs are numbered over the report-visible
        /// items only, as FormReportMain builds them. Null when there is none.
        /// </summary>
        private AS60ConversionProjectItem GetSelectItem()
        {
            if (_AS60ConversionProject == null || _SelectNum < 0)
            {
                return null;
            }
            int reportNum = 0;
            for (int i = 0; i < _AS60ConversionProject.Count; i++)
            {
                if (_AS60ConversionProject[i].ReportVisble)
                {
                    if (reportNum == _SelectNum)
                    {
                        return _AS60ConversionProject[i];
                    }
                    reportNum++;
                }
            }
            return null;
        }

        private void FormDispConfig_Load(object sender, EventArgs e)
        {
            checkedListBoxDisp.Items.Clear();
            AS60ConversionProjectItem item = GetSelectItem();
            if (item == null)
            {
                buttonOK.Enabled = false;
                return;
            }
            for (int i = 0; i < item.Report.ReportDisplay.Count; i++)
            {
                checkedListBoxDisp.Items.Add(StringAdapter.DataKindToStrDisp(item.Report.ReportDisplay[i].DataIndex, false), item.Report.ReportDisplay[i].DataValid);
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            AS60ConversionProjectItem item = GetSelectItem();
            // The reports take the shown items from the start of the list, in their order (0, 1,
            // 2...), so the shown items are numbered first, the others after them, and the list is
            // sorted by that order.
            int order = 0;
            foreach (bool shown in new bool[] { true, false })
            {
                for (int i = 0; i < checkedListBoxDisp.Items.Count; i++)
                {
                    if (checkedListBoxDisp.GetItemChecked(i) == shown)
                    {
                        item.Report.ReportDisplay[i].DataValid = shown;
                        item.Report.ReportDisplay[i].DataOrder = order++;
                    }
                }
            }
            item.Report.ReportDisplay.SortByDataOrder();
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.checkedListBoxDisp = new CheckedListBox();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            this.checkedListBoxDisp.CheckOnClick = true;
            this.checkedListBoxDisp.Location = new System.Drawing.Point(12, 12);
            this.checkedListBoxDisp.Size = new System.Drawing.Size(276, 244);
            this.buttonOK.Location = new System.Drawing.Point(132, 266);
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(213, 266);
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.Text = "キャンセル";
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(300, 300);
            this.Controls.Add(this.checkedListBoxDisp);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "グラフ表示設定";
            this.Load += new EventHandler(this.FormDispConfig_Load);
            this.ResumeLayout(false);
        }
    }
}
