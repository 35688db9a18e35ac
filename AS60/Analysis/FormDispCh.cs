/*
 * Dialog that picks any combination of the X, Y and Z vibration channels as a VibrationChannel
 * flag set. The caller assigns MeasCh before showing it, which ticks the matching boxes, and reads
 * MeasCh back after DialogResult.OK. Every box change calls EnableOKButton, so after any change OK
 * is enabled only while at least one box is ticked. OK rebuilds the flags from the boxes, while
 * Cancel leaves them as they were last set.
 */
namespace Drameza.ELVERIX.AS60.Analysis
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// 表示する振動計チャネルを選択するフォームです。
	/// </summary>
	public class FormDispCh : System.Windows.Forms.Form
	{
        /// <summary>フォームに付属するコンポーネントの状態を格納します。</summary>
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.GroupBox groupBoxDispSet;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.CheckBox checkBoxZ;
        private System.Windows.Forms.CheckBox checkBoxY;
        private System.Windows.Forms.CheckBox checkBoxX;
        private System.Windows.Forms.Button buttonAll;
        private System.Windows.Forms.Button buttonUncheck;

        /// <summary>振動計チャネル</summary>
        VibrationChannel _MeasCh = VibrationChannel.X | VibrationChannel.Y | VibrationChannel.Z;

        /// <summary>
        /// FormDispCh の新しいインスタンスを初期化します。
        /// </summary>
        public FormDispCh()
        {
            // Windows フォーム デザイナ サポートに必要です。
            InitializeComponent();
        }

		/// <summary>
		/// Setting Checked fires CheckedChanged for each box that changes, so this also re-enables
		/// OK.
		/// </summary>
		private void buttonAll_Click(object sender, System.EventArgs e)
		{
			this.checkBoxX.Checked = true;
			this.checkBoxY.Checked = true;
			this.checkBoxZ.Checked = true;
		}

		/// <summary>
		/// Clearing every box fires CheckedChanged, which disables OK.
		/// </summary>
		private void buttonUncheck_Click(object sender, System.EventArgs e)
		{
			this.checkBoxX.Checked = false;
			this.checkBoxY.Checked = false;
			this.checkBoxZ.Checked = false;
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// Starts from Non and ORs in each ticked box; for example, X and Z ticked gives X | Z.
			this._MeasCh = VibrationChannel.Non;
			if( this.checkBoxX.Checked )
			{
				this._MeasCh |= VibrationChannel.X;
			}
			if( this.checkBoxY.Checked )
			{
				this._MeasCh |= VibrationChannel.Y;
			}
			if( this.checkBoxZ.Checked )
			{
				this._MeasCh |= VibrationChannel.Z;
			}

			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			// _MeasCh is left unchanged, so MeasCh still returns the value it had before the
			// dialog opened.
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		private void checkBoxX_CheckedChanged(object sender, System.EventArgs e)
		{
			EnableOKButton();
		}

		private void checkBoxY_CheckedChanged(object sender, System.EventArgs e)
		{
			EnableOKButton();
		}

		private void checkBoxZ_CheckedChanged(object sender, System.EventArgs e)
		{
			EnableOKButton();
		}

		private void EnableOKButton()
		{
			// OK is enabled exactly when at least one of the three boxes is ticked.
			bool check = false;

			if( this.checkBoxX.Checked ||
				this.checkBoxY.Checked ||
				this.checkBoxZ.Checked
				)
			{
				check = true;
			}

			this.buttonOK.Enabled = check;
		}

		/// <summary>
		/// 表示する要素を取得または設定します。
		/// </summary>
		public VibrationChannel MeasCh
		{
			get
			{
				return this._MeasCh;
			}
			set
			{
				// The value is stored directly, so the getter returns it even if the user never
				// presses OK.
				this._MeasCh = value;

				// Each box is ticked when its bit is present; for example, X | Y ticks X and Y and
				// clears Z, and any change fires CheckedChanged, which updates OK.
				this.checkBoxX.Checked = ((this._MeasCh & VibrationChannel.X) == VibrationChannel.X);
				this.checkBoxY.Checked = ((this._MeasCh & VibrationChannel.Y) == VibrationChannel.Y);
				this.checkBoxZ.Checked = ((this._MeasCh & VibrationChannel.Z) == VibrationChannel.Z);
			}
		}

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">
        /// マネージ リソースが破棄される場合 true、破棄されない場合は
        /// false です。
        /// </param>
	    protected override void Dispose(bool disposing)
		{
            if (disposing && components != null)
			{
                components.Dispose();
            }
            base.Dispose(disposing);
		}

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDispCh));
            this.groupBoxDispSet = new System.Windows.Forms.GroupBox();
            this.checkBoxZ = new System.Windows.Forms.CheckBox();
            this.checkBoxY = new System.Windows.Forms.CheckBox();
            this.checkBoxX = new System.Windows.Forms.CheckBox();
            this.buttonAll = new System.Windows.Forms.Button();
            this.buttonUncheck = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.groupBoxDispSet.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxDispSet
            // 
            this.groupBoxDispSet.AccessibleDescription = null;
            this.groupBoxDispSet.AccessibleName = null;
            resources.ApplyResources(this.groupBoxDispSet, "groupBoxDispSet");
            this.groupBoxDispSet.BackgroundImage = null;
            this.groupBoxDispSet.Controls.Add(this.checkBoxZ);
            this.groupBoxDispSet.Controls.Add(this.checkBoxY);
            this.groupBoxDispSet.Controls.Add(this.checkBoxX);
            this.groupBoxDispSet.Controls.Add(this.buttonAll);
            this.groupBoxDispSet.Controls.Add(this.buttonUncheck);
            this.groupBoxDispSet.Font = null;
            this.groupBoxDispSet.Name = "groupBoxDispSet";
            this.groupBoxDispSet.TabStop = false;
            // 
            // checkBoxZ
            // 
            this.checkBoxZ.AccessibleDescription = null;
            this.checkBoxZ.AccessibleName = null;
            resources.ApplyResources(this.checkBoxZ, "checkBoxZ");
            this.checkBoxZ.BackgroundImage = null;
            this.checkBoxZ.Font = null;
            this.checkBoxZ.Name = "checkBoxZ";
            this.checkBoxZ.UseVisualStyleBackColor = true;
            this.checkBoxZ.CheckedChanged += new System.EventHandler(this.checkBoxZ_CheckedChanged);
            // 
            // checkBoxY
            // 
            this.checkBoxY.AccessibleDescription = null;
            this.checkBoxY.AccessibleName = null;
            resources.ApplyResources(this.checkBoxY, "checkBoxY");
            this.checkBoxY.BackgroundImage = null;
            this.checkBoxY.Font = null;
            this.checkBoxY.Name = "checkBoxY";
            this.checkBoxY.UseVisualStyleBackColor = true;
            this.checkBoxY.CheckedChanged += new System.EventHandler(this.checkBoxY_CheckedChanged);
            // 
            // checkBoxX
            // 
            this.checkBoxX.AccessibleDescription = null;
            this.checkBoxX.AccessibleName = null;
            resources.ApplyResources(this.checkBoxX, "checkBoxX");
            this.checkBoxX.BackgroundImage = null;
            this.checkBoxX.Font = null;
            this.checkBoxX.Name = "checkBoxX";
            this.checkBoxX.UseVisualStyleBackColor = true;
            this.checkBoxX.CheckedChanged += new System.EventHandler(this.checkBoxX_CheckedChanged);
            // 
            // buttonAll
            // 
            this.buttonAll.AccessibleDescription = null;
            this.buttonAll.AccessibleName = null;
            resources.ApplyResources(this.buttonAll, "buttonAll");
            this.buttonAll.BackgroundImage = null;
            this.buttonAll.Font = null;
            this.buttonAll.Name = "buttonAll";
            this.buttonAll.UseVisualStyleBackColor = true;
            this.buttonAll.Click += new System.EventHandler(this.buttonAll_Click);
            // 
            // buttonUncheck
            // 
            this.buttonUncheck.AccessibleDescription = null;
            this.buttonUncheck.AccessibleName = null;
            resources.ApplyResources(this.buttonUncheck, "buttonUncheck");
            this.buttonUncheck.BackgroundImage = null;
            this.buttonUncheck.Font = null;
            this.buttonUncheck.Name = "buttonUncheck";
            this.buttonUncheck.UseVisualStyleBackColor = true;
            this.buttonUncheck.Click += new System.EventHandler(this.buttonUncheck_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.AccessibleDescription = null;
            this.buttonOK.AccessibleName = null;
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.BackgroundImage = null;
            this.buttonOK.Font = null;
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.AccessibleDescription = null;
            this.buttonCancel.AccessibleName = null;
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.BackgroundImage = null;
            this.buttonCancel.Font = null;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // FormDispCh
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.groupBoxDispSet);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormDispCh";
            this.groupBoxDispSet.ResumeLayout(false);
            this.groupBoxDispSet.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
