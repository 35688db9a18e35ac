namespace Drameza.ELVERIX.AS60.Analysis
{
    partial class FormWait
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を破棄しない場合は、false</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormWait));
            this.panel2 = new System.Windows.Forms.Panel();
            this.labelMsg = new System.Windows.Forms.Label();
            this.panelCancel = new System.Windows.Forms.Panel();
            this.progressBarUnder = new System.Windows.Forms.ProgressBar();
            this.progressBarUpper = new System.Windows.Forms.ProgressBar();
            this.buttonCancal = new System.Windows.Forms.Button();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.progressBarMarquee = new System.Windows.Forms.ProgressBar();
            this.panel2.SuspendLayout();
            this.panelCancel.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.labelMsg);
            this.panel2.Controls.Add(this.panelCancel);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // labelMsg
            // 
            resources.ApplyResources(this.labelMsg, "labelMsg");
            this.labelMsg.Name = "labelMsg";
            // 
            // panelCancel
            // 
            this.panelCancel.Controls.Add(this.progressBarMarquee);
            this.panelCancel.Controls.Add(this.progressBarUnder);
            this.panelCancel.Controls.Add(this.progressBarUpper);
            this.panelCancel.Controls.Add(this.buttonCancal);
            resources.ApplyResources(this.panelCancel, "panelCancel");
            this.panelCancel.Name = "panelCancel";
            // 
            // progressBarUnder
            // 
            resources.ApplyResources(this.progressBarUnder, "progressBarUnder");
            this.progressBarUnder.Name = "progressBarUnder";
            // 
            // progressBarUpper
            // 
            resources.ApplyResources(this.progressBarUpper, "progressBarUpper");
            this.progressBarUpper.Name = "progressBarUpper";
            // 
            // buttonCancal
            // 
            resources.ApplyResources(this.buttonCancal, "buttonCancal");
            this.buttonCancal.Name = "buttonCancal";
            this.buttonCancal.UseVisualStyleBackColor = true;
			this.buttonCancal.Click += new System.EventHandler(this.buttonCancal_Click);
            // 
            // progressBarMarquee
            // 
            resources.ApplyResources(this.progressBarMarquee, "progressBarMarquee");
            this.progressBarMarquee.Name = "progressBarMarquee";
            this.progressBarMarquee.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            // 
            // FormWait
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.panel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormWait";
            this.panel2.ResumeLayout(false);
            this.panelCancel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
       
		#endregion

		private System.Windows.Forms.Panel panel2;
        internal System.Windows.Forms.Label labelMsg;
		internal System.Windows.Forms.Panel panelCancel;
		internal System.Windows.Forms.Button buttonCancal;
		private System.ComponentModel.BackgroundWorker backgroundWorker1;
		private System.Windows.Forms.ProgressBar progressBarUnder;
		private System.Windows.Forms.ProgressBar progressBarUpper;
        private System.Windows.Forms.ProgressBar progressBarMarquee;
    }
}
