namespace Drameza.ELVERIX.AS60.Analysis
{
    partial class FormPlaySound
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPlaySound));
            this.buttonPrev = new System.Windows.Forms.Button();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.buttonPlayStop = new System.Windows.Forms.Button();
            this.buttonNext = new System.Windows.Forms.Button();
            this.trackWave = new System.Windows.Forms.TrackBar();
            this.labelGraphName = new System.Windows.Forms.Label();
            this.textBoxGraphName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxPlayTime = new System.Windows.Forms.TextBox();
            this.timerUpdate = new System.Windows.Forms.Timer(this.components);
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.axWindowsMediaPlayer = new AxWMPLib.AxWindowsMediaPlayer();
            ((System.ComponentModel.ISupportInitialize)(this.trackWave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.axWindowsMediaPlayer)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonPrev
            // 
            resources.ApplyResources(this.buttonPrev, "buttonPrev");
            this.buttonPrev.ImageList = this.imageList;
            this.buttonPrev.Name = "buttonPrev";
            this.buttonPrev.UseVisualStyleBackColor = true;
            this.buttonPrev.Click += new System.EventHandler(this.buttonPrev_Click);
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "一時停止.png");
            this.imageList.Images.SetKeyName(1, "再生.png");
            this.imageList.Images.SetKeyName(2, "ファイル戻し.png");
            this.imageList.Images.SetKeyName(3, "ファイル送り.png");
            // 
            // buttonPlayStop
            // 
            resources.ApplyResources(this.buttonPlayStop, "buttonPlayStop");
            this.buttonPlayStop.ImageList = this.imageList;
            this.buttonPlayStop.Name = "buttonPlayStop";
            this.buttonPlayStop.UseVisualStyleBackColor = true;
            this.buttonPlayStop.Click += new System.EventHandler(this.buttonPlayStop_Click);
            // 
            // buttonNext
            // 
            resources.ApplyResources(this.buttonNext, "buttonNext");
            this.buttonNext.ImageList = this.imageList;
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.UseVisualStyleBackColor = true;
            this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
            // 
            // trackWave
            // 
            resources.ApplyResources(this.trackWave, "trackWave");
            this.trackWave.Name = "trackWave";
            this.trackWave.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackWave.Value = 6;
            this.trackWave.Scroll += new System.EventHandler(this.trackWave_Scroll);
            // 
            // labelGraphName
            // 
            resources.ApplyResources(this.labelGraphName, "labelGraphName");
            this.labelGraphName.Name = "labelGraphName";
            // 
            // textBoxGraphName
            // 
            resources.ApplyResources(this.textBoxGraphName, "textBoxGraphName");
            this.textBoxGraphName.Name = "textBoxGraphName";
            this.textBoxGraphName.ReadOnly = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // textBoxPlayTime
            // 
            resources.ApplyResources(this.textBoxPlayTime, "textBoxPlayTime");
            this.textBoxPlayTime.Name = "textBoxPlayTime";
            this.textBoxPlayTime.ReadOnly = true;
            // 
            // timerUpdate
            // 
            this.timerUpdate.Tick += new System.EventHandler(this.timerUpdate_Tick);
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // axWindowsMediaPlayer
            // 
            resources.ApplyResources(this.axWindowsMediaPlayer, "axWindowsMediaPlayer");
            this.axWindowsMediaPlayer.Name = "axWindowsMediaPlayer";
            this.axWindowsMediaPlayer.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axWindowsMediaPlayer.OcxState")));
            // 
            // FormPlaySound
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.axWindowsMediaPlayer);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.textBoxPlayTime);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBoxGraphName);
            this.Controls.Add(this.labelGraphName);
            this.Controls.Add(this.trackWave);
            this.Controls.Add(this.buttonNext);
            this.Controls.Add(this.buttonPlayStop);
            this.Controls.Add(this.buttonPrev);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormPlaySound";
            this.Deactivate += new System.EventHandler(this.FormPlaySound_Deactivate);
            this.Load += new System.EventHandler(this.FormPlaySound_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormPlaySound_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.trackWave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.axWindowsMediaPlayer)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Button buttonPrev;
        private System.Windows.Forms.Button buttonPlayStop;
        private System.Windows.Forms.Button buttonNext;
        private System.Windows.Forms.TrackBar trackWave;
        private System.Windows.Forms.Label labelGraphName;
        private System.Windows.Forms.TextBox textBoxGraphName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxPlayTime;
        private System.Windows.Forms.Timer timerUpdate;
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.PictureBox pictureBox1;
        private AxWMPLib.AxWindowsMediaPlayer axWindowsMediaPlayer;
    }
}
