namespace Drameza.ELVERIX.AS60.Report
{
	partial class FormCalcConfig
	{
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( FormCalcConfig ) );
			this.buttonOK = new System.Windows.Forms.Button();
			this.labelAuto2Minute = new System.Windows.Forms.Label();
			this.labelAuto2Hour = new System.Windows.Forms.Label();
			this.panelAuto2SpecifiedCalcTime = new System.Windows.Forms.Panel();
			this.labelAuto2Sec = new System.Windows.Forms.Label();
			this.textBoxAuto2Sec = new System.Windows.Forms.TextBox();
			this.textBoxAuto2Minute = new System.Windows.Forms.TextBox();
			this.textBoxAuto2Hour = new System.Windows.Forms.TextBox();
			this.labelAuto2_1Hour = new System.Windows.Forms.Label();
			this.labelAuto2_30Min = new System.Windows.Forms.Label();
			this.radioButtonAuto2CalcTime = new System.Windows.Forms.RadioButton();
			this.radioButtonAuto2MeasTime = new System.Windows.Forms.RadioButton();
			this.groupBoxAuto2CalcTime = new System.Windows.Forms.GroupBox();
			this.radioButtonAuto2SpecifiedCalc = new System.Windows.Forms.RadioButton();
			this.panelAuto2CalcTime = new System.Windows.Forms.Panel();
			this.labelAuto2_15Min = new System.Windows.Forms.Label();
			this.labelAuto2_10Min = new System.Windows.Forms.Label();
			this.labelAuto2_5Min = new System.Windows.Forms.Label();
			this.labelAuto2_1Min = new System.Windows.Forms.Label();
			this.trackBarAuto2CalcTime = new System.Windows.Forms.TrackBar();
			this.radioButtonAuto1CalcTime = new System.Windows.Forms.RadioButton();
			this.radioButtonAuto1SpecifiedCalc = new System.Windows.Forms.RadioButton();
			this.groupBoxAuto1CalcTime = new System.Windows.Forms.GroupBox();
			this.radioButtonAuto1500s = new System.Windows.Forms.RadioButton();
			this.panelAuto1SpecifiedCalcTime = new System.Windows.Forms.Panel();
			this.labelAuto1Sec = new System.Windows.Forms.Label();
			this.textBoxAuto1Sec = new System.Windows.Forms.TextBox();
			this.labelAuto1Minute = new System.Windows.Forms.Label();
			this.labelAuto1Hour = new System.Windows.Forms.Label();
			this.textBoxAuto1Minute = new System.Windows.Forms.TextBox();
			this.textBoxAuto1Hour = new System.Windows.Forms.TextBox();
			this.panelAuto1CalcTime = new System.Windows.Forms.Panel();
			this.labelAuto1_1Hour = new System.Windows.Forms.Label();
			this.labelAuto1_30Min = new System.Windows.Forms.Label();
			this.labelAuto1_15Min = new System.Windows.Forms.Label();
			this.labelAuto1_10Min = new System.Windows.Forms.Label();
			this.labelAuto1_5Min = new System.Windows.Forms.Label();
			this.labelAuto1_1Min = new System.Windows.Forms.Label();
			this.trackBarAuto1CalcTime = new System.Windows.Forms.TrackBar();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.panelAuto2SpecifiedCalcTime.SuspendLayout();
			this.groupBoxAuto2CalcTime.SuspendLayout();
			this.panelAuto2CalcTime.SuspendLayout();
			( (System.ComponentModel.ISupportInitialize)( this.trackBarAuto2CalcTime ) ).BeginInit();
			this.groupBoxAuto1CalcTime.SuspendLayout();
			this.panelAuto1SpecifiedCalcTime.SuspendLayout();
			this.panelAuto1CalcTime.SuspendLayout();
			( (System.ComponentModel.ISupportInitialize)( this.trackBarAuto1CalcTime ) ).BeginInit();
			this.SuspendLayout();
			// 
			// buttonOK
			// 
			this.buttonOK.AccessibleDescription = null;
			this.buttonOK.AccessibleName = null;
			resources.ApplyResources( this.buttonOK, "buttonOK" );
			this.buttonOK.BackgroundImage = null;
			this.buttonOK.Font = null;
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler( this.buttonOK_Click );
			// 
			// labelAuto2Minute
			// 
			this.labelAuto2Minute.AccessibleDescription = null;
			this.labelAuto2Minute.AccessibleName = null;
			resources.ApplyResources( this.labelAuto2Minute, "labelAuto2Minute" );
			this.labelAuto2Minute.Font = null;
			this.labelAuto2Minute.Name = "labelAuto2Minute";
			// 
			// labelAuto2Hour
			// 
			this.labelAuto2Hour.AccessibleDescription = null;
			this.labelAuto2Hour.AccessibleName = null;
			resources.ApplyResources( this.labelAuto2Hour, "labelAuto2Hour" );
			this.labelAuto2Hour.Font = null;
			this.labelAuto2Hour.Name = "labelAuto2Hour";
			// 
			// panelAuto2SpecifiedCalcTime
			// 
			this.panelAuto2SpecifiedCalcTime.AccessibleDescription = null;
			this.panelAuto2SpecifiedCalcTime.AccessibleName = null;
			resources.ApplyResources( this.panelAuto2SpecifiedCalcTime, "panelAuto2SpecifiedCalcTime" );
			this.panelAuto2SpecifiedCalcTime.BackgroundImage = null;
			this.panelAuto2SpecifiedCalcTime.Controls.Add( this.labelAuto2Sec );
			this.panelAuto2SpecifiedCalcTime.Controls.Add( this.textBoxAuto2Sec );
			this.panelAuto2SpecifiedCalcTime.Controls.Add( this.labelAuto2Minute );
			this.panelAuto2SpecifiedCalcTime.Controls.Add( this.labelAuto2Hour );
			this.panelAuto2SpecifiedCalcTime.Controls.Add( this.textBoxAuto2Minute );
			this.panelAuto2SpecifiedCalcTime.Controls.Add( this.textBoxAuto2Hour );
			this.panelAuto2SpecifiedCalcTime.Font = null;
			this.panelAuto2SpecifiedCalcTime.Name = "panelAuto2SpecifiedCalcTime";
			// 
			// labelAuto2Sec
			// 
			this.labelAuto2Sec.AccessibleDescription = null;
			this.labelAuto2Sec.AccessibleName = null;
			resources.ApplyResources( this.labelAuto2Sec, "labelAuto2Sec" );
			this.labelAuto2Sec.Font = null;
			this.labelAuto2Sec.Name = "labelAuto2Sec";
			// 
			// textBoxAuto2Sec
			// 
			this.textBoxAuto2Sec.AccessibleDescription = null;
			this.textBoxAuto2Sec.AccessibleName = null;
			resources.ApplyResources( this.textBoxAuto2Sec, "textBoxAuto2Sec" );
			this.textBoxAuto2Sec.BackgroundImage = null;
			this.textBoxAuto2Sec.Font = null;
			this.textBoxAuto2Sec.Name = "textBoxAuto2Sec";
			// 
			// textBoxAuto2Minute
			// 
			this.textBoxAuto2Minute.AccessibleDescription = null;
			this.textBoxAuto2Minute.AccessibleName = null;
			resources.ApplyResources( this.textBoxAuto2Minute, "textBoxAuto2Minute" );
			this.textBoxAuto2Minute.BackgroundImage = null;
			this.textBoxAuto2Minute.Font = null;
			this.textBoxAuto2Minute.Name = "textBoxAuto2Minute";
			// 
			// textBoxAuto2Hour
			// 
			this.textBoxAuto2Hour.AccessibleDescription = null;
			this.textBoxAuto2Hour.AccessibleName = null;
			resources.ApplyResources( this.textBoxAuto2Hour, "textBoxAuto2Hour" );
			this.textBoxAuto2Hour.BackgroundImage = null;
			this.textBoxAuto2Hour.Font = null;
			this.textBoxAuto2Hour.Name = "textBoxAuto2Hour";
			// 
			// labelAuto2_1Hour
			// 
			this.labelAuto2_1Hour.AccessibleDescription = null;
			this.labelAuto2_1Hour.AccessibleName = null;
			resources.ApplyResources( this.labelAuto2_1Hour, "labelAuto2_1Hour" );
			this.labelAuto2_1Hour.Font = null;
			this.labelAuto2_1Hour.Name = "labelAuto2_1Hour";
			// 
			// labelAuto2_30Min
			// 
			this.labelAuto2_30Min.AccessibleDescription = null;
			this.labelAuto2_30Min.AccessibleName = null;
			resources.ApplyResources( this.labelAuto2_30Min, "labelAuto2_30Min" );
			this.labelAuto2_30Min.Font = null;
			this.labelAuto2_30Min.Name = "labelAuto2_30Min";
			// 
			// radioButtonAuto2CalcTime
			// 
			this.radioButtonAuto2CalcTime.AccessibleDescription = null;
			this.radioButtonAuto2CalcTime.AccessibleName = null;
			resources.ApplyResources( this.radioButtonAuto2CalcTime, "radioButtonAuto2CalcTime" );
			this.radioButtonAuto2CalcTime.BackgroundImage = null;
			this.radioButtonAuto2CalcTime.Font = null;
			this.radioButtonAuto2CalcTime.Name = "radioButtonAuto2CalcTime";
			this.radioButtonAuto2CalcTime.TabStop = true;
			this.radioButtonAuto2CalcTime.UseVisualStyleBackColor = true;
			// 
			// radioButtonAuto2MeasTime
			// 
			this.radioButtonAuto2MeasTime.AccessibleDescription = null;
			this.radioButtonAuto2MeasTime.AccessibleName = null;
			resources.ApplyResources( this.radioButtonAuto2MeasTime, "radioButtonAuto2MeasTime" );
			this.radioButtonAuto2MeasTime.BackgroundImage = null;
			this.radioButtonAuto2MeasTime.Font = null;
			this.radioButtonAuto2MeasTime.Name = "radioButtonAuto2MeasTime";
			this.radioButtonAuto2MeasTime.TabStop = true;
			this.radioButtonAuto2MeasTime.UseVisualStyleBackColor = true;
			this.radioButtonAuto2MeasTime.CheckedChanged += new System.EventHandler( this.radioButtonAuto2MeasTime_CheckedChanged );
			// 
			// groupBoxAuto2CalcTime
			// 
			this.groupBoxAuto2CalcTime.AccessibleDescription = null;
			this.groupBoxAuto2CalcTime.AccessibleName = null;
			resources.ApplyResources( this.groupBoxAuto2CalcTime, "groupBoxAuto2CalcTime" );
			this.groupBoxAuto2CalcTime.BackgroundImage = null;
			this.groupBoxAuto2CalcTime.Controls.Add( this.panelAuto2SpecifiedCalcTime );
			this.groupBoxAuto2CalcTime.Controls.Add( this.radioButtonAuto2CalcTime );
			this.groupBoxAuto2CalcTime.Controls.Add( this.radioButtonAuto2MeasTime );
			this.groupBoxAuto2CalcTime.Controls.Add( this.radioButtonAuto2SpecifiedCalc );
			this.groupBoxAuto2CalcTime.Controls.Add( this.panelAuto2CalcTime );
			this.groupBoxAuto2CalcTime.Font = null;
			this.groupBoxAuto2CalcTime.Name = "groupBoxAuto2CalcTime";
			this.groupBoxAuto2CalcTime.TabStop = false;
			// 
			// radioButtonAuto2SpecifiedCalc
			// 
			this.radioButtonAuto2SpecifiedCalc.AccessibleDescription = null;
			this.radioButtonAuto2SpecifiedCalc.AccessibleName = null;
			resources.ApplyResources( this.radioButtonAuto2SpecifiedCalc, "radioButtonAuto2SpecifiedCalc" );
			this.radioButtonAuto2SpecifiedCalc.BackgroundImage = null;
			this.radioButtonAuto2SpecifiedCalc.Font = null;
			this.radioButtonAuto2SpecifiedCalc.Name = "radioButtonAuto2SpecifiedCalc";
			this.radioButtonAuto2SpecifiedCalc.TabStop = true;
			this.radioButtonAuto2SpecifiedCalc.UseVisualStyleBackColor = true;
			this.radioButtonAuto2SpecifiedCalc.CheckedChanged += new System.EventHandler( this.radioButtonAuto2SpecifiedCalc_CheckedChanged );
			// 
			// panelAuto2CalcTime
			// 
			this.panelAuto2CalcTime.AccessibleDescription = null;
			this.panelAuto2CalcTime.AccessibleName = null;
			resources.ApplyResources( this.panelAuto2CalcTime, "panelAuto2CalcTime" );
			this.panelAuto2CalcTime.BackgroundImage = null;
			this.panelAuto2CalcTime.Controls.Add( this.labelAuto2_1Hour );
			this.panelAuto2CalcTime.Controls.Add( this.labelAuto2_30Min );
			this.panelAuto2CalcTime.Controls.Add( this.labelAuto2_15Min );
			this.panelAuto2CalcTime.Controls.Add( this.labelAuto2_10Min );
			this.panelAuto2CalcTime.Controls.Add( this.labelAuto2_5Min );
			this.panelAuto2CalcTime.Controls.Add( this.labelAuto2_1Min );
			this.panelAuto2CalcTime.Controls.Add( this.trackBarAuto2CalcTime );
			this.panelAuto2CalcTime.Font = null;
			this.panelAuto2CalcTime.Name = "panelAuto2CalcTime";
			// 
			// labelAuto2_15Min
			// 
			this.labelAuto2_15Min.AccessibleDescription = null;
			this.labelAuto2_15Min.AccessibleName = null;
			resources.ApplyResources( this.labelAuto2_15Min, "labelAuto2_15Min" );
			this.labelAuto2_15Min.Font = null;
			this.labelAuto2_15Min.Name = "labelAuto2_15Min";
			// 
			// labelAuto2_10Min
			// 
			this.labelAuto2_10Min.AccessibleDescription = null;
			this.labelAuto2_10Min.AccessibleName = null;
			resources.ApplyResources( this.labelAuto2_10Min, "labelAuto2_10Min" );
			this.labelAuto2_10Min.Font = null;
			this.labelAuto2_10Min.Name = "labelAuto2_10Min";
			// 
			// labelAuto2_5Min
			// 
			this.labelAuto2_5Min.AccessibleDescription = null;
			this.labelAuto2_5Min.AccessibleName = null;
			resources.ApplyResources( this.labelAuto2_5Min, "labelAuto2_5Min" );
			this.labelAuto2_5Min.Font = null;
			this.labelAuto2_5Min.Name = "labelAuto2_5Min";
			// 
			// labelAuto2_1Min
			// 
			this.labelAuto2_1Min.AccessibleDescription = null;
			this.labelAuto2_1Min.AccessibleName = null;
			resources.ApplyResources( this.labelAuto2_1Min, "labelAuto2_1Min" );
			this.labelAuto2_1Min.Font = null;
			this.labelAuto2_1Min.Name = "labelAuto2_1Min";
			// 
			// trackBarAuto2CalcTime
			// 
			this.trackBarAuto2CalcTime.AccessibleDescription = null;
			this.trackBarAuto2CalcTime.AccessibleName = null;
			resources.ApplyResources( this.trackBarAuto2CalcTime, "trackBarAuto2CalcTime" );
			this.trackBarAuto2CalcTime.BackgroundImage = null;
			this.trackBarAuto2CalcTime.Font = null;
			this.trackBarAuto2CalcTime.LargeChange = 1;
			this.trackBarAuto2CalcTime.Maximum = 5;
			this.trackBarAuto2CalcTime.Name = "trackBarAuto2CalcTime";
			// 
			// radioButtonAuto1CalcTime
			// 
			this.radioButtonAuto1CalcTime.AccessibleDescription = null;
			this.radioButtonAuto1CalcTime.AccessibleName = null;
			resources.ApplyResources( this.radioButtonAuto1CalcTime, "radioButtonAuto1CalcTime" );
			this.radioButtonAuto1CalcTime.BackgroundImage = null;
			this.radioButtonAuto1CalcTime.Font = null;
			this.radioButtonAuto1CalcTime.Name = "radioButtonAuto1CalcTime";
			this.radioButtonAuto1CalcTime.TabStop = true;
			this.radioButtonAuto1CalcTime.UseVisualStyleBackColor = true;
			// 
			// radioButtonAuto1SpecifiedCalc
			// 
			this.radioButtonAuto1SpecifiedCalc.AccessibleDescription = null;
			this.radioButtonAuto1SpecifiedCalc.AccessibleName = null;
			resources.ApplyResources( this.radioButtonAuto1SpecifiedCalc, "radioButtonAuto1SpecifiedCalc" );
			this.radioButtonAuto1SpecifiedCalc.BackgroundImage = null;
			this.radioButtonAuto1SpecifiedCalc.Font = null;
			this.radioButtonAuto1SpecifiedCalc.Name = "radioButtonAuto1SpecifiedCalc";
			this.radioButtonAuto1SpecifiedCalc.TabStop = true;
			this.radioButtonAuto1SpecifiedCalc.UseVisualStyleBackColor = true;
			this.radioButtonAuto1SpecifiedCalc.CheckedChanged += new System.EventHandler( this.radioButtonAuto1SpecifiedCalc_CheckedChanged );
			// 
			// groupBoxAuto1CalcTime
			// 
			this.groupBoxAuto1CalcTime.AccessibleDescription = null;
			this.groupBoxAuto1CalcTime.AccessibleName = null;
			resources.ApplyResources( this.groupBoxAuto1CalcTime, "groupBoxAuto1CalcTime" );
			this.groupBoxAuto1CalcTime.BackgroundImage = null;
			this.groupBoxAuto1CalcTime.Controls.Add( this.radioButtonAuto1500s );
			this.groupBoxAuto1CalcTime.Controls.Add( this.radioButtonAuto1CalcTime );
			this.groupBoxAuto1CalcTime.Controls.Add( this.panelAuto1SpecifiedCalcTime );
			this.groupBoxAuto1CalcTime.Controls.Add( this.radioButtonAuto1SpecifiedCalc );
			this.groupBoxAuto1CalcTime.Controls.Add( this.panelAuto1CalcTime );
			this.groupBoxAuto1CalcTime.Font = null;
			this.groupBoxAuto1CalcTime.Name = "groupBoxAuto1CalcTime";
			this.groupBoxAuto1CalcTime.TabStop = false;
			// 
			// radioButtonAuto1500s
			// 
			this.radioButtonAuto1500s.AccessibleDescription = null;
			this.radioButtonAuto1500s.AccessibleName = null;
			resources.ApplyResources( this.radioButtonAuto1500s, "radioButtonAuto1500s" );
			this.radioButtonAuto1500s.BackgroundImage = null;
			this.radioButtonAuto1500s.Font = null;
			this.radioButtonAuto1500s.Name = "radioButtonAuto1500s";
			this.radioButtonAuto1500s.TabStop = true;
			this.radioButtonAuto1500s.UseVisualStyleBackColor = true;
			this.radioButtonAuto1500s.CheckedChanged += new System.EventHandler( this.radioButtonAuto1500s_CheckedChanged );
			// 
			// panelAuto1SpecifiedCalcTime
			// 
			this.panelAuto1SpecifiedCalcTime.AccessibleDescription = null;
			this.panelAuto1SpecifiedCalcTime.AccessibleName = null;
			resources.ApplyResources( this.panelAuto1SpecifiedCalcTime, "panelAuto1SpecifiedCalcTime" );
			this.panelAuto1SpecifiedCalcTime.BackgroundImage = null;
			this.panelAuto1SpecifiedCalcTime.Controls.Add( this.labelAuto1Sec );
			this.panelAuto1SpecifiedCalcTime.Controls.Add( this.textBoxAuto1Sec );
			this.panelAuto1SpecifiedCalcTime.Controls.Add( this.labelAuto1Minute );
			this.panelAuto1SpecifiedCalcTime.Controls.Add( this.labelAuto1Hour );
			this.panelAuto1SpecifiedCalcTime.Controls.Add( this.textBoxAuto1Minute );
			this.panelAuto1SpecifiedCalcTime.Controls.Add( this.textBoxAuto1Hour );
			this.panelAuto1SpecifiedCalcTime.Font = null;
			this.panelAuto1SpecifiedCalcTime.Name = "panelAuto1SpecifiedCalcTime";
			// 
			// labelAuto1Sec
			// 
			this.labelAuto1Sec.AccessibleDescription = null;
			this.labelAuto1Sec.AccessibleName = null;
			resources.ApplyResources( this.labelAuto1Sec, "labelAuto1Sec" );
			this.labelAuto1Sec.Font = null;
			this.labelAuto1Sec.Name = "labelAuto1Sec";
			// 
			// textBoxAuto1Sec
			// 
			this.textBoxAuto1Sec.AccessibleDescription = null;
			this.textBoxAuto1Sec.AccessibleName = null;
			resources.ApplyResources( this.textBoxAuto1Sec, "textBoxAuto1Sec" );
			this.textBoxAuto1Sec.BackgroundImage = null;
			this.textBoxAuto1Sec.Font = null;
			this.textBoxAuto1Sec.Name = "textBoxAuto1Sec";
			// 
			// labelAuto1Minute
			// 
			this.labelAuto1Minute.AccessibleDescription = null;
			this.labelAuto1Minute.AccessibleName = null;
			resources.ApplyResources( this.labelAuto1Minute, "labelAuto1Minute" );
			this.labelAuto1Minute.Font = null;
			this.labelAuto1Minute.Name = "labelAuto1Minute";
			// 
			// labelAuto1Hour
			// 
			this.labelAuto1Hour.AccessibleDescription = null;
			this.labelAuto1Hour.AccessibleName = null;
			resources.ApplyResources( this.labelAuto1Hour, "labelAuto1Hour" );
			this.labelAuto1Hour.Font = null;
			this.labelAuto1Hour.Name = "labelAuto1Hour";
			// 
			// textBoxAuto1Minute
			// 
			this.textBoxAuto1Minute.AccessibleDescription = null;
			this.textBoxAuto1Minute.AccessibleName = null;
			resources.ApplyResources( this.textBoxAuto1Minute, "textBoxAuto1Minute" );
			this.textBoxAuto1Minute.BackgroundImage = null;
			this.textBoxAuto1Minute.Font = null;
			this.textBoxAuto1Minute.Name = "textBoxAuto1Minute";
			// 
			// textBoxAuto1Hour
			// 
			this.textBoxAuto1Hour.AccessibleDescription = null;
			this.textBoxAuto1Hour.AccessibleName = null;
			resources.ApplyResources( this.textBoxAuto1Hour, "textBoxAuto1Hour" );
			this.textBoxAuto1Hour.BackgroundImage = null;
			this.textBoxAuto1Hour.Font = null;
			this.textBoxAuto1Hour.Name = "textBoxAuto1Hour";
			// 
			// panelAuto1CalcTime
			// 
			this.panelAuto1CalcTime.AccessibleDescription = null;
			this.panelAuto1CalcTime.AccessibleName = null;
			resources.ApplyResources( this.panelAuto1CalcTime, "panelAuto1CalcTime" );
			this.panelAuto1CalcTime.BackgroundImage = null;
			this.panelAuto1CalcTime.Controls.Add( this.labelAuto1_1Hour );
			this.panelAuto1CalcTime.Controls.Add( this.labelAuto1_30Min );
			this.panelAuto1CalcTime.Controls.Add( this.labelAuto1_15Min );
			this.panelAuto1CalcTime.Controls.Add( this.labelAuto1_10Min );
			this.panelAuto1CalcTime.Controls.Add( this.labelAuto1_5Min );
			this.panelAuto1CalcTime.Controls.Add( this.labelAuto1_1Min );
			this.panelAuto1CalcTime.Controls.Add( this.trackBarAuto1CalcTime );
			this.panelAuto1CalcTime.Font = null;
			this.panelAuto1CalcTime.Name = "panelAuto1CalcTime";
			// 
			// labelAuto1_1Hour
			// 
			this.labelAuto1_1Hour.AccessibleDescription = null;
			this.labelAuto1_1Hour.AccessibleName = null;
			resources.ApplyResources( this.labelAuto1_1Hour, "labelAuto1_1Hour" );
			this.labelAuto1_1Hour.Font = null;
			this.labelAuto1_1Hour.Name = "labelAuto1_1Hour";
			// 
			// labelAuto1_30Min
			// 
			this.labelAuto1_30Min.AccessibleDescription = null;
			this.labelAuto1_30Min.AccessibleName = null;
			resources.ApplyResources( this.labelAuto1_30Min, "labelAuto1_30Min" );
			this.labelAuto1_30Min.Font = null;
			this.labelAuto1_30Min.Name = "labelAuto1_30Min";
			// 
			// labelAuto1_15Min
			// 
			this.labelAuto1_15Min.AccessibleDescription = null;
			this.labelAuto1_15Min.AccessibleName = null;
			resources.ApplyResources( this.labelAuto1_15Min, "labelAuto1_15Min" );
			this.labelAuto1_15Min.Font = null;
			this.labelAuto1_15Min.Name = "labelAuto1_15Min";
			// 
			// labelAuto1_10Min
			// 
			this.labelAuto1_10Min.AccessibleDescription = null;
			this.labelAuto1_10Min.AccessibleName = null;
			resources.ApplyResources( this.labelAuto1_10Min, "labelAuto1_10Min" );
			this.labelAuto1_10Min.Font = null;
			this.labelAuto1_10Min.Name = "labelAuto1_10Min";
			// 
			// labelAuto1_5Min
			// 
			this.labelAuto1_5Min.AccessibleDescription = null;
			this.labelAuto1_5Min.AccessibleName = null;
			resources.ApplyResources( this.labelAuto1_5Min, "labelAuto1_5Min" );
			this.labelAuto1_5Min.Font = null;
			this.labelAuto1_5Min.Name = "labelAuto1_5Min";
			// 
			// labelAuto1_1Min
			// 
			this.labelAuto1_1Min.AccessibleDescription = null;
			this.labelAuto1_1Min.AccessibleName = null;
			resources.ApplyResources( this.labelAuto1_1Min, "labelAuto1_1Min" );
			this.labelAuto1_1Min.Font = null;
			this.labelAuto1_1Min.Name = "labelAuto1_1Min";
			// 
			// trackBarAuto1CalcTime
			// 
			this.trackBarAuto1CalcTime.AccessibleDescription = null;
			this.trackBarAuto1CalcTime.AccessibleName = null;
			resources.ApplyResources( this.trackBarAuto1CalcTime, "trackBarAuto1CalcTime" );
			this.trackBarAuto1CalcTime.BackgroundImage = null;
			this.trackBarAuto1CalcTime.Font = null;
			this.trackBarAuto1CalcTime.LargeChange = 1;
			this.trackBarAuto1CalcTime.Maximum = 5;
			this.trackBarAuto1CalcTime.Name = "trackBarAuto1CalcTime";
			// 
			// buttonCancel
			// 
			this.buttonCancel.AccessibleDescription = null;
			this.buttonCancel.AccessibleName = null;
			resources.ApplyResources( this.buttonCancel, "buttonCancel" );
			this.buttonCancel.BackgroundImage = null;
			this.buttonCancel.Font = null;
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new System.EventHandler( this.buttonCancel_Click );
			// 
			// FormCalcConfig
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources( this, "$this" );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = null;
			this.Controls.Add( this.buttonOK );
			this.Controls.Add( this.groupBoxAuto2CalcTime );
			this.Controls.Add( this.groupBoxAuto1CalcTime );
			this.Controls.Add( this.buttonCancel );
			this.Font = null;
			this.Icon = null;
			this.Name = "FormCalcConfig";
			this.Load += new System.EventHandler( this.FormCalcConfig_Load );
			this.panelAuto2SpecifiedCalcTime.ResumeLayout( false );
			this.panelAuto2SpecifiedCalcTime.PerformLayout();
			this.groupBoxAuto2CalcTime.ResumeLayout( false );
			this.groupBoxAuto2CalcTime.PerformLayout();
			this.panelAuto2CalcTime.ResumeLayout( false );
			this.panelAuto2CalcTime.PerformLayout();
			( (System.ComponentModel.ISupportInitialize)( this.trackBarAuto2CalcTime ) ).EndInit();
			this.groupBoxAuto1CalcTime.ResumeLayout( false );
			this.groupBoxAuto1CalcTime.PerformLayout();
			this.panelAuto1SpecifiedCalcTime.ResumeLayout( false );
			this.panelAuto1SpecifiedCalcTime.PerformLayout();
			this.panelAuto1CalcTime.ResumeLayout( false );
			this.panelAuto1CalcTime.PerformLayout();
			( (System.ComponentModel.ISupportInitialize)( this.trackBarAuto1CalcTime ) ).EndInit();
			this.ResumeLayout( false );

		}

		#endregion

		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Label labelAuto2Minute;
		private System.Windows.Forms.Label labelAuto2Hour;
		private System.Windows.Forms.Panel panelAuto2SpecifiedCalcTime;
		private System.Windows.Forms.TextBox textBoxAuto2Minute;
		private System.Windows.Forms.TextBox textBoxAuto2Hour;
		private System.Windows.Forms.Label labelAuto2_1Hour;
		private System.Windows.Forms.Label labelAuto2_30Min;
		private System.Windows.Forms.RadioButton radioButtonAuto2CalcTime;
		private System.Windows.Forms.RadioButton radioButtonAuto2MeasTime;
		private System.Windows.Forms.GroupBox groupBoxAuto2CalcTime;
		private System.Windows.Forms.RadioButton radioButtonAuto2SpecifiedCalc;
		private System.Windows.Forms.Panel panelAuto2CalcTime;
		private System.Windows.Forms.Label labelAuto2_15Min;
		private System.Windows.Forms.Label labelAuto2_10Min;
		private System.Windows.Forms.Label labelAuto2_5Min;
		private System.Windows.Forms.Label labelAuto2_1Min;
		private System.Windows.Forms.TrackBar trackBarAuto2CalcTime;
		private System.Windows.Forms.RadioButton radioButtonAuto1CalcTime;
		private System.Windows.Forms.RadioButton radioButtonAuto1SpecifiedCalc;
		private System.Windows.Forms.GroupBox groupBoxAuto1CalcTime;
		private System.Windows.Forms.Panel panelAuto1SpecifiedCalcTime;
		private System.Windows.Forms.Label labelAuto1Minute;
		private System.Windows.Forms.Label labelAuto1Hour;
		private System.Windows.Forms.TextBox textBoxAuto1Minute;
		private System.Windows.Forms.TextBox textBoxAuto1Hour;
		private System.Windows.Forms.Panel panelAuto1CalcTime;
		private System.Windows.Forms.Label labelAuto1_1Hour;
		private System.Windows.Forms.Label labelAuto1_30Min;
		private System.Windows.Forms.Label labelAuto1_15Min;
		private System.Windows.Forms.Label labelAuto1_10Min;
		private System.Windows.Forms.Label labelAuto1_5Min;
		private System.Windows.Forms.Label labelAuto1_1Min;
		private System.Windows.Forms.TrackBar trackBarAuto1CalcTime;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Label labelAuto2Sec;
		private System.Windows.Forms.TextBox textBoxAuto2Sec;
		private System.Windows.Forms.Label labelAuto1Sec;
		private System.Windows.Forms.TextBox textBoxAuto1Sec;
		private System.Windows.Forms.RadioButton radioButtonAuto1500s;
	}
}
