/*
 * Shows an analysis project's measurement entries in a grid and lets the user append stored files,
 * duplicate entries, delete or reorder them, and edit three memo fields per entry. Every action
 * changes the form's own project instance at once and is followed by FormInitialize, which
 * rebuilds the grid rows from that project, so the grid is only a view of it. Handlers find
 * columns by fixed index, and those indexes come from the order in which the Load handler adds the
 * columns. While the entry count is below CommonConst.GraphMaxCount, a trailing blank row holds
 * the browse and copy buttons used to add entries, and CellBeginEdit keeps that row from being
 * edited. Rows linked through CopyIndex share their memo text, and a row that other rows copy from
 * cannot be deleted.
 */
using System;
using System.Windows.Forms;
using Drameza.ELVERIX.AS60.DataProcess;

namespace Drameza.ELVERIX.AS60.Analysis
{
    /// <summary>
    /// 測定Noリストダイアログクラス
    /// </summary>
    public partial class FormProjectInfo : Form
    {
        #region メンバ変数
        /// <summary>
        /// Working copy of the project that this dialog edits. It is created in the constructor and
        /// disposed with the form, after the caller has read it through AS60Project.
        /// </summary>
        private AS60ConversionProject _AS60Project;//ストアファイル
        #endregion

        #region コンストラクタ、デストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FormProjectInfo(AS60ConversionProject project)
        {
            InitializeComponent();

            // The dialog edits this instance, built for the Analysis application type and filled
            // from the caller's project by Assign, instead of the passed object. It must exist
            // before Assign is called on it.
            _AS60Project = new AS60ConversionProject(ApplicationType.Analysis);
            _AS60Project.Assign(project);
        }
        #endregion

