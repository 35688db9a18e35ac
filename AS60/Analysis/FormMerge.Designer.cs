namespace Drameza.ELVERIX.AS60.Analysis
{
    partial class FormMerge
    {
        /// <summary>
        /// 必要なデザイナ変数
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップ
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッド
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMerge));
            this.comboBoxMerge1 = new System.Windows.Forms.ComboBox();
            this.labelMerge1 = new System.Windows.Forms.Label();
            this.labelMerge2 = new System.Windows.Forms.Label();
            this.comboBoxMerge2 = new System.Windows.Forms.ComboBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCencel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // comboBoxMerge1
            // 
            this.comboBoxMerge1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMerge1.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxMerge1, "comboBoxMerge1");
            this.comboBoxMerge1.Name = "comboBoxMerge1";
            this.comboBoxMerge1.SelectedIndexChanged += new System.EventHandler(this.comboBoxMerge1_SelectedIndexChanged);
            // 
            // labelMerge1
            // 
            resources.ApplyResources(this.labelMerge1, "labelMerge1");
            this.labelMerge1.Name = "labelMerge1";
            // 
            // labelMerge2
            // 
            resources.ApplyResources(this.labelMerge2, "labelMerge2");
            this.labelMerge2.Name = "labelMerge2";
            // 
            // comboBoxMerge2
            // 
            this.comboBoxMerge2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMerge2.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxMerge2, "comboBoxMerge2");
            this.comboBoxMerge2.Name = "comboBoxMerge2";
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCencel
            // 
            resources.ApplyResources(this.buttonCencel, "buttonCencel");
            this.buttonCencel.Name = "buttonCencel";
            this.buttonCencel.UseVisualStyleBackColor = true;
            this.buttonCencel.Click += new System.EventHandler(this.buttonCencel_Click);
            // 
            // FormMerge
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonCencel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.labelMerge2);
            this.Controls.Add(this.comboBoxMerge2);
            this.Controls.Add(this.labelMerge1);
            this.Controls.Add(this.comboBoxMerge1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormMerge";
            this.Load += new System.EventHandler(this.FormMerge_Load);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ComboBox comboBoxMerge1;
        private System.Windows.Forms.Label labelMerge1;
        private System.Windows.Forms.Label labelMerge2;
        private System.Windows.Forms.ComboBox comboBoxMerge2;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCencel;
    }
}
