namespace Drameza.ELVERIX.AS60.Report
{
    partial class FormMemoNameConfig
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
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
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMemoNameConfig));
            this.labelMemoName = new System.Windows.Forms.Label();
            this.labelMemo1 = new System.Windows.Forms.Label();
            this.labelMemo2 = new System.Windows.Forms.Label();
            this.labelMemo3 = new System.Windows.Forms.Label();
            this.textBoxMemo1 = new System.Windows.Forms.TextBox();
            this.textBoxMemo2 = new System.Windows.Forms.TextBox();
            this.textBoxMemo3 = new System.Windows.Forms.TextBox();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelMemoName
            // 
            resources.ApplyResources(this.labelMemoName, "labelMemoName");
            this.labelMemoName.Name = "labelMemoName";
            // 
            // labelMemo1
            // 
            resources.ApplyResources(this.labelMemo1, "labelMemo1");
            this.labelMemo1.Name = "labelMemo1";
            // 
            // labelMemo2
            // 
            resources.ApplyResources(this.labelMemo2, "labelMemo2");
            this.labelMemo2.Name = "labelMemo2";
            // 
            // labelMemo3
            // 
            resources.ApplyResources(this.labelMemo3, "labelMemo3");
            this.labelMemo3.Name = "labelMemo3";
            // 
            // textBoxMemo1
            // 
            resources.ApplyResources(this.textBoxMemo1, "textBoxMemo1");
            this.textBoxMemo1.Name = "textBoxMemo1";
            // 
            // textBoxMemo2
            // 
            resources.ApplyResources(this.textBoxMemo2, "textBoxMemo2");
            this.textBoxMemo2.Name = "textBoxMemo2";
            // 
            // textBoxMemo3
            // 
            resources.ApplyResources(this.textBoxMemo3, "textBoxMemo3");
            this.textBoxMemo3.Name = "textBoxMemo3";
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // FormMemoNameConfig
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.textBoxMemo3);
            this.Controls.Add(this.textBoxMemo2);
            this.Controls.Add(this.textBoxMemo1);
            this.Controls.Add(this.labelMemo3);
            this.Controls.Add(this.labelMemo2);
            this.Controls.Add(this.labelMemo1);
            this.Controls.Add(this.labelMemoName);
            this.Name = "FormMemoNameConfig";
            this.Load += new System.EventHandler(this.FormMemoNameConfig_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelMemoName;
        private System.Windows.Forms.Label labelMemo1;
        private System.Windows.Forms.Label labelMemo2;
        private System.Windows.Forms.Label labelMemo3;
        private System.Windows.Forms.TextBox textBoxMemo1;
        private System.Windows.Forms.TextBox textBoxMemo2;
        private System.Windows.Forms.TextBox textBoxMemo3;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOK;
    }
}