        #region イベントハンドラ
        /// <summary>
        /// Load
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        /// <param name="e">イベント引数</param>
        void FormProjectInfo_Load(object sender, EventArgs e)
        {
            // The grid's own new-row line is turned off because FormInitialize appends its own
            // trailing blank row. With both, the grid would show two empty rows.
            this.dataGridViewProject.AllowUserToAddRows = false;
            this.dataGridViewProject.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            // Column order here fixes the indexes used elsewhere: 0 number, 1 file name, 2 browse
            // button, 3 machine, 4 mode, 5 start, 6 end, 7 to 9 memos, 10 copy, 11 delete.
            // Inserting or moving a column means changing every hard-coded index in CellClick,
            // CellValidating and FormInitialize.
            DataGridViewTextBoxColumn c1 = new DataGridViewTextBoxColumn();
            c1.Name = Drameza.ELVERIX.AS60.Analysis.Properties.Resources.FormProjectInfo_GraphNo;
            c1.Width = 60;
            c1.SortMode = DataGridViewColumnSortMode.NotSortable;
            c1.ReadOnly = true;
            c1.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopCenter;
            dataGridViewProject.Columns.Add(c1);

            c1 = new DataGridViewTextBoxColumn();
            c1.Name = Drameza.ELVERIX.AS60.Analysis.Properties.Resources.FormProjectInfo_FileName;
            c1.Width = 100;
            c1.SortMode = DataGridViewColumnSortMode.NotSortable;
            c1.ReadOnly = true;
            dataGridViewProject.Columns.Add(c1);

            // Column 2 is the browse button. It has an empty header, and FormInitialize writes its
            // "..." caption into each row.
            DataGridViewDisableButtonColumn c2 = new DataGridViewDisableButtonColumn();
            c2.Name = "";
            c2.Width = 22;
            c2.SortMode = DataGridViewColumnSortMode.NotSortable;
            c1.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopCenter;
            dataGridViewProject.Columns.Add(c2);

            c1 = new DataGridViewTextBoxColumn();
            c1.Name = Drameza.ELVERIX.AS60.Analysis.Properties.Resources.FormProjectInfo_Measure;
            c1.Width = 80;
            c1.SortMode = DataGridViewColumnSortMode.NotSortable;
            c1.ReadOnly = true;
            c1.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopCenter;
            dataGridViewProject.Columns.Add(c1);

            c1 = new DataGridViewTextBoxColumn();
            c1.Name = Drameza.ELVERIX.AS60.Analysis.Properties.Resources.FormProjectInfo_MeasMode;
            c1.Width = 80;
            c1.SortMode = DataGridViewColumnSortMode.NotSortable;
            c1.ReadOnly = true;
            c1.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopCenter;
            dataGridViewProject.Columns.Add(c1);

            c1 = new DataGridViewTextBoxColumn();
            c1.Name = Drameza.ELVERIX.AS60.Analysis.Properties.Resources.FormProjectInfo_StartDate;
            c1.Width = 120;
            c1.SortMode = DataGridViewColumnSortMode.NotSortable;
            c1.ReadOnly = true;
            c1.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopCenter;
            dataGridViewProject.Columns.Add(c1);

            c1 = new DataGridViewTextBoxColumn();
            c1.Name = Drameza.ELVERIX.AS60.Analysis.Properties.Resources.FormProjectInfo_EndDate;
            c1.Width = 120;
            c1.SortMode = DataGridViewColumnSortMode.NotSortable;
            c1.ReadOnly = true;
            c1.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopCenter;
            dataGridViewProject.Columns.Add(c1);

            // The three memo columns are the only ones not marked ReadOnly, and each accepts at
            // most 32 characters. CellValidating writes what the user typed back into the project.
            c1 = new DataGridViewTextBoxColumn();
            c1.Name = Drameza.ELVERIX.AS60.Analysis.Properties.Resources.FormProjectInfo_Memo1;
            c1.Width = 80;
            c1.SortMode = DataGridViewColumnSortMode.NotSortable;
            c1.MaxInputLength = 32;
            dataGridViewProject.Columns.Add(c1);

            c1 = new DataGridViewTextBoxColumn();
            c1.Name = Drameza.ELVERIX.AS60.Analysis.Properties.Resources.FormProjectInfo_Memo2;
            c1.Width = 80;
            c1.SortMode = DataGridViewColumnSortMode.NotSortable;
            c1.MaxInputLength = 32;
            dataGridViewProject.Columns.Add(c1);

            c1 = new DataGridViewTextBoxColumn();
            c1.Name = Drameza.ELVERIX.AS60.Analysis.Properties.Resources.FormProjectInfo_Memo3;
            c1.Width = 80;
            c1.SortMode = DataGridViewColumnSortMode.NotSortable;
            c1.MaxInputLength = 32;
            dataGridViewProject.Columns.Add(c1);

            // Column 10 is the copy button. FormInitialize sets its caption on each row.
            c2 = new DataGridViewDisableButtonColumn();
            c2.Name = "";
            c2.Width = 50;
            c1.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGridViewProject.Columns.Add(c2);

            // Column 11 is the delete button. It is enabled or disabled per row in FormInitialize.
            c2 = new DataGridViewDisableButtonColumn();
            c2.Name = "";
            c2.Width = 50;
            c1.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGridViewProject.Columns.Add(c2);

            // The click handler is attached here, after all columns exist, and not in the designer
            // code. Load runs once per form, so it is attached once.
            dataGridViewProject.CellClick += new DataGridViewCellEventHandler(dataGridViewProject_CellClick);

            //表示用プロジェクト名と格納ファイル名を設定
            if (!_AS60Project.TemporaryFolder)
            {
                // For a project in a temporary folder both read-only boxes are left empty.
                this.textBoxProjectName.Text = _AS60Project.ProjectName;
                this.textBoxSaveFile.Text = _AS60Project.ProjectSaveFolderName;
            }

            //格納初期選択フォルダ
            this.openFileDialogStore.InitialDirectory = AS60Config.Instance().CommonConfig.StoreFile;

            // フォーム初期化
            this.FormInitialize();
        }

        /// <summary>
        /// CellClick
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        /// <param name="e">イベント引数</param>
        void dataGridViewProject_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks on the column header arrive with RowIndex -1 and are ignored.
            if (e.RowIndex < 0)
            {
                return;
            }
            DataGridViewDisableButtonCell btn;

            if (e.ColumnIndex == 2)
            {
                btn = (DataGridViewDisableButtonCell)this.dataGridViewProject.Rows[e.RowIndex].Cells[2];

                // FormInitialize disables this button on every row that already holds an entry. In
                // practice only the trailing blank row opens the file dialog.
                if (btn.Enabled)
                {
                    if (this.openFileDialogStore.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }
                    // The form is disabled while Add runs, so no other click can change the
                    // project during the load. The finally block turns it back on in every path,
                    // including the returns inside the catch.
                    this.Enabled = false;
                    try
                    {
                        // If Add throws, the lines below are skipped. The chosen folder is then
                        // not saved to the config, even when the exception only leads to a
                        // warning.
                        _AS60Project.Add(this.openFileDialogStore.FileName);

                        //格納Dlg初期パスの保存
                        AS60Config.Instance().CommonConfig.StoreFile = System.IO.Path.GetDirectoryName(this.openFileDialogStore.FileName);
                        // The folder of the last added file is written to the XML config at once
                        // and reused as the dialog's starting folder for the next browse.
                        AS60Config.Instance().SaveToXML();
                        this.openFileDialogStore.InitialDirectory = AS60Config.Instance().CommonConfig.StoreFile;

                    }
                    catch (StoreDataException ex)
                    {
                        // Error codes return, which skips FormInitialize, so the grid is not
                        // rebuilt. Warning codes (PauseData, LNConfig, LNConfigPause) break
                        // instead, fall through to FormInitialize, and the grid shows whatever Add
                        // left in the project.
                        switch (ex.StoreException)
                        {
                            case StoreError.DataNon:
                                MessageBox.Show(CommonResource.S01ErrorMessage, CommonResource.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            case StoreError.PauseData:
                                MessageBox.Show(CommonResource.S02ErrorMessage, CommonResource.WarnigTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                break;
                            case StoreError.OverArea:
                                MessageBox.Show(CommonResource.S03ErrorMessage, CommonResource.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            case StoreError.NL42OverArea:
                                MessageBox.Show(CommonResource.S04ErrorMessage, CommonResource.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            case StoreError.DA40OverArea:
                                MessageBox.Show(CommonResource.S05ErrorMessage, CommonResource.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            case StoreError.LNConfig:
                                MessageBox.Show(CommonResource.S06ErrorMessage, CommonResource.WarnigTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                break;
                            case StoreError.SoundConv:
                                MessageBox.Show(CommonResource.S07ErrorMessage, CommonResource.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            case StoreError.CheckOff:
                                MessageBox.Show(CommonResource.S08ErrorMessage, CommonResource.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            case StoreError.DiskFull:
                                MessageBox.Show(CommonResource.S09ErrorMessage, CommonResource.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            case StoreError.Busy:
                                MessageBox.Show(CommonResource.S11ErrorMessage, CommonResource.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            case StoreError.NonFile:
                                MessageBox.Show(CommonResource.S10ErrorMessage, CommonResource.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            case StoreError.PauseNon:
                                MessageBox.Show(CommonResource.S24ErrorMessage, CommonResource.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            case StoreError.SaveError:
                                MessageBox.Show(CommonResource.SaveFileError, CommonResource.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            case StoreError.Cancel:
                                MessageBox.Show(CommonResource.StoreCancel, CommonResource.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            // This code reports both warnings, one after the other: the PauseData
                            // message first, then the LNConfig message.
                            case StoreError.LNConfigPause:
                                MessageBox.Show(CommonResource.S02ErrorMessage, CommonResource.WarnigTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                MessageBox.Show(CommonResource.S06ErrorMessage, CommonResource.WarnigTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                break;
                            // Codes without their own case show the exception's own message.
                            // Exception types other than StoreDataException are not caught here
                            // and propagate after the finally block has re-enabled the form.
                            default:
                                MessageBox.Show(ex.Message, CommonResource.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                        }
                    }
                    finally
                    {
                        this.Enabled = true;
                    }

                    // Rebuilding puts the new entry in place of the former blank row and, while
                    // still below the maximum, adds a fresh trailing row.
                    FormInitialize();
                    return;
                }
            }
            // Column 10 is the copy button. FormInitialize disables it on rows that hold entries,
            // leaving it usable only on the trailing blank row.
            if (e.ColumnIndex == 10)
            {
                btn = (DataGridViewDisableButtonCell)this.dataGridViewProject.Rows[e.RowIndex].Cells[10];
                if (btn.Enabled)
                {
                    // 測定No複写リストダイアログ
                    FormProjectCopy formProjectCopy = new FormProjectCopy(_AS60Project);
                    // The copy dialog receives the working project. The index it returns is passed
                    // to Copy only when the dialog ends with OK.
                    if (formProjectCopy.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }
                    this._AS60Project.Copy(formProjectCopy.SelectGraphIndex());
                    FormInitialize();
                    return;
                }
            }
            // Column 11 is the delete button. It is disabled on the trailing row and on any row
            // that other rows copy from.
            if (e.ColumnIndex == 11)
            {
                btn = (DataGridViewDisableButtonCell)this.dataGridViewProject.Rows[e.RowIndex].Cells[11];
                if (btn.Enabled)
                {
                    if (MessageBox.Show(Drameza.ELVERIX.AS60.Analysis.Properties.Resources.FormProjectInfo_DeleteMsg, "",
                    MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        // The grid row index is used as the project index because FormInitialize
                        // lays out rows in project order, one row per entry.
                        this._AS60Project.Delete(e.RowIndex);
                        FormInitialize();
                        // This keeps the selected graph index inside the shrunk list. For example,
                        // with Count 3 and SelectGraphIndex 2, deleting any row leaves Count 2 and
                        // sets the index to 1. Deleting the last entry sets it to -1.
                        if (this._AS60Project.SelectGraphIndex >= this._AS60Project.Count)
                        {
                            this._AS60Project.SelectGraphIndex = this._AS60Project.Count - 1;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// CellValidating
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        /// <param name="e">イベント引数</param>
        private void dataGridViewProject_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // crow holds the column index and cline the row index.
            DataGridView senderGrid = (DataGridView)sender;
            int crow = e.ColumnIndex;
            int cline = e.RowIndex;

            // When the cell was not changed, nothing is written. Simply leaving a memo cell does
            // not rewrite the project or the linked rows.
            if (!senderGrid.IsCurrentCellDirty)
            {
                return;
            }

            switch (e.ColumnIndex)
            {
                // Column 7 is Memo1. Columns 8 and 9 below do the same for Memo2 and Memo3.
                case 7:
                    this._AS60Project[cline].Data.InformationData.Memo1 = (string)e.FormattedValue;
                    for (int j = 0; j < this._AS60Project.Count; j++)
                    {
                        if (cline != j)
                        {
                            // Row j gets the same memo when it is the source of the edited row, a
                            // copy of it, or a copy of the same source. Example: row 0 is an
                            // original and rows 1 and 2 have CopyIndex 0. Editing row 1 updates
                            // row 0 (first test) and row 2 (third test). The != -1 test keeps
                            // unrelated originals, whose CopyIndex is -1, from matching each
                            // other.
                            if ((this._AS60Project[cline].CopyIndex == j) ||
                                (this._AS60Project[j].CopyIndex == cline) ||
                                ((this._AS60Project[j].CopyIndex == this._AS60Project[cline].CopyIndex) && (this._AS60Project[j].CopyIndex != -1)))
                            {
                                this._AS60Project[j].Data.InformationData.Memo1 = this._AS60Project[cline].Data.InformationData.Memo1;
                                // The linked grid cell is set directly because FormInitialize is
                                // not called on this path.
                                this.dataGridViewProject.Rows[j].Cells[7].Value = this._AS60Project[j].Data.InformationData.Memo1;
                            }
                        }
                    }
                    break;
                // Memo2 edits follow the same linking rules as Memo1.
                case 8:
                    this._AS60Project[cline].Data.InformationData.Memo2 = (string)e.FormattedValue;
                    for (int j = 0; j < this._AS60Project.Count; j++)
                    {
                        if (cline != j)
                        {
                            if ((this._AS60Project[cline].CopyIndex == j) ||
                                (this._AS60Project[j].CopyIndex == cline) ||
                                ((this._AS60Project[j].CopyIndex == this._AS60Project[cline].CopyIndex) && (this._AS60Project[j].CopyIndex != -1)))
                            {
                                this._AS60Project[j].Data.InformationData.Memo2 = this._AS60Project[cline].Data.InformationData.Memo2;
                                this.dataGridViewProject.Rows[j].Cells[8].Value = this._AS60Project[j].Data.InformationData.Memo2;
                            }
                        }
                    }
                    break;
                // Memo3 edits follow the same linking rules as Memo1.
                case 9:
                    this._AS60Project[cline].Data.InformationData.Memo3 = (string)e.FormattedValue;
                    for (int j = 0; j < this._AS60Project.Count; j++)
                    {
                        if (cline != j)
                        {
                            if ((this._AS60Project[cline].CopyIndex == j) ||
                                (this._AS60Project[j].CopyIndex == cline) ||
                                ((this._AS60Project[j].CopyIndex == this._AS60Project[cline].CopyIndex) && (this._AS60Project[j].CopyIndex != -1)))
                            {
                                this._AS60Project[j].Data.InformationData.Memo3 = this._AS60Project[cline].Data.InformationData.Memo3;
                                this.dataGridViewProject.Rows[j].Cells[9].Value = this._AS60Project[j].Data.InformationData.Memo3;
                            }
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// DataGridViewProject_CellBeginEdit
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        /// <param name="e">イベント引数</param>
        private void dataGridViewProject_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Editing is cancelled on the trailing blank row, whose index equals Count.
            // CellValidating would otherwise index the project past its end.
            if (e.RowIndex >= this._AS60Project.Count)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// 上移動
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        /// <param name="e">イベント引数</param>
        private void buttonUp_Click(object sender, EventArgs e)
        {
            int row = -1;
            int col = -1;
            // MultiSelect is off, so at most one cell is selected. With none selected, row stays
            // -1 and the guard below returns.
            foreach (DataGridViewCell c in this.dataGridViewProject.SelectedCells)
            {
                row = c.RowIndex;
                col = c.ColumnIndex;
            }

            // Nothing happens for no selection, the top row, or the trailing blank row.
            if (row <= 0 || row >= this._AS60Project.Count)
            {
                return;
            }

            // After Move the grid is rebuilt, then the same column is reselected one row higher.
            // For example, the entry in row 3 moves to row 2 and the selection follows it.
            this._AS60Project.Move(row, row - 1);
            this.FormInitialize();
            this.dataGridViewProject[col, row - 1].Selected = true;
        }

        /// <summary>
        /// 下移動
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        /// <param name="e">イベント引数</param>
        private void buttonDown_Click(object sender, EventArgs e)
        {
            int row = -1;
            int col = -1;
            foreach (DataGridViewCell c in this.dataGridViewProject.SelectedCells)
            {
                row = c.RowIndex;
                col = c.ColumnIndex;
            }

            // The last entry and the trailing blank row cannot move down. With Count 4, only rows
            // 0 to 2 pass.
            if (row < 0 || row >= this._AS60Project.Count - 1)
            {
                return;
            }

            this._AS60Project.Move(row, row + 1);
            this.FormInitialize();
            this.dataGridViewProject[col, row + 1].Selected = true;
        }

        /// <summary>
        /// OKボタンクリックイベント
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        /// <param name="e">イベント引数</param>
        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            // Setting DialogResult closes the modal dialog. All edits were already applied to the
            // working project.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// キャンセルボタンクリックイベント
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        /// <param name="e">イベント引数</param>
        private void buttonCancel_Click(object sender, System.EventArgs e)
        {
            // Cancel only closes the dialog. Nothing here undoes changes already made to the
            // working project.
            this.DialogResult = DialogResult.Cancel;
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// 解析プロジェクト
        /// </summary>
        public AS60ConversionProject AS60Project
        {
            // Returns the instance the dialog edited, not a new one. It holds every change made
            // while the dialog was open, whichever button closed it.
            get
            {
                return _AS60Project;
            }
        }
        #endregion

        #region プライベート メソッド

        /// <summary>
        /// 表示初期化
        /// </summary>
        private void FormInitialize()
        {
            // Nothing is drawn when there is no project.
            if (this._AS60Project == null)
            {
                return;
            }

            //プロジェクトの測定情報を設定
            //プロジェクトの測定情報を設定
            this.dataGridViewProject.RowCount = this._AS60Project.Count;
            // Setting RowCount to Count first removes the old trailing row. i is declared outside
            // the loop because afterwards it equals Count, which is the index of the new trailing
            // row.
            int i = 0;
            for (; i < this._AS60Project.Count; i++)
            {
                // Entry numbers are shown 1-based.
                this.dataGridViewProject.Rows[i].Cells[0].Value = (i + 1).ToString();
                // An original shows its stored file name. A copy instead shows the 1-based number
                // of its source row; for example, CopyIndex 0 displays "1".
                if (this._AS60Project[i].CopyIndex == -1)
                {
                    this.dataGridViewProject.Rows[i].Cells[1].Value = AS60Project[i].Data.InformationData.StoreFileName;
                }
                else
                {
                    this.dataGridViewProject.Rows[i].Cells[1].Value = (this._AS60Project[i].CopyIndex + 1).ToString();
                }
                this.dataGridViewProject.Rows[i].Cells[2].Value = "...";
                this.dataGridViewProject.Rows[i].Cells[3].Value = StringAdapter.MachineTypeToStr(this._AS60Project[i].Data.InformationData.MachineName);
                // For the four listed machine types in Lp mode, the mode column shows "Lv". Every
                // other case shows the measurement mode value itself.
                if ((this._AS60Project[i].Data.InformationData.MachineName == MachineType.VM55 ||
                    this._AS60Project[i].Data.InformationData.MachineName == MachineType.VX55RT ||
                    this._AS60Project[i].Data.InformationData.MachineName == MachineType.VM57 ||
                    this._AS60Project[i].Data.InformationData.MachineName == MachineType.VX57RT) &&
                    this._AS60Project[i].Data.InformationData.MeasurementMode == StoreMeasurementMode.Lp)
                {
                    //VMの場合は"Mv"ではなく"Lv"表示
                    this.dataGridViewProject.Rows[i].Cells[4].Value = "Lv";
                }
                else
                {
                    this.dataGridViewProject.Rows[i].Cells[4].Value = this._AS60Project[i].Data.InformationData.MeasurementMode;
                }
                this.dataGridViewProject.Rows[i].Cells[5].Value = StringAdapter.DateTimeToString(this._AS60Project[i].Data.InformationData.StartDate, true);
                this.dataGridViewProject.Rows[i].Cells[6].Value = StringAdapter.DateTimeToString(this._AS60Project[i].Data.InformationData.EndDate, true);
                this.dataGridViewProject.Rows[i].Cells[7].Value = this._AS60Project[i].Data.InformationData.Memo1;
                this.dataGridViewProject.Rows[i].Cells[8].Value = this._AS60Project[i].Data.InformationData.Memo2;
                this.dataGridViewProject.Rows[i].Cells[9].Value = this._AS60Project[i].Data.InformationData.Memo3;
                this.dataGridViewProject.Rows[i].Cells[10].Value = Drameza.ELVERIX.AS60.Analysis.Properties.Resources.FormProjectInfo_Copy;
                this.dataGridViewProject.Rows[i].Cells[11].Value = Drameza.ELVERIX.AS60.Analysis.Properties.Resources.FormProjectInfo_Delete;

                // The browse and copy buttons are disabled on every row that holds an entry.
                DataGridViewDisableButtonCell btn = (DataGridViewDisableButtonCell)this.dataGridViewProject.Rows[i].Cells[2];
                btn.Enabled = false;
                btn = (DataGridViewDisableButtonCell)this.dataGridViewProject.Rows[i].Cells[10];
                btn.Enabled = false;
                btn = (DataGridViewDisableButtonCell)this.dataGridViewProject.Rows[i].Cells[11];
                // Delete is enabled unless other rows copy from this one.
                btn.Enabled = !this.CheckCopyData(i);
            }

            // The trailing blank row exists only below CommonConst.GraphMaxCount. At the maximum
            // there is no row from which to browse or copy, so nothing more can be added.
            if (this._AS60Project.Count < CommonConst.GraphMaxCount)
            {
                this.dataGridViewProject.RowCount = this._AS60Project.Count + 1;
                this.dataGridViewProject.Rows[i].Cells[2].Value = "...";
                this.dataGridViewProject.Rows[i].Cells[10].Value = Drameza.ELVERIX.AS60.Analysis.Properties.Resources.FormProjectInfo_Copy;
                this.dataGridViewProject.Rows[i].Cells[11].Value = Drameza.ELVERIX.AS60.Analysis.Properties.Resources.FormProjectInfo_Delete;
                // Only delete is disabled on the trailing row. Its browse and copy cells are not
                // set here and keep the state a new row's cells start with.
                DataGridViewDisableButtonCell btn = (DataGridViewDisableButtonCell)this.dataGridViewProject.Rows[this.dataGridViewProject.RowCount - 1].Cells[11];
                btn.Enabled = false;
            }

            // The grid is repainted so that changed Enabled states show at once.
            this.dataGridViewProject.Refresh();
        }
        /// <summary>
        /// データ複写判定
        /// </summary>
        /// <param name="pos">データ位置</param>
        /// <returns>複写有無(true:有 false:無)</returns>
        private bool CheckCopyData(int pos)
        {
            // A copy is never reported as a source, so CheckCopyData returns false and its delete
            // button stays enabled.
            if (_AS60Project[pos].CopyIndex != -1)
            {
                return false;
            }

            // An original counts as a source if any row's CopyIndex points at pos. Example: row 2
            // with CopyIndex 0 makes CheckCopyData(0) true, which disables delete on row 0.
            for (int i = 0; i < _AS60Project.Count; i++)
            {
                if (_AS60Project[i].CopyIndex == pos)
                {
                    return true;
                }
            }
            return false;
        }
        #endregion
    }
}
