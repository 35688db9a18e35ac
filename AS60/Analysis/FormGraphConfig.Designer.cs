namespace Drameza.ELVERIX.AS60.Analysis
{
    partial class FormGraphConfig
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormGraphConfig));
            this.labelMachineType = new System.Windows.Forms.Label();
            this.comboBoxMachineType = new System.Windows.Forms.ComboBox();
            this.groupBoxGraphConfig = new System.Windows.Forms.GroupBox();
            this.panelSettings = new System.Windows.Forms.Panel();
            this.panelGraph32 = new System.Windows.Forms.Panel();
            this.labelLowerLimitUnit32 = new System.Windows.Forms.Label();
            this.textBoxLowerLimit32 = new System.Windows.Forms.TextBox();
            this.labelUpperLimitUnit32 = new System.Windows.Forms.Label();
            this.textBoxUpperLimit32 = new System.Windows.Forms.TextBox();
            this.comboBoxScale32 = new System.Windows.Forms.ComboBox();
            this.checkBoxGraph32 = new System.Windows.Forms.CheckBox();
            this.panelGraph31 = new System.Windows.Forms.Panel();
            this.labelLowerLimitUnit31 = new System.Windows.Forms.Label();
            this.textBoxLowerLimit31 = new System.Windows.Forms.TextBox();
            this.labelUpperLimitUnit31 = new System.Windows.Forms.Label();
            this.textBoxUpperLimit31 = new System.Windows.Forms.TextBox();
            this.comboBoxScale31 = new System.Windows.Forms.ComboBox();
            this.checkBoxGraph31 = new System.Windows.Forms.CheckBox();
            this.panelGraph30 = new System.Windows.Forms.Panel();
            this.labelLowerLimitUnit30 = new System.Windows.Forms.Label();
            this.textBoxLowerLimit30 = new System.Windows.Forms.TextBox();
            this.labelUpperLimitUnit30 = new System.Windows.Forms.Label();
            this.textBoxUpperLimit30 = new System.Windows.Forms.TextBox();
            this.comboBoxScale30 = new System.Windows.Forms.ComboBox();
            this.checkBoxGraph30 = new System.Windows.Forms.CheckBox();
            this.panelGraph29 = new System.Windows.Forms.Panel();
            this.labelLowerLimitUnit29 = new System.Windows.Forms.Label();
            this.textBoxLowerLimit29 = new System.Windows.Forms.TextBox();
            this.labelUpperLimitUnit29 = new System.Windows.Forms.Label();
            this.textBoxUpperLimit29 = new System.Windows.Forms.TextBox();
            this.comboBoxScale29 = new System.Windows.Forms.ComboBox();
            this.checkBoxGraph29 = new System.Windows.Forms.CheckBox();
            this.panelGraph28 = new System.Windows.Forms.Panel();
            this.labelLowerLimitUnit28 = new System.Windows.Forms.Label();
            this.textBoxLowerLimit28 = new System.Windows.Forms.TextBox();
            this.labelUpperLimitUnit28 = new System.Windows.Forms.Label();
            this.textBoxUpperLimit28 = new System.Windows.Forms.TextBox();
            this.comboBoxScale28 = new System.Windows.Forms.ComboBox();
            this.checkBoxGraph28 = new System.Windows.Forms.CheckBox();
            this.panelGraph27 = new System.Windows.Forms.Panel();
            this.labelLowerLimitUnit27 = new System.Windows.Forms.Label();
            this.textBoxLowerLimit27 = new System.Windows.Forms.TextBox();
            this.labelUpperLimitUnit27 = new System.Windows.Forms.Label();
            this.textBoxUpperLimit27 = new System.Windows.Forms.TextBox();
            this.comboBoxScale27 = new System.Windows.Forms.ComboBox();
            this.checkBoxGraph27 = new System.Windows.Forms.CheckBox();
            this.panelGraph26 = new System.Windows.Forms.Panel();
            this.labelLowerLimitUnit26 = new System.Windows.Forms.Label();
            this.textBoxLowerLimit26 = new System.Windows.Forms.TextBox();
            this.labelUpperLimitUnit26 = new System.Windows.Forms.Label();
            this.textBoxUpperLimit26 = new System.Windows.Forms.TextBox();
            this.comboBoxScale26 = new System.Windows.Forms.ComboBox();
            this.checkBoxGraph26 = new System.Windows.Forms.CheckBox();
            this.panelGraph25 = new System.Windows.Forms.Panel();
            this.labelLowerLimitUnit25 = new System.Windows.Forms.Label();
            this.textBoxLowerLimit25 = new System.Windows.Forms.TextBox();
            this.labelUpperLimitUnit25 = new System.Windows.Forms.Label();
            this.textBoxUpperLimit25 = new System.Windows.Forms.TextBox();
            this.comboBoxScale25 = new System.Windows.Forms.ComboBox();
            this.checkBoxGraph25 = new System.Windows.Forms.CheckBox();
            this.panelGraph24 = new System.Windows.Forms.Panel();
            this.labelLowerLimitUnit24 = new System.Windows.Forms.Label();
            this.textBoxLowerLimit24 = new System.Windows.Forms.TextBox();
            this.labelUpperLimitUnit24 = new System.Windows.Forms.Label();
            this.textBoxUpperLimit24 = new System.Windows.Forms.TextBox();
            this.comboBoxScale24 = new System.Windows.Forms.ComboBox();
            this.checkBoxGraph24 = new System.Windows.Forms.CheckBox();
            this.panelGraph23 = new System.Windows.Forms.Panel();
            this.labelLowerLimitUnit23 = new System.Windows.Forms.Label();
            this.textBoxLowerLimit23 = new System.Windows.Forms.TextBox();
            this.labelUpperLimitUnit23 = new System.Windows.Forms.Label();
            this.textBoxUpperLimit23 = new System.Windows.Forms.TextBox();
            this.comboBoxScale23 = new System.Windows.Forms.ComboBox();
            this.checkBoxGraph23 = new System.Windows.Forms.CheckBox();
            this.panelGraph22 = new System.Windows.Forms.Panel();
            this.labelLowerLimitUnit22 = new System.Windows.Forms.Label();
            this.textBoxLowerLimit22 = new System.Windows.Forms.TextBox();
            this.labelUpperLimitUnit22 = new System.Windows.Forms.Label();
            this.textBoxUpperLimit22 = new System.Windows.Forms.TextBox();
            this.comboBoxScale22 = new System.Windows.Forms.ComboBox();
            this.checkBoxGraph22 = new System.Windows.Forms.CheckBox();
            this.panelGraph21 = new System.Windows.Forms.Panel();
            this.labelLowerLimitUnit21 = new System.Windows.Forms.Label();
            this.textBoxLowerLimit21 = new System.Windows.Forms.TextBox();
            this.labelUpperLimitUnit21 = new System.Windows.Forms.Label();
            this.textBoxUpperLimit21 = new System.Windows.Forms.TextBox();
            this.comboBoxScale21 = new System.Windows.Forms.ComboBox();
            this.checkBoxGraph21 = new System.Windows.Forms.CheckBox();
            this.panelGraph20 = new System.Windows.Forms.Panel();
            this.labelLowerLimitUnit20 = new System.Windows.Forms.Label();
            this.textBoxLowerLimit20 = new System.Windows.Forms.TextBox();
            this.labelUpperLimitUnit20 = new System.Windows.Forms.Label();
            this.textBoxUpperLimit20 = new System.Windows.Forms.TextBox();
            this.comboBoxScale20 = new System.Windows.Forms.ComboBox();
            this.checkBoxGraph20 = new System.Windows.Forms.CheckBox();
            this.panelGraph19 = new System.Windows.Forms.Panel();
            this.labelLowerLimitUnit19 = new System.Windows.Forms.Label();
            this.textBoxLowerLimit19 = new System.Windows.Forms.TextBox();
            this.labelUpperLimitUnit19 = new System.Windows.Forms.Label();
            this.textBoxUpperLimit19 = new System.Windows.Forms.TextBox();
            this.comboBoxScale19 = new System.Windows.Forms.ComboBox();
            this.checkBoxGraph19 = new System.Windows.Forms.CheckBox();
            this.panelGraph18 = new System.Windows.Forms.Panel();
            this.labelLowerLimitUnit18 = new System.Windows.Forms.Label();
            this.textBoxLowerLimit18 = new System.Windows.Forms.TextBox();
            this.labelUpperLimitUnit18 = new System.Windows.Forms.Label();
            this.textBoxUpperLimit18 = new System.Windows.Forms.TextBox();
            this.comboBoxScale18 = new System.Windows.Forms.ComboBox();
            this.checkBoxGraph18 = new System.Windows.Forms.CheckBox();
            this.panelGraph17 = new System.Windows.Forms.Panel();
            this.labelLowerLimitUnit17 = new System.Windows.Forms.Label();
            this.textBoxLowerLimit17 = new System.Windows.Forms.TextBox();
            this.labelUpperLimitUnit17 = new System.Windows.Forms.Label();
            this.textBoxUpperLimit17 = new System.Windows.Forms.TextBox();
            this.comboBoxScale17 = new System.Windows.Forms.ComboBox();
            this.checkBoxGraph17 = new System.Windows.Forms.CheckBox();
            this.panelGraph16 = new System.Windows.Forms.Panel();
            this.labelLowerLimitUnit16 = new System.Windows.Forms.Label();
            this.textBoxLowerLimit16 = new System.Windows.Forms.TextBox();
            this.labelUpperLimitUnit16 = new System.Windows.Forms.Label();
            this.textBoxUpperLimit16 = new System.Windows.Forms.TextBox();
            this.comboBoxScale16 = new System.Windows.Forms.ComboBox();
            this.checkBoxGraph16 = new System.Windows.Forms.CheckBox();
            this.panelGraph15 = new System.Windows.Forms.Panel();
            this.labelLowerLimitUnit15 = new System.Windows.Forms.Label();
            this.textBoxLowerLimit15 = new System.Windows.Forms.TextBox();
            this.labelUpperLimitUnit15 = new System.Windows.Forms.Label();
            this.textBoxUpperLimit15 = new System.Windows.Forms.TextBox();
            this.comboBoxScale15 = new System.Windows.Forms.ComboBox();
            this.checkBoxGraph15 = new System.Windows.Forms.CheckBox();
            this.panelGraph14 = new System.Windows.Forms.Panel();
            this.labelLowerLimitUnit14 = new System.Windows.Forms.Label();
            this.textBoxLowerLimit14 = new System.Windows.Forms.TextBox();
            this.labelUpperLimitUnit14 = new System.Windows.Forms.Label();
            this.textBoxUpperLimit14 = new System.Windows.Forms.TextBox();
            this.comboBoxScale14 = new System.Windows.Forms.ComboBox();
            this.checkBoxGraph14 = new System.Windows.Forms.CheckBox();
            this.panelGraph13 = new System.Windows.Forms.Panel();
            this.labelLowerLimitUnit13 = new System.Windows.Forms.Label();
            this.textBoxLowerLimit13 = new System.Windows.Forms.TextBox();
            this.labelUpperLimitUnit13 = new System.Windows.Forms.Label();
            this.textBoxUpperLimit13 = new System.Windows.Forms.TextBox();
            this.comboBoxScale13 = new System.Windows.Forms.ComboBox();
            this.checkBoxGraph13 = new System.Windows.Forms.CheckBox();
            this.panelGraph12 = new System.Windows.Forms.Panel();
            this.labelLowerLimitUnit12 = new System.Windows.Forms.Label();
            this.textBoxLowerLimit12 = new System.Windows.Forms.TextBox();
            this.labelUpperLimitUnit12 = new System.Windows.Forms.Label();
            this.textBoxUpperLimit12 = new System.Windows.Forms.TextBox();
            this.comboBoxScale12 = new System.Windows.Forms.ComboBox();
            this.checkBoxGraph12 = new System.Windows.Forms.CheckBox();
            this.panelGraph11 = new System.Windows.Forms.Panel();
            this.labelLowerLimitUnit11 = new System.Windows.Forms.Label();
            this.textBoxLowerLimit11 = new System.Windows.Forms.TextBox();
            this.labelUpperLimitUnit11 = new System.Windows.Forms.Label();
            this.textBoxUpperLimit11 = new System.Windows.Forms.TextBox();
            this.comboBoxScale11 = new System.Windows.Forms.ComboBox();
            this.checkBoxGraph11 = new System.Windows.Forms.CheckBox();
            this.panelGraph10 = new System.Windows.Forms.Panel();
            this.labelLowerLimitUnit10 = new System.Windows.Forms.Label();
            this.textBoxLowerLimit10 = new System.Windows.Forms.TextBox();
            this.labelUpperLimitUnit10 = new System.Windows.Forms.Label();
            this.textBoxUpperLimit10 = new System.Windows.Forms.TextBox();
            this.comboBoxScale10 = new System.Windows.Forms.ComboBox();
            this.checkBoxGraph10 = new System.Windows.Forms.CheckBox();
            this.panelGraph9 = new System.Windows.Forms.Panel();
            this.labelLowerLimitUnit9 = new System.Windows.Forms.Label();
            this.textBoxLowerLimit9 = new System.Windows.Forms.TextBox();
            this.labelUpperLimitUnit9 = new System.Windows.Forms.Label();
            this.textBoxUpperLimit9 = new System.Windows.Forms.TextBox();
            this.comboBoxScale9 = new System.Windows.Forms.ComboBox();
            this.checkBoxGraph9 = new System.Windows.Forms.CheckBox();
            this.panelGraph8 = new System.Windows.Forms.Panel();
            this.labelLowerLimitUnit8 = new System.Windows.Forms.Label();
            this.textBoxLowerLimit8 = new System.Windows.Forms.TextBox();
            this.labelUpperLimitUnit8 = new System.Windows.Forms.Label();
            this.textBoxUpperLimit8 = new System.Windows.Forms.TextBox();
            this.comboBoxScale8 = new System.Windows.Forms.ComboBox();
            this.checkBoxGraph8 = new System.Windows.Forms.CheckBox();
            this.panelGraph7 = new System.Windows.Forms.Panel();
            this.labelLowerLimitUnit7 = new System.Windows.Forms.Label();
            this.textBoxLowerLimit7 = new System.Windows.Forms.TextBox();
            this.labelUpperLimitUnit7 = new System.Windows.Forms.Label();
            this.textBoxUpperLimit7 = new System.Windows.Forms.TextBox();
            this.comboBoxScale7 = new System.Windows.Forms.ComboBox();
            this.checkBoxGraph7 = new System.Windows.Forms.CheckBox();
            this.panelGraph6 = new System.Windows.Forms.Panel();
            this.labelLowerLimitUnit6 = new System.Windows.Forms.Label();
            this.textBoxLowerLimit6 = new System.Windows.Forms.TextBox();
            this.labelUpperLimitUnit6 = new System.Windows.Forms.Label();
            this.textBoxUpperLimit6 = new System.Windows.Forms.TextBox();
            this.comboBoxScale6 = new System.Windows.Forms.ComboBox();
            this.checkBoxGraph6 = new System.Windows.Forms.CheckBox();
            this.panelGraph5 = new System.Windows.Forms.Panel();
            this.labelLowerLimitUnit5 = new System.Windows.Forms.Label();
            this.textBoxLowerLimit5 = new System.Windows.Forms.TextBox();
            this.labelUpperLimitUnit5 = new System.Windows.Forms.Label();
            this.textBoxUpperLimit5 = new System.Windows.Forms.TextBox();
            this.comboBoxScale5 = new System.Windows.Forms.ComboBox();
            this.checkBoxGraph5 = new System.Windows.Forms.CheckBox();
            this.panelGraph4 = new System.Windows.Forms.Panel();
            this.labelLowerLimitUnit4 = new System.Windows.Forms.Label();
            this.textBoxLowerLimit4 = new System.Windows.Forms.TextBox();
            this.labelUpperLimitUnit4 = new System.Windows.Forms.Label();
            this.textBoxUpperLimit4 = new System.Windows.Forms.TextBox();
            this.comboBoxScale4 = new System.Windows.Forms.ComboBox();
            this.checkBoxGraph4 = new System.Windows.Forms.CheckBox();
            this.panelGraph3 = new System.Windows.Forms.Panel();
            this.labelLowerLimitUnit3 = new System.Windows.Forms.Label();
            this.textBoxLowerLimit3 = new System.Windows.Forms.TextBox();
            this.labelUpperLimitUnit3 = new System.Windows.Forms.Label();
            this.textBoxUpperLimit3 = new System.Windows.Forms.TextBox();
            this.comboBoxScale3 = new System.Windows.Forms.ComboBox();
            this.checkBoxGraph3 = new System.Windows.Forms.CheckBox();
            this.panelGraph2 = new System.Windows.Forms.Panel();
            this.labelLowerLimitUnit2 = new System.Windows.Forms.Label();
            this.textBoxLowerLimit2 = new System.Windows.Forms.TextBox();
            this.labelUpperLimitUnit2 = new System.Windows.Forms.Label();
            this.textBoxUpperLimit2 = new System.Windows.Forms.TextBox();
            this.comboBoxScale2 = new System.Windows.Forms.ComboBox();
            this.checkBoxGraph2 = new System.Windows.Forms.CheckBox();
            this.panelGraph1 = new System.Windows.Forms.Panel();
            this.labelLowerLimitUnit1 = new System.Windows.Forms.Label();
            this.textBoxLowerLimit1 = new System.Windows.Forms.TextBox();
            this.labelUpperLimitUnit1 = new System.Windows.Forms.Label();
            this.textBoxUpperLimit1 = new System.Windows.Forms.TextBox();
            this.comboBoxScale1 = new System.Windows.Forms.ComboBox();
            this.checkBoxGraph1 = new System.Windows.Forms.CheckBox();
            this.groupBoxCheckApply = new System.Windows.Forms.GroupBox();
            this.buttonApply = new System.Windows.Forms.Button();
            this.textBoxCheckApplyLowerLimit = new System.Windows.Forms.TextBox();
            this.textBoxCheckApplyUpperLimit = new System.Windows.Forms.TextBox();
            this.comboBoxCheckApplyScale = new System.Windows.Forms.ComboBox();
            this.labelLowerLimit = new System.Windows.Forms.Label();
            this.labelUpperLimit = new System.Windows.Forms.Label();
            this.labelScale = new System.Windows.Forms.Label();
            this.buttonAllCancel = new System.Windows.Forms.Button();
            this.buttonAll = new System.Windows.Forms.Button();
            this.labelGraphNo = new System.Windows.Forms.Label();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.groupBoxVibration = new System.Windows.Forms.GroupBox();
            this.comboBoxOverViewRange = new System.Windows.Forms.ComboBox();
            this.labelRange = new System.Windows.Forms.Label();
            this.comboBoxOverViewLvLva = new System.Windows.Forms.ComboBox();
            this.labelLvLva = new System.Windows.Forms.Label();
            this.radioButtonGradationCalc = new System.Windows.Forms.RadioButton();
            this.radioButtonGradationChannel = new System.Windows.Forms.RadioButton();
            this.comboBoxOverViewCalc = new System.Windows.Forms.ComboBox();
            this.comboBoxOverViewChannel = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBoxGraphConfig.SuspendLayout();
            this.panelSettings.SuspendLayout();
            this.panelGraph32.SuspendLayout();
            this.panelGraph31.SuspendLayout();
            this.panelGraph30.SuspendLayout();
            this.panelGraph29.SuspendLayout();
            this.panelGraph28.SuspendLayout();
            this.panelGraph27.SuspendLayout();
            this.panelGraph26.SuspendLayout();
            this.panelGraph25.SuspendLayout();
            this.panelGraph24.SuspendLayout();
            this.panelGraph23.SuspendLayout();
            this.panelGraph22.SuspendLayout();
            this.panelGraph21.SuspendLayout();
            this.panelGraph20.SuspendLayout();
            this.panelGraph19.SuspendLayout();
            this.panelGraph18.SuspendLayout();
            this.panelGraph17.SuspendLayout();
            this.panelGraph16.SuspendLayout();
            this.panelGraph15.SuspendLayout();
            this.panelGraph14.SuspendLayout();
            this.panelGraph13.SuspendLayout();
            this.panelGraph12.SuspendLayout();
            this.panelGraph11.SuspendLayout();
            this.panelGraph10.SuspendLayout();
            this.panelGraph9.SuspendLayout();
            this.panelGraph8.SuspendLayout();
            this.panelGraph7.SuspendLayout();
            this.panelGraph6.SuspendLayout();
            this.panelGraph5.SuspendLayout();
            this.panelGraph4.SuspendLayout();
            this.panelGraph3.SuspendLayout();
            this.panelGraph2.SuspendLayout();
            this.panelGraph1.SuspendLayout();
            this.groupBoxCheckApply.SuspendLayout();
            this.groupBoxVibration.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelMachineType
            // 
            resources.ApplyResources(this.labelMachineType, "labelMachineType");
            this.labelMachineType.Name = "labelMachineType";
            // 
            // comboBoxMachineType
            // 
            this.comboBoxMachineType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMachineType.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxMachineType, "comboBoxMachineType");
            this.comboBoxMachineType.Name = "comboBoxMachineType";
            // 
            // groupBoxGraphConfig
            // 
            this.groupBoxGraphConfig.Controls.Add(this.panelSettings);
            this.groupBoxGraphConfig.Controls.Add(this.groupBoxCheckApply);
            this.groupBoxGraphConfig.Controls.Add(this.labelLowerLimit);
            this.groupBoxGraphConfig.Controls.Add(this.labelUpperLimit);
            this.groupBoxGraphConfig.Controls.Add(this.labelScale);
            this.groupBoxGraphConfig.Controls.Add(this.buttonAllCancel);
            this.groupBoxGraphConfig.Controls.Add(this.buttonAll);
            this.groupBoxGraphConfig.Controls.Add(this.labelGraphNo);
            resources.ApplyResources(this.groupBoxGraphConfig, "groupBoxGraphConfig");
            this.groupBoxGraphConfig.Name = "groupBoxGraphConfig";
            this.groupBoxGraphConfig.TabStop = false;
            // 
            // panelSettings
            // 
            resources.ApplyResources(this.panelSettings, "panelSettings");
            this.panelSettings.Controls.Add(this.panelGraph32);
            this.panelSettings.Controls.Add(this.panelGraph31);
            this.panelSettings.Controls.Add(this.panelGraph30);
            this.panelSettings.Controls.Add(this.panelGraph29);
            this.panelSettings.Controls.Add(this.panelGraph28);
            this.panelSettings.Controls.Add(this.panelGraph27);
            this.panelSettings.Controls.Add(this.panelGraph26);
            this.panelSettings.Controls.Add(this.panelGraph25);
            this.panelSettings.Controls.Add(this.panelGraph24);
            this.panelSettings.Controls.Add(this.panelGraph23);
            this.panelSettings.Controls.Add(this.panelGraph22);
            this.panelSettings.Controls.Add(this.panelGraph21);
            this.panelSettings.Controls.Add(this.panelGraph20);
            this.panelSettings.Controls.Add(this.panelGraph19);
            this.panelSettings.Controls.Add(this.panelGraph18);
            this.panelSettings.Controls.Add(this.panelGraph17);
            this.panelSettings.Controls.Add(this.panelGraph16);
            this.panelSettings.Controls.Add(this.panelGraph15);
            this.panelSettings.Controls.Add(this.panelGraph14);
            this.panelSettings.Controls.Add(this.panelGraph13);
            this.panelSettings.Controls.Add(this.panelGraph12);
            this.panelSettings.Controls.Add(this.panelGraph11);
            this.panelSettings.Controls.Add(this.panelGraph10);
            this.panelSettings.Controls.Add(this.panelGraph9);
            this.panelSettings.Controls.Add(this.panelGraph8);
            this.panelSettings.Controls.Add(this.panelGraph7);
            this.panelSettings.Controls.Add(this.panelGraph6);
            this.panelSettings.Controls.Add(this.panelGraph5);
            this.panelSettings.Controls.Add(this.panelGraph4);
            this.panelSettings.Controls.Add(this.panelGraph3);
            this.panelSettings.Controls.Add(this.panelGraph2);
            this.panelSettings.Controls.Add(this.panelGraph1);
            this.panelSettings.Name = "panelSettings";
            // 
            // panelGraph32
            // 
            this.panelGraph32.Controls.Add(this.labelLowerLimitUnit32);
            this.panelGraph32.Controls.Add(this.textBoxLowerLimit32);
            this.panelGraph32.Controls.Add(this.labelUpperLimitUnit32);
            this.panelGraph32.Controls.Add(this.textBoxUpperLimit32);
            this.panelGraph32.Controls.Add(this.comboBoxScale32);
            this.panelGraph32.Controls.Add(this.checkBoxGraph32);
            resources.ApplyResources(this.panelGraph32, "panelGraph32");
            this.panelGraph32.Name = "panelGraph32";
            // 
            // labelLowerLimitUnit32
            // 
            resources.ApplyResources(this.labelLowerLimitUnit32, "labelLowerLimitUnit32");
            this.labelLowerLimitUnit32.Name = "labelLowerLimitUnit32";
            // 
            // textBoxLowerLimit32
            // 
            resources.ApplyResources(this.textBoxLowerLimit32, "textBoxLowerLimit32");
            this.textBoxLowerLimit32.Name = "textBoxLowerLimit32";
            // 
            // labelUpperLimitUnit32
            // 
            resources.ApplyResources(this.labelUpperLimitUnit32, "labelUpperLimitUnit32");
            this.labelUpperLimitUnit32.Name = "labelUpperLimitUnit32";
            // 
            // textBoxUpperLimit32
            // 
            resources.ApplyResources(this.textBoxUpperLimit32, "textBoxUpperLimit32");
            this.textBoxUpperLimit32.Name = "textBoxUpperLimit32";
            // 
            // comboBoxScale32
            // 
            this.comboBoxScale32.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxScale32.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxScale32, "comboBoxScale32");
            this.comboBoxScale32.Name = "comboBoxScale32";
            this.comboBoxScale32.SelectedIndexChanged += new System.EventHandler(this.comboBoxScale_SelectedIndexChanged);
            // 
            // checkBoxGraph32
            // 
            resources.ApplyResources(this.checkBoxGraph32, "checkBoxGraph32");
            this.checkBoxGraph32.Name = "checkBoxGraph32";
            this.checkBoxGraph32.UseVisualStyleBackColor = true;
            this.checkBoxGraph32.CheckedChanged += new System.EventHandler(this.checkBoxGraph_CheckedChanged);
            // 
            // panelGraph31
            // 
            this.panelGraph31.Controls.Add(this.labelLowerLimitUnit31);
            this.panelGraph31.Controls.Add(this.textBoxLowerLimit31);
            this.panelGraph31.Controls.Add(this.labelUpperLimitUnit31);
            this.panelGraph31.Controls.Add(this.textBoxUpperLimit31);
            this.panelGraph31.Controls.Add(this.comboBoxScale31);
            this.panelGraph31.Controls.Add(this.checkBoxGraph31);
            resources.ApplyResources(this.panelGraph31, "panelGraph31");
            this.panelGraph31.Name = "panelGraph31";
            // 
            // labelLowerLimitUnit31
            // 
            resources.ApplyResources(this.labelLowerLimitUnit31, "labelLowerLimitUnit31");
            this.labelLowerLimitUnit31.Name = "labelLowerLimitUnit31";
            // 
            // textBoxLowerLimit31
            // 
            resources.ApplyResources(this.textBoxLowerLimit31, "textBoxLowerLimit31");
            this.textBoxLowerLimit31.Name = "textBoxLowerLimit31";
            // 
            // labelUpperLimitUnit31
            // 
            resources.ApplyResources(this.labelUpperLimitUnit31, "labelUpperLimitUnit31");
            this.labelUpperLimitUnit31.Name = "labelUpperLimitUnit31";
            // 
            // textBoxUpperLimit31
            // 
            resources.ApplyResources(this.textBoxUpperLimit31, "textBoxUpperLimit31");
            this.textBoxUpperLimit31.Name = "textBoxUpperLimit31";
            // 
            // comboBoxScale31
            // 
            this.comboBoxScale31.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxScale31.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxScale31, "comboBoxScale31");
            this.comboBoxScale31.Name = "comboBoxScale31";
            this.comboBoxScale31.SelectedIndexChanged += new System.EventHandler(this.comboBoxScale_SelectedIndexChanged);
            // 
            // checkBoxGraph31
            // 
            resources.ApplyResources(this.checkBoxGraph31, "checkBoxGraph31");
            this.checkBoxGraph31.Name = "checkBoxGraph31";
            this.checkBoxGraph31.UseVisualStyleBackColor = true;
            this.checkBoxGraph31.CheckedChanged += new System.EventHandler(this.checkBoxGraph_CheckedChanged);
            // 
            // panelGraph30
            // 
            this.panelGraph30.Controls.Add(this.labelLowerLimitUnit30);
            this.panelGraph30.Controls.Add(this.textBoxLowerLimit30);
            this.panelGraph30.Controls.Add(this.labelUpperLimitUnit30);
            this.panelGraph30.Controls.Add(this.textBoxUpperLimit30);
            this.panelGraph30.Controls.Add(this.comboBoxScale30);
            this.panelGraph30.Controls.Add(this.checkBoxGraph30);
            resources.ApplyResources(this.panelGraph30, "panelGraph30");
            this.panelGraph30.Name = "panelGraph30";
            // 
            // labelLowerLimitUnit30
            // 
            resources.ApplyResources(this.labelLowerLimitUnit30, "labelLowerLimitUnit30");
            this.labelLowerLimitUnit30.Name = "labelLowerLimitUnit30";
            // 
            // textBoxLowerLimit30
            // 
            resources.ApplyResources(this.textBoxLowerLimit30, "textBoxLowerLimit30");
            this.textBoxLowerLimit30.Name = "textBoxLowerLimit30";
            // 
            // labelUpperLimitUnit30
            // 
            resources.ApplyResources(this.labelUpperLimitUnit30, "labelUpperLimitUnit30");
            this.labelUpperLimitUnit30.Name = "labelUpperLimitUnit30";
            // 
            // textBoxUpperLimit30
            // 
            resources.ApplyResources(this.textBoxUpperLimit30, "textBoxUpperLimit30");
            this.textBoxUpperLimit30.Name = "textBoxUpperLimit30";
            // 
            // comboBoxScale30
            // 
            this.comboBoxScale30.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxScale30.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxScale30, "comboBoxScale30");
            this.comboBoxScale30.Name = "comboBoxScale30";
            this.comboBoxScale30.SelectedIndexChanged += new System.EventHandler(this.comboBoxScale_SelectedIndexChanged);
            // 
            // checkBoxGraph30
            // 
            resources.ApplyResources(this.checkBoxGraph30, "checkBoxGraph30");
            this.checkBoxGraph30.Name = "checkBoxGraph30";
            this.checkBoxGraph30.UseVisualStyleBackColor = true;
            this.checkBoxGraph30.CheckedChanged += new System.EventHandler(this.checkBoxGraph_CheckedChanged);
            // 
            // panelGraph29
            // 
            this.panelGraph29.Controls.Add(this.labelLowerLimitUnit29);
            this.panelGraph29.Controls.Add(this.textBoxLowerLimit29);
            this.panelGraph29.Controls.Add(this.labelUpperLimitUnit29);
            this.panelGraph29.Controls.Add(this.textBoxUpperLimit29);
            this.panelGraph29.Controls.Add(this.comboBoxScale29);
            this.panelGraph29.Controls.Add(this.checkBoxGraph29);
            resources.ApplyResources(this.panelGraph29, "panelGraph29");
            this.panelGraph29.Name = "panelGraph29";
            // 
            // labelLowerLimitUnit29
            // 
            resources.ApplyResources(this.labelLowerLimitUnit29, "labelLowerLimitUnit29");
            this.labelLowerLimitUnit29.Name = "labelLowerLimitUnit29";
            // 
            // textBoxLowerLimit29
            // 
            resources.ApplyResources(this.textBoxLowerLimit29, "textBoxLowerLimit29");
            this.textBoxLowerLimit29.Name = "textBoxLowerLimit29";
            // 
            // labelUpperLimitUnit29
            // 
            resources.ApplyResources(this.labelUpperLimitUnit29, "labelUpperLimitUnit29");
            this.labelUpperLimitUnit29.Name = "labelUpperLimitUnit29";
            // 
            // textBoxUpperLimit29
            // 
            resources.ApplyResources(this.textBoxUpperLimit29, "textBoxUpperLimit29");
            this.textBoxUpperLimit29.Name = "textBoxUpperLimit29";
            // 
            // comboBoxScale29
            // 
            this.comboBoxScale29.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxScale29.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxScale29, "comboBoxScale29");
            this.comboBoxScale29.Name = "comboBoxScale29";
            this.comboBoxScale29.SelectedIndexChanged += new System.EventHandler(this.comboBoxScale_SelectedIndexChanged);
            // 
            // checkBoxGraph29
            // 
            resources.ApplyResources(this.checkBoxGraph29, "checkBoxGraph29");
            this.checkBoxGraph29.Name = "checkBoxGraph29";
            this.checkBoxGraph29.UseVisualStyleBackColor = true;
            this.checkBoxGraph29.CheckedChanged += new System.EventHandler(this.checkBoxGraph_CheckedChanged);
            // 
            // panelGraph28
            // 
            this.panelGraph28.Controls.Add(this.labelLowerLimitUnit28);
            this.panelGraph28.Controls.Add(this.textBoxLowerLimit28);
            this.panelGraph28.Controls.Add(this.labelUpperLimitUnit28);
            this.panelGraph28.Controls.Add(this.textBoxUpperLimit28);
            this.panelGraph28.Controls.Add(this.comboBoxScale28);
            this.panelGraph28.Controls.Add(this.checkBoxGraph28);
            resources.ApplyResources(this.panelGraph28, "panelGraph28");
            this.panelGraph28.Name = "panelGraph28";
            // 
            // labelLowerLimitUnit28
            // 
            resources.ApplyResources(this.labelLowerLimitUnit28, "labelLowerLimitUnit28");
            this.labelLowerLimitUnit28.Name = "labelLowerLimitUnit28";
            // 
            // textBoxLowerLimit28
            // 
            resources.ApplyResources(this.textBoxLowerLimit28, "textBoxLowerLimit28");
            this.textBoxLowerLimit28.Name = "textBoxLowerLimit28";
            // 
            // labelUpperLimitUnit28
            // 
            resources.ApplyResources(this.labelUpperLimitUnit28, "labelUpperLimitUnit28");
            this.labelUpperLimitUnit28.Name = "labelUpperLimitUnit28";
            // 
            // textBoxUpperLimit28
            // 
            resources.ApplyResources(this.textBoxUpperLimit28, "textBoxUpperLimit28");
            this.textBoxUpperLimit28.Name = "textBoxUpperLimit28";
            // 
            // comboBoxScale28
            // 
            this.comboBoxScale28.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxScale28.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxScale28, "comboBoxScale28");
            this.comboBoxScale28.Name = "comboBoxScale28";
            this.comboBoxScale28.SelectedIndexChanged += new System.EventHandler(this.comboBoxScale_SelectedIndexChanged);
            // 
            // checkBoxGraph28
            // 
            resources.ApplyResources(this.checkBoxGraph28, "checkBoxGraph28");
            this.checkBoxGraph28.Name = "checkBoxGraph28";
            this.checkBoxGraph28.UseVisualStyleBackColor = true;
            this.checkBoxGraph28.CheckedChanged += new System.EventHandler(this.checkBoxGraph_CheckedChanged);
            // 
            // panelGraph27
            // 
            this.panelGraph27.Controls.Add(this.labelLowerLimitUnit27);
            this.panelGraph27.Controls.Add(this.textBoxLowerLimit27);
            this.panelGraph27.Controls.Add(this.labelUpperLimitUnit27);
            this.panelGraph27.Controls.Add(this.textBoxUpperLimit27);
            this.panelGraph27.Controls.Add(this.comboBoxScale27);
            this.panelGraph27.Controls.Add(this.checkBoxGraph27);
            resources.ApplyResources(this.panelGraph27, "panelGraph27");
            this.panelGraph27.Name = "panelGraph27";
            // 
            // labelLowerLimitUnit27
            // 
            resources.ApplyResources(this.labelLowerLimitUnit27, "labelLowerLimitUnit27");
            this.labelLowerLimitUnit27.Name = "labelLowerLimitUnit27";
            // 
            // textBoxLowerLimit27
            // 
            resources.ApplyResources(this.textBoxLowerLimit27, "textBoxLowerLimit27");
            this.textBoxLowerLimit27.Name = "textBoxLowerLimit27";
            // 
            // labelUpperLimitUnit27
            // 
            resources.ApplyResources(this.labelUpperLimitUnit27, "labelUpperLimitUnit27");
            this.labelUpperLimitUnit27.Name = "labelUpperLimitUnit27";
            // 
            // textBoxUpperLimit27
            // 
            resources.ApplyResources(this.textBoxUpperLimit27, "textBoxUpperLimit27");
            this.textBoxUpperLimit27.Name = "textBoxUpperLimit27";
            // 
            // comboBoxScale27
            // 
            this.comboBoxScale27.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxScale27.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxScale27, "comboBoxScale27");
            this.comboBoxScale27.Name = "comboBoxScale27";
            this.comboBoxScale27.SelectedIndexChanged += new System.EventHandler(this.comboBoxScale_SelectedIndexChanged);
            // 
            // checkBoxGraph27
            // 
            resources.ApplyResources(this.checkBoxGraph27, "checkBoxGraph27");
            this.checkBoxGraph27.Name = "checkBoxGraph27";
            this.checkBoxGraph27.UseVisualStyleBackColor = true;
            this.checkBoxGraph27.CheckedChanged += new System.EventHandler(this.checkBoxGraph_CheckedChanged);
            // 
            // panelGraph26
            // 
            this.panelGraph26.Controls.Add(this.labelLowerLimitUnit26);
            this.panelGraph26.Controls.Add(this.textBoxLowerLimit26);
            this.panelGraph26.Controls.Add(this.labelUpperLimitUnit26);
            this.panelGraph26.Controls.Add(this.textBoxUpperLimit26);
            this.panelGraph26.Controls.Add(this.comboBoxScale26);
            this.panelGraph26.Controls.Add(this.checkBoxGraph26);
            resources.ApplyResources(this.panelGraph26, "panelGraph26");
            this.panelGraph26.Name = "panelGraph26";
            // 
            // labelLowerLimitUnit26
            // 
            resources.ApplyResources(this.labelLowerLimitUnit26, "labelLowerLimitUnit26");
            this.labelLowerLimitUnit26.Name = "labelLowerLimitUnit26";
            // 
            // textBoxLowerLimit26
            // 
            resources.ApplyResources(this.textBoxLowerLimit26, "textBoxLowerLimit26");
            this.textBoxLowerLimit26.Name = "textBoxLowerLimit26";
            // 
            // labelUpperLimitUnit26
            // 
            resources.ApplyResources(this.labelUpperLimitUnit26, "labelUpperLimitUnit26");
            this.labelUpperLimitUnit26.Name = "labelUpperLimitUnit26";
            // 
            // textBoxUpperLimit26
            // 
            resources.ApplyResources(this.textBoxUpperLimit26, "textBoxUpperLimit26");
            this.textBoxUpperLimit26.Name = "textBoxUpperLimit26";
            // 
            // comboBoxScale26
            // 
            this.comboBoxScale26.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxScale26.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxScale26, "comboBoxScale26");
            this.comboBoxScale26.Name = "comboBoxScale26";
            this.comboBoxScale26.SelectedIndexChanged += new System.EventHandler(this.comboBoxScale_SelectedIndexChanged);
            // 
            // checkBoxGraph26
            // 
            resources.ApplyResources(this.checkBoxGraph26, "checkBoxGraph26");
            this.checkBoxGraph26.Name = "checkBoxGraph26";
            this.checkBoxGraph26.UseVisualStyleBackColor = true;
            this.checkBoxGraph26.CheckedChanged += new System.EventHandler(this.checkBoxGraph_CheckedChanged);
            // 
            // panelGraph25
            // 
            this.panelGraph25.Controls.Add(this.labelLowerLimitUnit25);
            this.panelGraph25.Controls.Add(this.textBoxLowerLimit25);
            this.panelGraph25.Controls.Add(this.labelUpperLimitUnit25);
            this.panelGraph25.Controls.Add(this.textBoxUpperLimit25);
            this.panelGraph25.Controls.Add(this.comboBoxScale25);
            this.panelGraph25.Controls.Add(this.checkBoxGraph25);
            resources.ApplyResources(this.panelGraph25, "panelGraph25");
            this.panelGraph25.Name = "panelGraph25";
            // 
            // labelLowerLimitUnit25
            // 
            resources.ApplyResources(this.labelLowerLimitUnit25, "labelLowerLimitUnit25");
            this.labelLowerLimitUnit25.Name = "labelLowerLimitUnit25";
            // 
            // textBoxLowerLimit25
            // 
            resources.ApplyResources(this.textBoxLowerLimit25, "textBoxLowerLimit25");
            this.textBoxLowerLimit25.Name = "textBoxLowerLimit25";
            // 
            // labelUpperLimitUnit25
            // 
            resources.ApplyResources(this.labelUpperLimitUnit25, "labelUpperLimitUnit25");
            this.labelUpperLimitUnit25.Name = "labelUpperLimitUnit25";
            // 
            // textBoxUpperLimit25
            // 
            resources.ApplyResources(this.textBoxUpperLimit25, "textBoxUpperLimit25");
            this.textBoxUpperLimit25.Name = "textBoxUpperLimit25";
            // 
            // comboBoxScale25
            // 
            this.comboBoxScale25.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxScale25.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxScale25, "comboBoxScale25");
            this.comboBoxScale25.Name = "comboBoxScale25";
            this.comboBoxScale25.SelectedIndexChanged += new System.EventHandler(this.comboBoxScale_SelectedIndexChanged);
            // 
            // checkBoxGraph25
            // 
            resources.ApplyResources(this.checkBoxGraph25, "checkBoxGraph25");
            this.checkBoxGraph25.Name = "checkBoxGraph25";
            this.checkBoxGraph25.UseVisualStyleBackColor = true;
            this.checkBoxGraph25.CheckedChanged += new System.EventHandler(this.checkBoxGraph_CheckedChanged);
            // 
            // panelGraph24
            // 
            this.panelGraph24.Controls.Add(this.labelLowerLimitUnit24);
            this.panelGraph24.Controls.Add(this.textBoxLowerLimit24);
            this.panelGraph24.Controls.Add(this.labelUpperLimitUnit24);
            this.panelGraph24.Controls.Add(this.textBoxUpperLimit24);
            this.panelGraph24.Controls.Add(this.comboBoxScale24);
            this.panelGraph24.Controls.Add(this.checkBoxGraph24);
            resources.ApplyResources(this.panelGraph24, "panelGraph24");
            this.panelGraph24.Name = "panelGraph24";
            // 
            // labelLowerLimitUnit24
            // 
            resources.ApplyResources(this.labelLowerLimitUnit24, "labelLowerLimitUnit24");
            this.labelLowerLimitUnit24.Name = "labelLowerLimitUnit24";
            // 
            // textBoxLowerLimit24
            // 
            resources.ApplyResources(this.textBoxLowerLimit24, "textBoxLowerLimit24");
            this.textBoxLowerLimit24.Name = "textBoxLowerLimit24";
            // 
            // labelUpperLimitUnit24
            // 
            resources.ApplyResources(this.labelUpperLimitUnit24, "labelUpperLimitUnit24");
            this.labelUpperLimitUnit24.Name = "labelUpperLimitUnit24";
            // 
            // textBoxUpperLimit24
            // 
            resources.ApplyResources(this.textBoxUpperLimit24, "textBoxUpperLimit24");
            this.textBoxUpperLimit24.Name = "textBoxUpperLimit24";
            // 
            // comboBoxScale24
            // 
            this.comboBoxScale24.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxScale24.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxScale24, "comboBoxScale24");
            this.comboBoxScale24.Name = "comboBoxScale24";
            this.comboBoxScale24.SelectedIndexChanged += new System.EventHandler(this.comboBoxScale_SelectedIndexChanged);
            // 
            // checkBoxGraph24
            // 
            resources.ApplyResources(this.checkBoxGraph24, "checkBoxGraph24");
            this.checkBoxGraph24.Name = "checkBoxGraph24";
            this.checkBoxGraph24.UseVisualStyleBackColor = true;
            this.checkBoxGraph24.CheckedChanged += new System.EventHandler(this.checkBoxGraph_CheckedChanged);
            // 
            // panelGraph23
            // 
            this.panelGraph23.Controls.Add(this.labelLowerLimitUnit23);
            this.panelGraph23.Controls.Add(this.textBoxLowerLimit23);
            this.panelGraph23.Controls.Add(this.labelUpperLimitUnit23);
            this.panelGraph23.Controls.Add(this.textBoxUpperLimit23);
            this.panelGraph23.Controls.Add(this.comboBoxScale23);
            this.panelGraph23.Controls.Add(this.checkBoxGraph23);
            resources.ApplyResources(this.panelGraph23, "panelGraph23");
            this.panelGraph23.Name = "panelGraph23";
            // 
            // labelLowerLimitUnit23
            // 
            resources.ApplyResources(this.labelLowerLimitUnit23, "labelLowerLimitUnit23");
            this.labelLowerLimitUnit23.Name = "labelLowerLimitUnit23";
            // 
            // textBoxLowerLimit23
            // 
            resources.ApplyResources(this.textBoxLowerLimit23, "textBoxLowerLimit23");
            this.textBoxLowerLimit23.Name = "textBoxLowerLimit23";
            // 
            // labelUpperLimitUnit23
            // 
            resources.ApplyResources(this.labelUpperLimitUnit23, "labelUpperLimitUnit23");
            this.labelUpperLimitUnit23.Name = "labelUpperLimitUnit23";
            // 
            // textBoxUpperLimit23
            // 
            resources.ApplyResources(this.textBoxUpperLimit23, "textBoxUpperLimit23");
            this.textBoxUpperLimit23.Name = "textBoxUpperLimit23";
            // 
            // comboBoxScale23
            // 
            this.comboBoxScale23.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxScale23.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxScale23, "comboBoxScale23");
            this.comboBoxScale23.Name = "comboBoxScale23";
            this.comboBoxScale23.SelectedIndexChanged += new System.EventHandler(this.comboBoxScale_SelectedIndexChanged);
            // 
            // checkBoxGraph23
            // 
            resources.ApplyResources(this.checkBoxGraph23, "checkBoxGraph23");
            this.checkBoxGraph23.Name = "checkBoxGraph23";
            this.checkBoxGraph23.UseVisualStyleBackColor = true;
            this.checkBoxGraph23.CheckedChanged += new System.EventHandler(this.checkBoxGraph_CheckedChanged);
            // 
            // panelGraph22
            // 
            this.panelGraph22.Controls.Add(this.labelLowerLimitUnit22);
            this.panelGraph22.Controls.Add(this.textBoxLowerLimit22);
            this.panelGraph22.Controls.Add(this.labelUpperLimitUnit22);
            this.panelGraph22.Controls.Add(this.textBoxUpperLimit22);
            this.panelGraph22.Controls.Add(this.comboBoxScale22);
            this.panelGraph22.Controls.Add(this.checkBoxGraph22);
            resources.ApplyResources(this.panelGraph22, "panelGraph22");
            this.panelGraph22.Name = "panelGraph22";
            // 
            // labelLowerLimitUnit22
            // 
            resources.ApplyResources(this.labelLowerLimitUnit22, "labelLowerLimitUnit22");
            this.labelLowerLimitUnit22.Name = "labelLowerLimitUnit22";
            // 
            // textBoxLowerLimit22
            // 
            resources.ApplyResources(this.textBoxLowerLimit22, "textBoxLowerLimit22");
            this.textBoxLowerLimit22.Name = "textBoxLowerLimit22";
            // 
            // labelUpperLimitUnit22
            // 
            resources.ApplyResources(this.labelUpperLimitUnit22, "labelUpperLimitUnit22");
            this.labelUpperLimitUnit22.Name = "labelUpperLimitUnit22";
            // 
            // textBoxUpperLimit22
            // 
            resources.ApplyResources(this.textBoxUpperLimit22, "textBoxUpperLimit22");
            this.textBoxUpperLimit22.Name = "textBoxUpperLimit22";
            // 
            // comboBoxScale22
            // 
            this.comboBoxScale22.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxScale22.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxScale22, "comboBoxScale22");
            this.comboBoxScale22.Name = "comboBoxScale22";
            this.comboBoxScale22.SelectedIndexChanged += new System.EventHandler(this.comboBoxScale_SelectedIndexChanged);
            // 
            // checkBoxGraph22
            // 
            resources.ApplyResources(this.checkBoxGraph22, "checkBoxGraph22");
            this.checkBoxGraph22.Name = "checkBoxGraph22";
            this.checkBoxGraph22.UseVisualStyleBackColor = true;
            this.checkBoxGraph22.CheckedChanged += new System.EventHandler(this.checkBoxGraph_CheckedChanged);
            // 
            // panelGraph21
            // 
            this.panelGraph21.Controls.Add(this.labelLowerLimitUnit21);
            this.panelGraph21.Controls.Add(this.textBoxLowerLimit21);
            this.panelGraph21.Controls.Add(this.labelUpperLimitUnit21);
            this.panelGraph21.Controls.Add(this.textBoxUpperLimit21);
            this.panelGraph21.Controls.Add(this.comboBoxScale21);
            this.panelGraph21.Controls.Add(this.checkBoxGraph21);
            resources.ApplyResources(this.panelGraph21, "panelGraph21");
            this.panelGraph21.Name = "panelGraph21";
            // 
            // labelLowerLimitUnit21
            // 
            resources.ApplyResources(this.labelLowerLimitUnit21, "labelLowerLimitUnit21");
            this.labelLowerLimitUnit21.Name = "labelLowerLimitUnit21";
            // 
            // textBoxLowerLimit21
            // 
            resources.ApplyResources(this.textBoxLowerLimit21, "textBoxLowerLimit21");
            this.textBoxLowerLimit21.Name = "textBoxLowerLimit21";
            // 
            // labelUpperLimitUnit21
            // 
            resources.ApplyResources(this.labelUpperLimitUnit21, "labelUpperLimitUnit21");
            this.labelUpperLimitUnit21.Name = "labelUpperLimitUnit21";
            // 
            // textBoxUpperLimit21
            // 
            resources.ApplyResources(this.textBoxUpperLimit21, "textBoxUpperLimit21");
            this.textBoxUpperLimit21.Name = "textBoxUpperLimit21";
            // 
            // comboBoxScale21
            // 
            this.comboBoxScale21.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxScale21.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxScale21, "comboBoxScale21");
            this.comboBoxScale21.Name = "comboBoxScale21";
            this.comboBoxScale21.SelectedIndexChanged += new System.EventHandler(this.comboBoxScale_SelectedIndexChanged);
            // 
            // checkBoxGraph21
            // 
            resources.ApplyResources(this.checkBoxGraph21, "checkBoxGraph21");
            this.checkBoxGraph21.Name = "checkBoxGraph21";
            this.checkBoxGraph21.UseVisualStyleBackColor = true;
            this.checkBoxGraph21.CheckedChanged += new System.EventHandler(this.checkBoxGraph_CheckedChanged);
            // 
            // panelGraph20
            // 
            this.panelGraph20.Controls.Add(this.labelLowerLimitUnit20);
            this.panelGraph20.Controls.Add(this.textBoxLowerLimit20);
            this.panelGraph20.Controls.Add(this.labelUpperLimitUnit20);
            this.panelGraph20.Controls.Add(this.textBoxUpperLimit20);
            this.panelGraph20.Controls.Add(this.comboBoxScale20);
            this.panelGraph20.Controls.Add(this.checkBoxGraph20);
            resources.ApplyResources(this.panelGraph20, "panelGraph20");
            this.panelGraph20.Name = "panelGraph20";
            // 
            // labelLowerLimitUnit20
            // 
            resources.ApplyResources(this.labelLowerLimitUnit20, "labelLowerLimitUnit20");
            this.labelLowerLimitUnit20.Name = "labelLowerLimitUnit20";
            // 
            // textBoxLowerLimit20
            // 
            resources.ApplyResources(this.textBoxLowerLimit20, "textBoxLowerLimit20");
            this.textBoxLowerLimit20.Name = "textBoxLowerLimit20";
            // 
            // labelUpperLimitUnit20
            // 
            resources.ApplyResources(this.labelUpperLimitUnit20, "labelUpperLimitUnit20");
            this.labelUpperLimitUnit20.Name = "labelUpperLimitUnit20";
            // 
            // textBoxUpperLimit20
            // 
            resources.ApplyResources(this.textBoxUpperLimit20, "textBoxUpperLimit20");
            this.textBoxUpperLimit20.Name = "textBoxUpperLimit20";
            // 
            // comboBoxScale20
            // 
            this.comboBoxScale20.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxScale20.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxScale20, "comboBoxScale20");
            this.comboBoxScale20.Name = "comboBoxScale20";
            this.comboBoxScale20.SelectedIndexChanged += new System.EventHandler(this.comboBoxScale_SelectedIndexChanged);
            // 
            // checkBoxGraph20
            // 
            resources.ApplyResources(this.checkBoxGraph20, "checkBoxGraph20");
            this.checkBoxGraph20.Name = "checkBoxGraph20";
            this.checkBoxGraph20.UseVisualStyleBackColor = true;
            this.checkBoxGraph20.CheckedChanged += new System.EventHandler(this.checkBoxGraph_CheckedChanged);
            // 
            // panelGraph19
            // 
            this.panelGraph19.Controls.Add(this.labelLowerLimitUnit19);
            this.panelGraph19.Controls.Add(this.textBoxLowerLimit19);
            this.panelGraph19.Controls.Add(this.labelUpperLimitUnit19);
            this.panelGraph19.Controls.Add(this.textBoxUpperLimit19);
            this.panelGraph19.Controls.Add(this.comboBoxScale19);
            this.panelGraph19.Controls.Add(this.checkBoxGraph19);
            resources.ApplyResources(this.panelGraph19, "panelGraph19");
            this.panelGraph19.Name = "panelGraph19";
            // 
            // labelLowerLimitUnit19
            // 
            resources.ApplyResources(this.labelLowerLimitUnit19, "labelLowerLimitUnit19");
            this.labelLowerLimitUnit19.Name = "labelLowerLimitUnit19";
            // 
            // textBoxLowerLimit19
            // 
            resources.ApplyResources(this.textBoxLowerLimit19, "textBoxLowerLimit19");
            this.textBoxLowerLimit19.Name = "textBoxLowerLimit19";
            // 
            // labelUpperLimitUnit19
            // 
            resources.ApplyResources(this.labelUpperLimitUnit19, "labelUpperLimitUnit19");
            this.labelUpperLimitUnit19.Name = "labelUpperLimitUnit19";
            // 
            // textBoxUpperLimit19
            // 
            resources.ApplyResources(this.textBoxUpperLimit19, "textBoxUpperLimit19");
            this.textBoxUpperLimit19.Name = "textBoxUpperLimit19";
            // 
            // comboBoxScale19
            // 
            this.comboBoxScale19.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxScale19.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxScale19, "comboBoxScale19");
            this.comboBoxScale19.Name = "comboBoxScale19";
            this.comboBoxScale19.SelectedIndexChanged += new System.EventHandler(this.comboBoxScale_SelectedIndexChanged);
            // 
            // checkBoxGraph19
            // 
            resources.ApplyResources(this.checkBoxGraph19, "checkBoxGraph19");
            this.checkBoxGraph19.Name = "checkBoxGraph19";
            this.checkBoxGraph19.UseVisualStyleBackColor = true;
            this.checkBoxGraph19.CheckedChanged += new System.EventHandler(this.checkBoxGraph_CheckedChanged);
            // 
            // panelGraph18
            // 
            this.panelGraph18.Controls.Add(this.labelLowerLimitUnit18);
            this.panelGraph18.Controls.Add(this.textBoxLowerLimit18);
            this.panelGraph18.Controls.Add(this.labelUpperLimitUnit18);
            this.panelGraph18.Controls.Add(this.textBoxUpperLimit18);
            this.panelGraph18.Controls.Add(this.comboBoxScale18);
            this.panelGraph18.Controls.Add(this.checkBoxGraph18);
            resources.ApplyResources(this.panelGraph18, "panelGraph18");
            this.panelGraph18.Name = "panelGraph18";
            // 
            // labelLowerLimitUnit18
            // 
            resources.ApplyResources(this.labelLowerLimitUnit18, "labelLowerLimitUnit18");
            this.labelLowerLimitUnit18.Name = "labelLowerLimitUnit18";
            // 
            // textBoxLowerLimit18
            // 
            resources.ApplyResources(this.textBoxLowerLimit18, "textBoxLowerLimit18");
            this.textBoxLowerLimit18.Name = "textBoxLowerLimit18";
            // 
            // labelUpperLimitUnit18
            // 
            resources.ApplyResources(this.labelUpperLimitUnit18, "labelUpperLimitUnit18");
            this.labelUpperLimitUnit18.Name = "labelUpperLimitUnit18";
            // 
            // textBoxUpperLimit18
            // 
            resources.ApplyResources(this.textBoxUpperLimit18, "textBoxUpperLimit18");
            this.textBoxUpperLimit18.Name = "textBoxUpperLimit18";
            // 
            // comboBoxScale18
            // 
            this.comboBoxScale18.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxScale18.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxScale18, "comboBoxScale18");
            this.comboBoxScale18.Name = "comboBoxScale18";
            this.comboBoxScale18.SelectedIndexChanged += new System.EventHandler(this.comboBoxScale_SelectedIndexChanged);
            // 
            // checkBoxGraph18
            // 
            resources.ApplyResources(this.checkBoxGraph18, "checkBoxGraph18");
            this.checkBoxGraph18.Name = "checkBoxGraph18";
            this.checkBoxGraph18.UseVisualStyleBackColor = true;
            this.checkBoxGraph18.CheckedChanged += new System.EventHandler(this.checkBoxGraph_CheckedChanged);
            // 
            // panelGraph17
            // 
            this.panelGraph17.Controls.Add(this.labelLowerLimitUnit17);
            this.panelGraph17.Controls.Add(this.textBoxLowerLimit17);
            this.panelGraph17.Controls.Add(this.labelUpperLimitUnit17);
            this.panelGraph17.Controls.Add(this.textBoxUpperLimit17);
            this.panelGraph17.Controls.Add(this.comboBoxScale17);
            this.panelGraph17.Controls.Add(this.checkBoxGraph17);
            resources.ApplyResources(this.panelGraph17, "panelGraph17");
            this.panelGraph17.Name = "panelGraph17";
            // 
            // labelLowerLimitUnit17
            // 
            resources.ApplyResources(this.labelLowerLimitUnit17, "labelLowerLimitUnit17");
            this.labelLowerLimitUnit17.Name = "labelLowerLimitUnit17";
            // 
            // textBoxLowerLimit17
            // 
            resources.ApplyResources(this.textBoxLowerLimit17, "textBoxLowerLimit17");
            this.textBoxLowerLimit17.Name = "textBoxLowerLimit17";
            // 
            // labelUpperLimitUnit17
            // 
            resources.ApplyResources(this.labelUpperLimitUnit17, "labelUpperLimitUnit17");
            this.labelUpperLimitUnit17.Name = "labelUpperLimitUnit17";
            // 
            // textBoxUpperLimit17
            // 
            resources.ApplyResources(this.textBoxUpperLimit17, "textBoxUpperLimit17");
            this.textBoxUpperLimit17.Name = "textBoxUpperLimit17";
            // 
            // comboBoxScale17
            // 
            this.comboBoxScale17.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxScale17.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxScale17, "comboBoxScale17");
            this.comboBoxScale17.Name = "comboBoxScale17";
            this.comboBoxScale17.SelectedIndexChanged += new System.EventHandler(this.comboBoxScale_SelectedIndexChanged);
            // 
            // checkBoxGraph17
            // 
            resources.ApplyResources(this.checkBoxGraph17, "checkBoxGraph17");
            this.checkBoxGraph17.Name = "checkBoxGraph17";
            this.checkBoxGraph17.UseVisualStyleBackColor = true;
            this.checkBoxGraph17.CheckedChanged += new System.EventHandler(this.checkBoxGraph_CheckedChanged);
            // 
            // panelGraph16
            // 
            this.panelGraph16.Controls.Add(this.labelLowerLimitUnit16);
            this.panelGraph16.Controls.Add(this.textBoxLowerLimit16);
            this.panelGraph16.Controls.Add(this.labelUpperLimitUnit16);
            this.panelGraph16.Controls.Add(this.textBoxUpperLimit16);
            this.panelGraph16.Controls.Add(this.comboBoxScale16);
            this.panelGraph16.Controls.Add(this.checkBoxGraph16);
            resources.ApplyResources(this.panelGraph16, "panelGraph16");
            this.panelGraph16.Name = "panelGraph16";
            // 
            // labelLowerLimitUnit16
            // 
            resources.ApplyResources(this.labelLowerLimitUnit16, "labelLowerLimitUnit16");
            this.labelLowerLimitUnit16.Name = "labelLowerLimitUnit16";
            // 
            // textBoxLowerLimit16
            // 
            resources.ApplyResources(this.textBoxLowerLimit16, "textBoxLowerLimit16");
            this.textBoxLowerLimit16.Name = "textBoxLowerLimit16";
            // 
            // labelUpperLimitUnit16
            // 
            resources.ApplyResources(this.labelUpperLimitUnit16, "labelUpperLimitUnit16");
            this.labelUpperLimitUnit16.Name = "labelUpperLimitUnit16";
            // 
            // textBoxUpperLimit16
            // 
            resources.ApplyResources(this.textBoxUpperLimit16, "textBoxUpperLimit16");
            this.textBoxUpperLimit16.Name = "textBoxUpperLimit16";
            // 
            // comboBoxScale16
            // 
            this.comboBoxScale16.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxScale16.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxScale16, "comboBoxScale16");
            this.comboBoxScale16.Name = "comboBoxScale16";
            this.comboBoxScale16.SelectedIndexChanged += new System.EventHandler(this.comboBoxScale_SelectedIndexChanged);
            // 
            // checkBoxGraph16
            // 
            resources.ApplyResources(this.checkBoxGraph16, "checkBoxGraph16");
            this.checkBoxGraph16.Name = "checkBoxGraph16";
            this.checkBoxGraph16.UseVisualStyleBackColor = true;
            this.checkBoxGraph16.CheckedChanged += new System.EventHandler(this.checkBoxGraph_CheckedChanged);
            // 
            // panelGraph15
            // 
            this.panelGraph15.Controls.Add(this.labelLowerLimitUnit15);
            this.panelGraph15.Controls.Add(this.textBoxLowerLimit15);
            this.panelGraph15.Controls.Add(this.labelUpperLimitUnit15);
            this.panelGraph15.Controls.Add(this.textBoxUpperLimit15);
            this.panelGraph15.Controls.Add(this.comboBoxScale15);
            this.panelGraph15.Controls.Add(this.checkBoxGraph15);
            resources.ApplyResources(this.panelGraph15, "panelGraph15");
            this.panelGraph15.Name = "panelGraph15";
            // 
            // labelLowerLimitUnit15
            // 
            resources.ApplyResources(this.labelLowerLimitUnit15, "labelLowerLimitUnit15");
            this.labelLowerLimitUnit15.Name = "labelLowerLimitUnit15";
            // 
            // textBoxLowerLimit15
            // 
            resources.ApplyResources(this.textBoxLowerLimit15, "textBoxLowerLimit15");
            this.textBoxLowerLimit15.Name = "textBoxLowerLimit15";
            // 
            // labelUpperLimitUnit15
            // 
            resources.ApplyResources(this.labelUpperLimitUnit15, "labelUpperLimitUnit15");
            this.labelUpperLimitUnit15.Name = "labelUpperLimitUnit15";
            // 
            // textBoxUpperLimit15
            // 
            resources.ApplyResources(this.textBoxUpperLimit15, "textBoxUpperLimit15");
            this.textBoxUpperLimit15.Name = "textBoxUpperLimit15";
            // 
            // comboBoxScale15
            // 
            this.comboBoxScale15.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxScale15.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxScale15, "comboBoxScale15");
            this.comboBoxScale15.Name = "comboBoxScale15";
            this.comboBoxScale15.SelectedIndexChanged += new System.EventHandler(this.comboBoxScale_SelectedIndexChanged);
            // 
            // checkBoxGraph15
            // 
            resources.ApplyResources(this.checkBoxGraph15, "checkBoxGraph15");
            this.checkBoxGraph15.Name = "checkBoxGraph15";
            this.checkBoxGraph15.UseVisualStyleBackColor = true;
            this.checkBoxGraph15.CheckedChanged += new System.EventHandler(this.checkBoxGraph_CheckedChanged);
            // 
            // panelGraph14
            // 
            this.panelGraph14.Controls.Add(this.labelLowerLimitUnit14);
            this.panelGraph14.Controls.Add(this.textBoxLowerLimit14);
            this.panelGraph14.Controls.Add(this.labelUpperLimitUnit14);
            this.panelGraph14.Controls.Add(this.textBoxUpperLimit14);
            this.panelGraph14.Controls.Add(this.comboBoxScale14);
            this.panelGraph14.Controls.Add(this.checkBoxGraph14);
            resources.ApplyResources(this.panelGraph14, "panelGraph14");
            this.panelGraph14.Name = "panelGraph14";
            // 
            // labelLowerLimitUnit14
            // 
            resources.ApplyResources(this.labelLowerLimitUnit14, "labelLowerLimitUnit14");
            this.labelLowerLimitUnit14.Name = "labelLowerLimitUnit14";
            // 
            // textBoxLowerLimit14
            // 
            resources.ApplyResources(this.textBoxLowerLimit14, "textBoxLowerLimit14");
            this.textBoxLowerLimit14.Name = "textBoxLowerLimit14";
            // 
            // labelUpperLimitUnit14
            // 
            resources.ApplyResources(this.labelUpperLimitUnit14, "labelUpperLimitUnit14");
            this.labelUpperLimitUnit14.Name = "labelUpperLimitUnit14";
            // 
            // textBoxUpperLimit14
            // 
            resources.ApplyResources(this.textBoxUpperLimit14, "textBoxUpperLimit14");
            this.textBoxUpperLimit14.Name = "textBoxUpperLimit14";
            // 
            // comboBoxScale14
            // 
            this.comboBoxScale14.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxScale14.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxScale14, "comboBoxScale14");
            this.comboBoxScale14.Name = "comboBoxScale14";
            this.comboBoxScale14.SelectedIndexChanged += new System.EventHandler(this.comboBoxScale_SelectedIndexChanged);
            // 
            // checkBoxGraph14
            // 
            resources.ApplyResources(this.checkBoxGraph14, "checkBoxGraph14");
            this.checkBoxGraph14.Name = "checkBoxGraph14";
            this.checkBoxGraph14.UseVisualStyleBackColor = true;
            this.checkBoxGraph14.CheckedChanged += new System.EventHandler(this.checkBoxGraph_CheckedChanged);
            // 
            // panelGraph13
            // 
            this.panelGraph13.Controls.Add(this.labelLowerLimitUnit13);
            this.panelGraph13.Controls.Add(this.textBoxLowerLimit13);
            this.panelGraph13.Controls.Add(this.labelUpperLimitUnit13);
            this.panelGraph13.Controls.Add(this.textBoxUpperLimit13);
            this.panelGraph13.Controls.Add(this.comboBoxScale13);
            this.panelGraph13.Controls.Add(this.checkBoxGraph13);
            resources.ApplyResources(this.panelGraph13, "panelGraph13");
            this.panelGraph13.Name = "panelGraph13";
            // 
            // labelLowerLimitUnit13
            // 
            resources.ApplyResources(this.labelLowerLimitUnit13, "labelLowerLimitUnit13");
            this.labelLowerLimitUnit13.Name = "labelLowerLimitUnit13";
            // 
            // textBoxLowerLimit13
            // 
            resources.ApplyResources(this.textBoxLowerLimit13, "textBoxLowerLimit13");
            this.textBoxLowerLimit13.Name = "textBoxLowerLimit13";
            // 
            // labelUpperLimitUnit13
            // 
            resources.ApplyResources(this.labelUpperLimitUnit13, "labelUpperLimitUnit13");
            this.labelUpperLimitUnit13.Name = "labelUpperLimitUnit13";
            // 
            // textBoxUpperLimit13
            // 
            resources.ApplyResources(this.textBoxUpperLimit13, "textBoxUpperLimit13");
            this.textBoxUpperLimit13.Name = "textBoxUpperLimit13";
            // 
            // comboBoxScale13
            // 
            this.comboBoxScale13.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxScale13.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxScale13, "comboBoxScale13");
            this.comboBoxScale13.Name = "comboBoxScale13";
            this.comboBoxScale13.SelectedIndexChanged += new System.EventHandler(this.comboBoxScale_SelectedIndexChanged);
            // 
            // checkBoxGraph13
            // 
            resources.ApplyResources(this.checkBoxGraph13, "checkBoxGraph13");
            this.checkBoxGraph13.Name = "checkBoxGraph13";
            this.checkBoxGraph13.UseVisualStyleBackColor = true;
            this.checkBoxGraph13.CheckedChanged += new System.EventHandler(this.checkBoxGraph_CheckedChanged);
            // 
            // panelGraph12
            // 
            this.panelGraph12.Controls.Add(this.labelLowerLimitUnit12);
            this.panelGraph12.Controls.Add(this.textBoxLowerLimit12);
            this.panelGraph12.Controls.Add(this.labelUpperLimitUnit12);
            this.panelGraph12.Controls.Add(this.textBoxUpperLimit12);
            this.panelGraph12.Controls.Add(this.comboBoxScale12);
            this.panelGraph12.Controls.Add(this.checkBoxGraph12);
            resources.ApplyResources(this.panelGraph12, "panelGraph12");
            this.panelGraph12.Name = "panelGraph12";
            // 
            // labelLowerLimitUnit12
            // 
            resources.ApplyResources(this.labelLowerLimitUnit12, "labelLowerLimitUnit12");
            this.labelLowerLimitUnit12.Name = "labelLowerLimitUnit12";
            // 
            // textBoxLowerLimit12
            // 
            resources.ApplyResources(this.textBoxLowerLimit12, "textBoxLowerLimit12");
            this.textBoxLowerLimit12.Name = "textBoxLowerLimit12";
            // 
            // labelUpperLimitUnit12
            // 
            resources.ApplyResources(this.labelUpperLimitUnit12, "labelUpperLimitUnit12");
            this.labelUpperLimitUnit12.Name = "labelUpperLimitUnit12";
            // 
            // textBoxUpperLimit12
            // 
            resources.ApplyResources(this.textBoxUpperLimit12, "textBoxUpperLimit12");
            this.textBoxUpperLimit12.Name = "textBoxUpperLimit12";
            // 
            // comboBoxScale12
            // 
            this.comboBoxScale12.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxScale12.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxScale12, "comboBoxScale12");
            this.comboBoxScale12.Name = "comboBoxScale12";
            this.comboBoxScale12.SelectedIndexChanged += new System.EventHandler(this.comboBoxScale_SelectedIndexChanged);
            // 
            // checkBoxGraph12
            // 
            resources.ApplyResources(this.checkBoxGraph12, "checkBoxGraph12");
            this.checkBoxGraph12.Name = "checkBoxGraph12";
            this.checkBoxGraph12.UseVisualStyleBackColor = true;
            this.checkBoxGraph12.CheckedChanged += new System.EventHandler(this.checkBoxGraph_CheckedChanged);
            // 
            // panelGraph11
            // 
            this.panelGraph11.Controls.Add(this.labelLowerLimitUnit11);
            this.panelGraph11.Controls.Add(this.textBoxLowerLimit11);
            this.panelGraph11.Controls.Add(this.labelUpperLimitUnit11);
            this.panelGraph11.Controls.Add(this.textBoxUpperLimit11);
            this.panelGraph11.Controls.Add(this.comboBoxScale11);
            this.panelGraph11.Controls.Add(this.checkBoxGraph11);
            resources.ApplyResources(this.panelGraph11, "panelGraph11");
            this.panelGraph11.Name = "panelGraph11";
            // 
            // labelLowerLimitUnit11
            // 
            resources.ApplyResources(this.labelLowerLimitUnit11, "labelLowerLimitUnit11");
            this.labelLowerLimitUnit11.Name = "labelLowerLimitUnit11";
            // 
            // textBoxLowerLimit11
            // 
            resources.ApplyResources(this.textBoxLowerLimit11, "textBoxLowerLimit11");
            this.textBoxLowerLimit11.Name = "textBoxLowerLimit11";
            // 
            // labelUpperLimitUnit11
            // 
            resources.ApplyResources(this.labelUpperLimitUnit11, "labelUpperLimitUnit11");
            this.labelUpperLimitUnit11.Name = "labelUpperLimitUnit11";
            // 
            // textBoxUpperLimit11
            // 
            resources.ApplyResources(this.textBoxUpperLimit11, "textBoxUpperLimit11");
            this.textBoxUpperLimit11.Name = "textBoxUpperLimit11";
            // 
            // comboBoxScale11
            // 
            this.comboBoxScale11.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxScale11.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxScale11, "comboBoxScale11");
            this.comboBoxScale11.Name = "comboBoxScale11";
            this.comboBoxScale11.SelectedIndexChanged += new System.EventHandler(this.comboBoxScale_SelectedIndexChanged);
            // 
            // checkBoxGraph11
            // 
            resources.ApplyResources(this.checkBoxGraph11, "checkBoxGraph11");
            this.checkBoxGraph11.Name = "checkBoxGraph11";
            this.checkBoxGraph11.UseVisualStyleBackColor = true;
            this.checkBoxGraph11.CheckedChanged += new System.EventHandler(this.checkBoxGraph_CheckedChanged);
            // 
            // panelGraph10
            // 
            this.panelGraph10.Controls.Add(this.labelLowerLimitUnit10);
            this.panelGraph10.Controls.Add(this.textBoxLowerLimit10);
            this.panelGraph10.Controls.Add(this.labelUpperLimitUnit10);
            this.panelGraph10.Controls.Add(this.textBoxUpperLimit10);
            this.panelGraph10.Controls.Add(this.comboBoxScale10);
            this.panelGraph10.Controls.Add(this.checkBoxGraph10);
            resources.ApplyResources(this.panelGraph10, "panelGraph10");
            this.panelGraph10.Name = "panelGraph10";
            // 
            // labelLowerLimitUnit10
            // 
            resources.ApplyResources(this.labelLowerLimitUnit10, "labelLowerLimitUnit10");
            this.labelLowerLimitUnit10.Name = "labelLowerLimitUnit10";
            // 
            // textBoxLowerLimit10
            // 
            resources.ApplyResources(this.textBoxLowerLimit10, "textBoxLowerLimit10");
            this.textBoxLowerLimit10.Name = "textBoxLowerLimit10";
            // 
            // labelUpperLimitUnit10
            // 
            resources.ApplyResources(this.labelUpperLimitUnit10, "labelUpperLimitUnit10");
            this.labelUpperLimitUnit10.Name = "labelUpperLimitUnit10";
            // 
            // textBoxUpperLimit10
            // 
            resources.ApplyResources(this.textBoxUpperLimit10, "textBoxUpperLimit10");
            this.textBoxUpperLimit10.Name = "textBoxUpperLimit10";
            // 
            // comboBoxScale10
            // 
            this.comboBoxScale10.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxScale10.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxScale10, "comboBoxScale10");
            this.comboBoxScale10.Name = "comboBoxScale10";
            this.comboBoxScale10.SelectedIndexChanged += new System.EventHandler(this.comboBoxScale_SelectedIndexChanged);
            // 
            // checkBoxGraph10
            // 
            resources.ApplyResources(this.checkBoxGraph10, "checkBoxGraph10");
            this.checkBoxGraph10.Name = "checkBoxGraph10";
            this.checkBoxGraph10.UseVisualStyleBackColor = true;
            this.checkBoxGraph10.CheckedChanged += new System.EventHandler(this.checkBoxGraph_CheckedChanged);
            // 
            // panelGraph9
            // 
            this.panelGraph9.Controls.Add(this.labelLowerLimitUnit9);
            this.panelGraph9.Controls.Add(this.textBoxLowerLimit9);
            this.panelGraph9.Controls.Add(this.labelUpperLimitUnit9);
            this.panelGraph9.Controls.Add(this.textBoxUpperLimit9);
            this.panelGraph9.Controls.Add(this.comboBoxScale9);
            this.panelGraph9.Controls.Add(this.checkBoxGraph9);
            resources.ApplyResources(this.panelGraph9, "panelGraph9");
            this.panelGraph9.Name = "panelGraph9";
            // 
            // labelLowerLimitUnit9
            // 
            resources.ApplyResources(this.labelLowerLimitUnit9, "labelLowerLimitUnit9");
            this.labelLowerLimitUnit9.Name = "labelLowerLimitUnit9";
            // 
            // textBoxLowerLimit9
            // 
            resources.ApplyResources(this.textBoxLowerLimit9, "textBoxLowerLimit9");
            this.textBoxLowerLimit9.Name = "textBoxLowerLimit9";
            // 
            // labelUpperLimitUnit9
            // 
            resources.ApplyResources(this.labelUpperLimitUnit9, "labelUpperLimitUnit9");
            this.labelUpperLimitUnit9.Name = "labelUpperLimitUnit9";
            // 
            // textBoxUpperLimit9
            // 
            resources.ApplyResources(this.textBoxUpperLimit9, "textBoxUpperLimit9");
            this.textBoxUpperLimit9.Name = "textBoxUpperLimit9";
            // 
            // comboBoxScale9
            // 
            this.comboBoxScale9.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxScale9.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxScale9, "comboBoxScale9");
            this.comboBoxScale9.Name = "comboBoxScale9";
            this.comboBoxScale9.SelectedIndexChanged += new System.EventHandler(this.comboBoxScale_SelectedIndexChanged);
            // 
            // checkBoxGraph9
            // 
            resources.ApplyResources(this.checkBoxGraph9, "checkBoxGraph9");
            this.checkBoxGraph9.Name = "checkBoxGraph9";
            this.checkBoxGraph9.UseVisualStyleBackColor = true;
            this.checkBoxGraph9.CheckedChanged += new System.EventHandler(this.checkBoxGraph_CheckedChanged);
            // 
            // panelGraph8
            // 
            this.panelGraph8.Controls.Add(this.labelLowerLimitUnit8);
            this.panelGraph8.Controls.Add(this.textBoxLowerLimit8);
            this.panelGraph8.Controls.Add(this.labelUpperLimitUnit8);
            this.panelGraph8.Controls.Add(this.textBoxUpperLimit8);
            this.panelGraph8.Controls.Add(this.comboBoxScale8);
            this.panelGraph8.Controls.Add(this.checkBoxGraph8);
            resources.ApplyResources(this.panelGraph8, "panelGraph8");
            this.panelGraph8.Name = "panelGraph8";
            // 
            // labelLowerLimitUnit8
            // 
            resources.ApplyResources(this.labelLowerLimitUnit8, "labelLowerLimitUnit8");
            this.labelLowerLimitUnit8.Name = "labelLowerLimitUnit8";
            // 
            // textBoxLowerLimit8
            // 
            resources.ApplyResources(this.textBoxLowerLimit8, "textBoxLowerLimit8");
            this.textBoxLowerLimit8.Name = "textBoxLowerLimit8";
            // 
            // labelUpperLimitUnit8
            // 
            resources.ApplyResources(this.labelUpperLimitUnit8, "labelUpperLimitUnit8");
            this.labelUpperLimitUnit8.Name = "labelUpperLimitUnit8";
            // 
            // textBoxUpperLimit8
            // 
            resources.ApplyResources(this.textBoxUpperLimit8, "textBoxUpperLimit8");
            this.textBoxUpperLimit8.Name = "textBoxUpperLimit8";
            // 
            // comboBoxScale8
            // 
            this.comboBoxScale8.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxScale8.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxScale8, "comboBoxScale8");
            this.comboBoxScale8.Name = "comboBoxScale8";
            this.comboBoxScale8.SelectedIndexChanged += new System.EventHandler(this.comboBoxScale_SelectedIndexChanged);
            // 
            // checkBoxGraph8
            // 
            resources.ApplyResources(this.checkBoxGraph8, "checkBoxGraph8");
            this.checkBoxGraph8.Name = "checkBoxGraph8";
            this.checkBoxGraph8.UseVisualStyleBackColor = true;
            this.checkBoxGraph8.CheckedChanged += new System.EventHandler(this.checkBoxGraph_CheckedChanged);
            // 
            // panelGraph7
            // 
            this.panelGraph7.Controls.Add(this.labelLowerLimitUnit7);
            this.panelGraph7.Controls.Add(this.textBoxLowerLimit7);
            this.panelGraph7.Controls.Add(this.labelUpperLimitUnit7);
            this.panelGraph7.Controls.Add(this.textBoxUpperLimit7);
            this.panelGraph7.Controls.Add(this.comboBoxScale7);
            this.panelGraph7.Controls.Add(this.checkBoxGraph7);
            resources.ApplyResources(this.panelGraph7, "panelGraph7");
            this.panelGraph7.Name = "panelGraph7";
            // 
            // labelLowerLimitUnit7
            // 
            resources.ApplyResources(this.labelLowerLimitUnit7, "labelLowerLimitUnit7");
            this.labelLowerLimitUnit7.Name = "labelLowerLimitUnit7";
            // 
            // textBoxLowerLimit7
            // 
            resources.ApplyResources(this.textBoxLowerLimit7, "textBoxLowerLimit7");
            this.textBoxLowerLimit7.Name = "textBoxLowerLimit7";
            // 
            // labelUpperLimitUnit7
            // 
            resources.ApplyResources(this.labelUpperLimitUnit7, "labelUpperLimitUnit7");
            this.labelUpperLimitUnit7.Name = "labelUpperLimitUnit7";
            // 
            // textBoxUpperLimit7
            // 
            resources.ApplyResources(this.textBoxUpperLimit7, "textBoxUpperLimit7");
            this.textBoxUpperLimit7.Name = "textBoxUpperLimit7";
            // 
            // comboBoxScale7
            // 
            this.comboBoxScale7.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxScale7.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxScale7, "comboBoxScale7");
            this.comboBoxScale7.Name = "comboBoxScale7";
            this.comboBoxScale7.SelectedIndexChanged += new System.EventHandler(this.comboBoxScale_SelectedIndexChanged);
            // 
            // checkBoxGraph7
            // 
            resources.ApplyResources(this.checkBoxGraph7, "checkBoxGraph7");
            this.checkBoxGraph7.Name = "checkBoxGraph7";
            this.checkBoxGraph7.UseVisualStyleBackColor = true;
            this.checkBoxGraph7.CheckedChanged += new System.EventHandler(this.checkBoxGraph_CheckedChanged);
            // 
            // panelGraph6
            // 
            this.panelGraph6.Controls.Add(this.labelLowerLimitUnit6);
            this.panelGraph6.Controls.Add(this.textBoxLowerLimit6);
            this.panelGraph6.Controls.Add(this.labelUpperLimitUnit6);
            this.panelGraph6.Controls.Add(this.textBoxUpperLimit6);
            this.panelGraph6.Controls.Add(this.comboBoxScale6);
            this.panelGraph6.Controls.Add(this.checkBoxGraph6);
            resources.ApplyResources(this.panelGraph6, "panelGraph6");
            this.panelGraph6.Name = "panelGraph6";
            // 
            // labelLowerLimitUnit6
            // 
            resources.ApplyResources(this.labelLowerLimitUnit6, "labelLowerLimitUnit6");
            this.labelLowerLimitUnit6.Name = "labelLowerLimitUnit6";
            // 
            // textBoxLowerLimit6
            // 
            resources.ApplyResources(this.textBoxLowerLimit6, "textBoxLowerLimit6");
            this.textBoxLowerLimit6.Name = "textBoxLowerLimit6";
            // 
            // labelUpperLimitUnit6
            // 
            resources.ApplyResources(this.labelUpperLimitUnit6, "labelUpperLimitUnit6");
            this.labelUpperLimitUnit6.Name = "labelUpperLimitUnit6";
            // 
            // textBoxUpperLimit6
            // 
            resources.ApplyResources(this.textBoxUpperLimit6, "textBoxUpperLimit6");
            this.textBoxUpperLimit6.Name = "textBoxUpperLimit6";
            // 
            // comboBoxScale6
            // 
            this.comboBoxScale6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxScale6.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxScale6, "comboBoxScale6");
            this.comboBoxScale6.Name = "comboBoxScale6";
            this.comboBoxScale6.SelectedIndexChanged += new System.EventHandler(this.comboBoxScale_SelectedIndexChanged);
            // 
            // checkBoxGraph6
            // 
            resources.ApplyResources(this.checkBoxGraph6, "checkBoxGraph6");
            this.checkBoxGraph6.Name = "checkBoxGraph6";
            this.checkBoxGraph6.UseVisualStyleBackColor = true;
            this.checkBoxGraph6.CheckedChanged += new System.EventHandler(this.checkBoxGraph_CheckedChanged);
            // 
            // panelGraph5
            // 
            this.panelGraph5.Controls.Add(this.labelLowerLimitUnit5);
            this.panelGraph5.Controls.Add(this.textBoxLowerLimit5);
            this.panelGraph5.Controls.Add(this.labelUpperLimitUnit5);
            this.panelGraph5.Controls.Add(this.textBoxUpperLimit5);
            this.panelGraph5.Controls.Add(this.comboBoxScale5);
            this.panelGraph5.Controls.Add(this.checkBoxGraph5);
            resources.ApplyResources(this.panelGraph5, "panelGraph5");
            this.panelGraph5.Name = "panelGraph5";
            // 
            // labelLowerLimitUnit5
            // 
            resources.ApplyResources(this.labelLowerLimitUnit5, "labelLowerLimitUnit5");
            this.labelLowerLimitUnit5.Name = "labelLowerLimitUnit5";
            // 
            // textBoxLowerLimit5
            // 
            resources.ApplyResources(this.textBoxLowerLimit5, "textBoxLowerLimit5");
            this.textBoxLowerLimit5.Name = "textBoxLowerLimit5";
            // 
            // labelUpperLimitUnit5
            // 
            resources.ApplyResources(this.labelUpperLimitUnit5, "labelUpperLimitUnit5");
            this.labelUpperLimitUnit5.Name = "labelUpperLimitUnit5";
            // 
            // textBoxUpperLimit5
            // 
            resources.ApplyResources(this.textBoxUpperLimit5, "textBoxUpperLimit5");
            this.textBoxUpperLimit5.Name = "textBoxUpperLimit5";
            // 
            // comboBoxScale5
            // 
            this.comboBoxScale5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxScale5.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxScale5, "comboBoxScale5");
            this.comboBoxScale5.Name = "comboBoxScale5";
            this.comboBoxScale5.SelectedIndexChanged += new System.EventHandler(this.comboBoxScale_SelectedIndexChanged);
            // 
            // checkBoxGraph5
            // 
            resources.ApplyResources(this.checkBoxGraph5, "checkBoxGraph5");
            this.checkBoxGraph5.Name = "checkBoxGraph5";
            this.checkBoxGraph5.UseVisualStyleBackColor = true;
            this.checkBoxGraph5.CheckedChanged += new System.EventHandler(this.checkBoxGraph_CheckedChanged);
            // 
            // panelGraph4
            // 
            this.panelGraph4.Controls.Add(this.labelLowerLimitUnit4);
            this.panelGraph4.Controls.Add(this.textBoxLowerLimit4);
            this.panelGraph4.Controls.Add(this.labelUpperLimitUnit4);
            this.panelGraph4.Controls.Add(this.textBoxUpperLimit4);
            this.panelGraph4.Controls.Add(this.comboBoxScale4);
            this.panelGraph4.Controls.Add(this.checkBoxGraph4);
            resources.ApplyResources(this.panelGraph4, "panelGraph4");
            this.panelGraph4.Name = "panelGraph4";
            // 
            // labelLowerLimitUnit4
            // 
            resources.ApplyResources(this.labelLowerLimitUnit4, "labelLowerLimitUnit4");
            this.labelLowerLimitUnit4.Name = "labelLowerLimitUnit4";
            // 
            // textBoxLowerLimit4
            // 
            resources.ApplyResources(this.textBoxLowerLimit4, "textBoxLowerLimit4");
            this.textBoxLowerLimit4.Name = "textBoxLowerLimit4";
            // 
            // labelUpperLimitUnit4
            // 
            resources.ApplyResources(this.labelUpperLimitUnit4, "labelUpperLimitUnit4");
            this.labelUpperLimitUnit4.Name = "labelUpperLimitUnit4";
            // 
            // textBoxUpperLimit4
            // 
            resources.ApplyResources(this.textBoxUpperLimit4, "textBoxUpperLimit4");
            this.textBoxUpperLimit4.Name = "textBoxUpperLimit4";
            // 
            // comboBoxScale4
            // 
            this.comboBoxScale4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxScale4.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxScale4, "comboBoxScale4");
            this.comboBoxScale4.Name = "comboBoxScale4";
            this.comboBoxScale4.SelectedIndexChanged += new System.EventHandler(this.comboBoxScale_SelectedIndexChanged);
            // 
            // checkBoxGraph4
            // 
            resources.ApplyResources(this.checkBoxGraph4, "checkBoxGraph4");
            this.checkBoxGraph4.Name = "checkBoxGraph4";
            this.checkBoxGraph4.UseVisualStyleBackColor = true;
            this.checkBoxGraph4.CheckedChanged += new System.EventHandler(this.checkBoxGraph_CheckedChanged);
            // 
            // panelGraph3
            // 
            this.panelGraph3.Controls.Add(this.labelLowerLimitUnit3);
            this.panelGraph3.Controls.Add(this.textBoxLowerLimit3);
            this.panelGraph3.Controls.Add(this.labelUpperLimitUnit3);
            this.panelGraph3.Controls.Add(this.textBoxUpperLimit3);
            this.panelGraph3.Controls.Add(this.comboBoxScale3);
            this.panelGraph3.Controls.Add(this.checkBoxGraph3);
            resources.ApplyResources(this.panelGraph3, "panelGraph3");
            this.panelGraph3.Name = "panelGraph3";
            // 
            // labelLowerLimitUnit3
            // 
            resources.ApplyResources(this.labelLowerLimitUnit3, "labelLowerLimitUnit3");
            this.labelLowerLimitUnit3.Name = "labelLowerLimitUnit3";
            // 
            // textBoxLowerLimit3
            // 
            resources.ApplyResources(this.textBoxLowerLimit3, "textBoxLowerLimit3");
            this.textBoxLowerLimit3.Name = "textBoxLowerLimit3";
            // 
            // labelUpperLimitUnit3
            // 
            resources.ApplyResources(this.labelUpperLimitUnit3, "labelUpperLimitUnit3");
            this.labelUpperLimitUnit3.Name = "labelUpperLimitUnit3";
            // 
            // textBoxUpperLimit3
            // 
            resources.ApplyResources(this.textBoxUpperLimit3, "textBoxUpperLimit3");
            this.textBoxUpperLimit3.Name = "textBoxUpperLimit3";
            // 
            // comboBoxScale3
            // 
            this.comboBoxScale3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxScale3.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxScale3, "comboBoxScale3");
            this.comboBoxScale3.Name = "comboBoxScale3";
            this.comboBoxScale3.SelectedIndexChanged += new System.EventHandler(this.comboBoxScale_SelectedIndexChanged);
            // 
            // checkBoxGraph3
            // 
            resources.ApplyResources(this.checkBoxGraph3, "checkBoxGraph3");
            this.checkBoxGraph3.Name = "checkBoxGraph3";
            this.checkBoxGraph3.UseVisualStyleBackColor = true;
            this.checkBoxGraph3.CheckedChanged += new System.EventHandler(this.checkBoxGraph_CheckedChanged);
            // 
            // panelGraph2
            // 
            this.panelGraph2.Controls.Add(this.labelLowerLimitUnit2);
            this.panelGraph2.Controls.Add(this.textBoxLowerLimit2);
            this.panelGraph2.Controls.Add(this.labelUpperLimitUnit2);
            this.panelGraph2.Controls.Add(this.textBoxUpperLimit2);
            this.panelGraph2.Controls.Add(this.comboBoxScale2);
            this.panelGraph2.Controls.Add(this.checkBoxGraph2);
            resources.ApplyResources(this.panelGraph2, "panelGraph2");
            this.panelGraph2.Name = "panelGraph2";
            // 
            // labelLowerLimitUnit2
            // 
            resources.ApplyResources(this.labelLowerLimitUnit2, "labelLowerLimitUnit2");
            this.labelLowerLimitUnit2.Name = "labelLowerLimitUnit2";
            // 
            // textBoxLowerLimit2
            // 
            resources.ApplyResources(this.textBoxLowerLimit2, "textBoxLowerLimit2");
            this.textBoxLowerLimit2.Name = "textBoxLowerLimit2";
            // 
            // labelUpperLimitUnit2
            // 
            resources.ApplyResources(this.labelUpperLimitUnit2, "labelUpperLimitUnit2");
            this.labelUpperLimitUnit2.Name = "labelUpperLimitUnit2";
            // 
            // textBoxUpperLimit2
            // 
            resources.ApplyResources(this.textBoxUpperLimit2, "textBoxUpperLimit2");
            this.textBoxUpperLimit2.Name = "textBoxUpperLimit2";
            // 
            // comboBoxScale2
            // 
            this.comboBoxScale2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxScale2.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxScale2, "comboBoxScale2");
            this.comboBoxScale2.Name = "comboBoxScale2";
            this.comboBoxScale2.SelectedIndexChanged += new System.EventHandler(this.comboBoxScale_SelectedIndexChanged);
            // 
            // checkBoxGraph2
            // 
            resources.ApplyResources(this.checkBoxGraph2, "checkBoxGraph2");
            this.checkBoxGraph2.Name = "checkBoxGraph2";
            this.checkBoxGraph2.UseVisualStyleBackColor = true;
            this.checkBoxGraph2.CheckedChanged += new System.EventHandler(this.checkBoxGraph_CheckedChanged);
            // 
            // panelGraph1
            // 
            this.panelGraph1.Controls.Add(this.labelLowerLimitUnit1);
            this.panelGraph1.Controls.Add(this.textBoxLowerLimit1);
            this.panelGraph1.Controls.Add(this.labelUpperLimitUnit1);
            this.panelGraph1.Controls.Add(this.textBoxUpperLimit1);
            this.panelGraph1.Controls.Add(this.comboBoxScale1);
            this.panelGraph1.Controls.Add(this.checkBoxGraph1);
            resources.ApplyResources(this.panelGraph1, "panelGraph1");
            this.panelGraph1.Name = "panelGraph1";
            // 
            // labelLowerLimitUnit1
            // 
            resources.ApplyResources(this.labelLowerLimitUnit1, "labelLowerLimitUnit1");
            this.labelLowerLimitUnit1.Name = "labelLowerLimitUnit1";
            // 
            // textBoxLowerLimit1
            // 
            resources.ApplyResources(this.textBoxLowerLimit1, "textBoxLowerLimit1");
            this.textBoxLowerLimit1.Name = "textBoxLowerLimit1";
            // 
            // labelUpperLimitUnit1
            // 
            resources.ApplyResources(this.labelUpperLimitUnit1, "labelUpperLimitUnit1");
            this.labelUpperLimitUnit1.Name = "labelUpperLimitUnit1";
            // 
            // textBoxUpperLimit1
            // 
            resources.ApplyResources(this.textBoxUpperLimit1, "textBoxUpperLimit1");
            this.textBoxUpperLimit1.Name = "textBoxUpperLimit1";
            // 
            // comboBoxScale1
            // 
            this.comboBoxScale1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxScale1.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxScale1, "comboBoxScale1");
            this.comboBoxScale1.Name = "comboBoxScale1";
            this.comboBoxScale1.SelectedIndexChanged += new System.EventHandler(this.comboBoxScale_SelectedIndexChanged);
            // 
            // checkBoxGraph1
            // 
            resources.ApplyResources(this.checkBoxGraph1, "checkBoxGraph1");
            this.checkBoxGraph1.Name = "checkBoxGraph1";
            this.checkBoxGraph1.UseVisualStyleBackColor = true;
            this.checkBoxGraph1.CheckedChanged += new System.EventHandler(this.checkBoxGraph_CheckedChanged);
            // 
            // groupBoxCheckApply
            // 
            this.groupBoxCheckApply.Controls.Add(this.buttonApply);
            this.groupBoxCheckApply.Controls.Add(this.textBoxCheckApplyLowerLimit);
            this.groupBoxCheckApply.Controls.Add(this.textBoxCheckApplyUpperLimit);
            this.groupBoxCheckApply.Controls.Add(this.comboBoxCheckApplyScale);
            resources.ApplyResources(this.groupBoxCheckApply, "groupBoxCheckApply");
            this.groupBoxCheckApply.Name = "groupBoxCheckApply";
            this.groupBoxCheckApply.TabStop = false;
            // 
            // buttonApply
            // 
            resources.ApplyResources(this.buttonApply, "buttonApply");
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.UseVisualStyleBackColor = true;
            this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
            // 
            // textBoxCheckApplyLowerLimit
            // 
            resources.ApplyResources(this.textBoxCheckApplyLowerLimit, "textBoxCheckApplyLowerLimit");
            this.textBoxCheckApplyLowerLimit.Name = "textBoxCheckApplyLowerLimit";
            this.textBoxCheckApplyLowerLimit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxCheckApplyLowerLimit_KeyPress);
            // 
            // textBoxCheckApplyUpperLimit
            // 
            resources.ApplyResources(this.textBoxCheckApplyUpperLimit, "textBoxCheckApplyUpperLimit");
            this.textBoxCheckApplyUpperLimit.Name = "textBoxCheckApplyUpperLimit";
            this.textBoxCheckApplyUpperLimit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxCheckApplyUpperLimit_KeyPress);
            // 
            // comboBoxCheckApplyScale
            // 
            this.comboBoxCheckApplyScale.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCheckApplyScale.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxCheckApplyScale, "comboBoxCheckApplyScale");
            this.comboBoxCheckApplyScale.Name = "comboBoxCheckApplyScale";
            this.comboBoxCheckApplyScale.SelectedIndexChanged += new System.EventHandler(this.comboBoxCheckApplyScale_SelectedIndexChanged);
            this.comboBoxCheckApplyScale.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBoxCheckApplyScale_KeyPress);
            // 
            // labelLowerLimit
            // 
            resources.ApplyResources(this.labelLowerLimit, "labelLowerLimit");
            this.labelLowerLimit.Name = "labelLowerLimit";
            // 
            // labelUpperLimit
            // 
            resources.ApplyResources(this.labelUpperLimit, "labelUpperLimit");
            this.labelUpperLimit.Name = "labelUpperLimit";
            // 
            // labelScale
            // 
            resources.ApplyResources(this.labelScale, "labelScale");
            this.labelScale.Name = "labelScale";
            // 
            // buttonAllCancel
            // 
            resources.ApplyResources(this.buttonAllCancel, "buttonAllCancel");
            this.buttonAllCancel.Name = "buttonAllCancel";
            this.buttonAllCancel.UseVisualStyleBackColor = true;
            this.buttonAllCancel.Click += new System.EventHandler(this.buttonAllCancel_Click);
            // 
            // buttonAll
            // 
            resources.ApplyResources(this.buttonAll, "buttonAll");
            this.buttonAll.Name = "buttonAll";
            this.buttonAll.UseVisualStyleBackColor = true;
            this.buttonAll.Click += new System.EventHandler(this.buttonAll_Click);
            // 
            // labelGraphNo
            // 
            resources.ApplyResources(this.labelGraphNo, "labelGraphNo");
            this.labelGraphNo.Name = "labelGraphNo";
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
            // groupBoxVibration
            // 
            this.groupBoxVibration.Controls.Add(this.comboBoxOverViewRange);
            this.groupBoxVibration.Controls.Add(this.labelRange);
            this.groupBoxVibration.Controls.Add(this.comboBoxOverViewLvLva);
            this.groupBoxVibration.Controls.Add(this.labelLvLva);
            this.groupBoxVibration.Controls.Add(this.radioButtonGradationCalc);
            this.groupBoxVibration.Controls.Add(this.radioButtonGradationChannel);
            this.groupBoxVibration.Controls.Add(this.comboBoxOverViewCalc);
            this.groupBoxVibration.Controls.Add(this.comboBoxOverViewChannel);
            this.groupBoxVibration.Controls.Add(this.label4);
            this.groupBoxVibration.Controls.Add(this.label3);
            this.groupBoxVibration.Controls.Add(this.label2);
            this.groupBoxVibration.Controls.Add(this.label1);
            resources.ApplyResources(this.groupBoxVibration, "groupBoxVibration");
            this.groupBoxVibration.Name = "groupBoxVibration";
            this.groupBoxVibration.TabStop = false;
            // 
            // comboBoxOverViewRange
            // 
            this.comboBoxOverViewRange.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxOverViewRange.FormattingEnabled = true;
            this.comboBoxOverViewRange.Items.AddRange(new object[] {
            resources.GetString("comboBoxOverViewRange.Items"),
            resources.GetString("comboBoxOverViewRange.Items1")});
            resources.ApplyResources(this.comboBoxOverViewRange, "comboBoxOverViewRange");
            this.comboBoxOverViewRange.Name = "comboBoxOverViewRange";
            // 
            // labelRange
            // 
            resources.ApplyResources(this.labelRange, "labelRange");
            this.labelRange.Name = "labelRange";
            // 
            // comboBoxOverViewLvLva
            // 
            this.comboBoxOverViewLvLva.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxOverViewLvLva.FormattingEnabled = true;
            this.comboBoxOverViewLvLva.Items.AddRange(new object[] {
            resources.GetString("comboBoxOverViewLvLva.Items"),
            resources.GetString("comboBoxOverViewLvLva.Items1")});
            resources.ApplyResources(this.comboBoxOverViewLvLva, "comboBoxOverViewLvLva");
            this.comboBoxOverViewLvLva.Name = "comboBoxOverViewLvLva";
            // 
            // labelLvLva
            // 
            resources.ApplyResources(this.labelLvLva, "labelLvLva");
            this.labelLvLva.Name = "labelLvLva";
            // 
            // radioButtonGradationCalc
            // 
            resources.ApplyResources(this.radioButtonGradationCalc, "radioButtonGradationCalc");
            this.radioButtonGradationCalc.Name = "radioButtonGradationCalc";
            this.radioButtonGradationCalc.TabStop = true;
            this.radioButtonGradationCalc.UseVisualStyleBackColor = true;
            // 
            // radioButtonGradationChannel
            // 
            resources.ApplyResources(this.radioButtonGradationChannel, "radioButtonGradationChannel");
            this.radioButtonGradationChannel.Name = "radioButtonGradationChannel";
            this.radioButtonGradationChannel.TabStop = true;
            this.radioButtonGradationChannel.UseVisualStyleBackColor = true;
            // 
            // comboBoxOverViewCalc
            // 
            this.comboBoxOverViewCalc.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxOverViewCalc.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxOverViewCalc, "comboBoxOverViewCalc");
            this.comboBoxOverViewCalc.Name = "comboBoxOverViewCalc";
            // 
            // comboBoxOverViewChannel
            // 
            this.comboBoxOverViewChannel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxOverViewChannel.FormattingEnabled = true;
            this.comboBoxOverViewChannel.Items.AddRange(new object[] {
            resources.GetString("comboBoxOverViewChannel.Items"),
            resources.GetString("comboBoxOverViewChannel.Items1"),
            resources.GetString("comboBoxOverViewChannel.Items2")});
            resources.ApplyResources(this.comboBoxOverViewChannel, "comboBoxOverViewChannel");
            this.comboBoxOverViewChannel.Name = "comboBoxOverViewChannel";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // FormGraphConfig
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxVibration);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.comboBoxMachineType);
            this.Controls.Add(this.labelMachineType);
            this.Controls.Add(this.groupBoxGraphConfig);
            this.Name = "FormGraphConfig";
            this.Load += new System.EventHandler(this.FormGraphConfig_Load);
            this.groupBoxGraphConfig.ResumeLayout(false);
            this.panelSettings.ResumeLayout(false);
            this.panelGraph32.ResumeLayout(false);
            this.panelGraph32.PerformLayout();
            this.panelGraph31.ResumeLayout(false);
            this.panelGraph31.PerformLayout();
            this.panelGraph30.ResumeLayout(false);
            this.panelGraph30.PerformLayout();
            this.panelGraph29.ResumeLayout(false);
            this.panelGraph29.PerformLayout();
            this.panelGraph28.ResumeLayout(false);
            this.panelGraph28.PerformLayout();
            this.panelGraph27.ResumeLayout(false);
            this.panelGraph27.PerformLayout();
            this.panelGraph26.ResumeLayout(false);
            this.panelGraph26.PerformLayout();
            this.panelGraph25.ResumeLayout(false);
            this.panelGraph25.PerformLayout();
            this.panelGraph24.ResumeLayout(false);
            this.panelGraph24.PerformLayout();
            this.panelGraph23.ResumeLayout(false);
            this.panelGraph23.PerformLayout();
            this.panelGraph22.ResumeLayout(false);
            this.panelGraph22.PerformLayout();
            this.panelGraph21.ResumeLayout(false);
            this.panelGraph21.PerformLayout();
            this.panelGraph20.ResumeLayout(false);
            this.panelGraph20.PerformLayout();
            this.panelGraph19.ResumeLayout(false);
            this.panelGraph19.PerformLayout();
            this.panelGraph18.ResumeLayout(false);
            this.panelGraph18.PerformLayout();
            this.panelGraph17.ResumeLayout(false);
            this.panelGraph17.PerformLayout();
            this.panelGraph16.ResumeLayout(false);
            this.panelGraph16.PerformLayout();
            this.panelGraph15.ResumeLayout(false);
            this.panelGraph15.PerformLayout();
            this.panelGraph14.ResumeLayout(false);
            this.panelGraph14.PerformLayout();
            this.panelGraph13.ResumeLayout(false);
            this.panelGraph13.PerformLayout();
            this.panelGraph12.ResumeLayout(false);
            this.panelGraph12.PerformLayout();
            this.panelGraph11.ResumeLayout(false);
            this.panelGraph11.PerformLayout();
            this.panelGraph10.ResumeLayout(false);
            this.panelGraph10.PerformLayout();
            this.panelGraph9.ResumeLayout(false);
            this.panelGraph9.PerformLayout();
            this.panelGraph8.ResumeLayout(false);
            this.panelGraph8.PerformLayout();
            this.panelGraph7.ResumeLayout(false);
            this.panelGraph7.PerformLayout();
            this.panelGraph6.ResumeLayout(false);
            this.panelGraph6.PerformLayout();
            this.panelGraph5.ResumeLayout(false);
            this.panelGraph5.PerformLayout();
            this.panelGraph4.ResumeLayout(false);
            this.panelGraph4.PerformLayout();
            this.panelGraph3.ResumeLayout(false);
            this.panelGraph3.PerformLayout();
            this.panelGraph2.ResumeLayout(false);
            this.panelGraph2.PerformLayout();
            this.panelGraph1.ResumeLayout(false);
            this.panelGraph1.PerformLayout();
            this.groupBoxCheckApply.ResumeLayout(false);
            this.groupBoxCheckApply.PerformLayout();
            this.groupBoxVibration.ResumeLayout(false);
            this.groupBoxVibration.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label labelMachineType;
        private System.Windows.Forms.ComboBox comboBoxMachineType;
        private System.Windows.Forms.GroupBox groupBoxGraphConfig;
        private System.Windows.Forms.Label labelGraphNo;
        private System.Windows.Forms.Label labelScale;
        private System.Windows.Forms.Button buttonAllCancel;
        private System.Windows.Forms.Button buttonAll;
        private System.Windows.Forms.Label labelLowerLimit;
        private System.Windows.Forms.Label labelUpperLimit;
        private System.Windows.Forms.GroupBox groupBoxCheckApply;
        private System.Windows.Forms.TextBox textBoxCheckApplyLowerLimit;
        private System.Windows.Forms.TextBox textBoxCheckApplyUpperLimit;
        private System.Windows.Forms.ComboBox comboBoxCheckApplyScale;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.GroupBox groupBoxVibration;
        private System.Windows.Forms.RadioButton radioButtonGradationCalc;
        private System.Windows.Forms.RadioButton radioButtonGradationChannel;
        private System.Windows.Forms.ComboBox comboBoxOverViewCalc;
        private System.Windows.Forms.ComboBox comboBoxOverViewChannel;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panelSettings;
        private System.Windows.Forms.Panel panelGraph29;
        private System.Windows.Forms.Label labelLowerLimitUnit29;
        private System.Windows.Forms.TextBox textBoxLowerLimit29;
        private System.Windows.Forms.Label labelUpperLimitUnit29;
        private System.Windows.Forms.TextBox textBoxUpperLimit29;
        private System.Windows.Forms.ComboBox comboBoxScale29;
        private System.Windows.Forms.CheckBox checkBoxGraph29;
        private System.Windows.Forms.Panel panelGraph28;
        private System.Windows.Forms.Label labelLowerLimitUnit28;
        private System.Windows.Forms.TextBox textBoxLowerLimit28;
        private System.Windows.Forms.Label labelUpperLimitUnit28;
        private System.Windows.Forms.TextBox textBoxUpperLimit28;
        private System.Windows.Forms.ComboBox comboBoxScale28;
        private System.Windows.Forms.CheckBox checkBoxGraph28;
        private System.Windows.Forms.Panel panelGraph27;
        private System.Windows.Forms.Label labelLowerLimitUnit27;
        private System.Windows.Forms.TextBox textBoxLowerLimit27;
        private System.Windows.Forms.Label labelUpperLimitUnit27;
        private System.Windows.Forms.TextBox textBoxUpperLimit27;
        private System.Windows.Forms.ComboBox comboBoxScale27;
        private System.Windows.Forms.CheckBox checkBoxGraph27;
        private System.Windows.Forms.Panel panelGraph26;
        private System.Windows.Forms.Label labelLowerLimitUnit26;
        private System.Windows.Forms.TextBox textBoxLowerLimit26;
        private System.Windows.Forms.Label labelUpperLimitUnit26;
        private System.Windows.Forms.TextBox textBoxUpperLimit26;
        private System.Windows.Forms.ComboBox comboBoxScale26;
        private System.Windows.Forms.CheckBox checkBoxGraph26;
        private System.Windows.Forms.Panel panelGraph25;
        private System.Windows.Forms.Label labelLowerLimitUnit25;
        private System.Windows.Forms.TextBox textBoxLowerLimit25;
        private System.Windows.Forms.Label labelUpperLimitUnit25;
        private System.Windows.Forms.TextBox textBoxUpperLimit25;
        private System.Windows.Forms.ComboBox comboBoxScale25;
        private System.Windows.Forms.CheckBox checkBoxGraph25;
        private System.Windows.Forms.Panel panelGraph24;
        private System.Windows.Forms.Label labelLowerLimitUnit24;
        private System.Windows.Forms.TextBox textBoxLowerLimit24;
        private System.Windows.Forms.Label labelUpperLimitUnit24;
        private System.Windows.Forms.TextBox textBoxUpperLimit24;
        private System.Windows.Forms.ComboBox comboBoxScale24;
        private System.Windows.Forms.CheckBox checkBoxGraph24;
        private System.Windows.Forms.Panel panelGraph23;
        private System.Windows.Forms.Label labelLowerLimitUnit23;
        private System.Windows.Forms.TextBox textBoxLowerLimit23;
        private System.Windows.Forms.Label labelUpperLimitUnit23;
        private System.Windows.Forms.TextBox textBoxUpperLimit23;
        private System.Windows.Forms.ComboBox comboBoxScale23;
        private System.Windows.Forms.CheckBox checkBoxGraph23;
        private System.Windows.Forms.Panel panelGraph22;
        private System.Windows.Forms.Label labelLowerLimitUnit22;
        private System.Windows.Forms.TextBox textBoxLowerLimit22;
        private System.Windows.Forms.Label labelUpperLimitUnit22;
        private System.Windows.Forms.TextBox textBoxUpperLimit22;
        private System.Windows.Forms.ComboBox comboBoxScale22;
        private System.Windows.Forms.CheckBox checkBoxGraph22;
        private System.Windows.Forms.Panel panelGraph21;
        private System.Windows.Forms.Label labelLowerLimitUnit21;
        private System.Windows.Forms.TextBox textBoxLowerLimit21;
        private System.Windows.Forms.Label labelUpperLimitUnit21;
        private System.Windows.Forms.TextBox textBoxUpperLimit21;
        private System.Windows.Forms.ComboBox comboBoxScale21;
        private System.Windows.Forms.CheckBox checkBoxGraph21;
        private System.Windows.Forms.Panel panelGraph20;
        private System.Windows.Forms.Label labelLowerLimitUnit20;
        private System.Windows.Forms.TextBox textBoxLowerLimit20;
        private System.Windows.Forms.Label labelUpperLimitUnit20;
        private System.Windows.Forms.TextBox textBoxUpperLimit20;
        private System.Windows.Forms.ComboBox comboBoxScale20;
        private System.Windows.Forms.CheckBox checkBoxGraph20;
        private System.Windows.Forms.Panel panelGraph19;
        private System.Windows.Forms.Label labelLowerLimitUnit19;
        private System.Windows.Forms.TextBox textBoxLowerLimit19;
        private System.Windows.Forms.Label labelUpperLimitUnit19;
        private System.Windows.Forms.TextBox textBoxUpperLimit19;
        private System.Windows.Forms.ComboBox comboBoxScale19;
        private System.Windows.Forms.CheckBox checkBoxGraph19;
        private System.Windows.Forms.Panel panelGraph18;
        private System.Windows.Forms.Label labelLowerLimitUnit18;
        private System.Windows.Forms.TextBox textBoxLowerLimit18;
        private System.Windows.Forms.Label labelUpperLimitUnit18;
        private System.Windows.Forms.TextBox textBoxUpperLimit18;
        private System.Windows.Forms.ComboBox comboBoxScale18;
        private System.Windows.Forms.CheckBox checkBoxGraph18;
        private System.Windows.Forms.Panel panelGraph17;
        private System.Windows.Forms.Label labelLowerLimitUnit17;
        private System.Windows.Forms.TextBox textBoxLowerLimit17;
        private System.Windows.Forms.Label labelUpperLimitUnit17;
        private System.Windows.Forms.TextBox textBoxUpperLimit17;
        private System.Windows.Forms.ComboBox comboBoxScale17;
        private System.Windows.Forms.CheckBox checkBoxGraph17;
        private System.Windows.Forms.Panel panelGraph16;
        private System.Windows.Forms.Label labelLowerLimitUnit16;
        private System.Windows.Forms.TextBox textBoxLowerLimit16;
        private System.Windows.Forms.Label labelUpperLimitUnit16;
        private System.Windows.Forms.TextBox textBoxUpperLimit16;
        private System.Windows.Forms.ComboBox comboBoxScale16;
        private System.Windows.Forms.CheckBox checkBoxGraph16;
        private System.Windows.Forms.Panel panelGraph15;
        private System.Windows.Forms.Label labelLowerLimitUnit15;
        private System.Windows.Forms.TextBox textBoxLowerLimit15;
        private System.Windows.Forms.Label labelUpperLimitUnit15;
        private System.Windows.Forms.TextBox textBoxUpperLimit15;
        private System.Windows.Forms.ComboBox comboBoxScale15;
        private System.Windows.Forms.CheckBox checkBoxGraph15;
        private System.Windows.Forms.Panel panelGraph14;
        private System.Windows.Forms.Label labelLowerLimitUnit14;
        private System.Windows.Forms.TextBox textBoxLowerLimit14;
        private System.Windows.Forms.Label labelUpperLimitUnit14;
        private System.Windows.Forms.TextBox textBoxUpperLimit14;
        private System.Windows.Forms.ComboBox comboBoxScale14;
        private System.Windows.Forms.CheckBox checkBoxGraph14;
        private System.Windows.Forms.Panel panelGraph13;
        private System.Windows.Forms.Label labelLowerLimitUnit13;
        private System.Windows.Forms.TextBox textBoxLowerLimit13;
        private System.Windows.Forms.Label labelUpperLimitUnit13;
        private System.Windows.Forms.TextBox textBoxUpperLimit13;
        private System.Windows.Forms.ComboBox comboBoxScale13;
        private System.Windows.Forms.CheckBox checkBoxGraph13;
        private System.Windows.Forms.Panel panelGraph12;
        private System.Windows.Forms.Label labelLowerLimitUnit12;
        private System.Windows.Forms.TextBox textBoxLowerLimit12;
        private System.Windows.Forms.Label labelUpperLimitUnit12;
        private System.Windows.Forms.TextBox textBoxUpperLimit12;
        private System.Windows.Forms.ComboBox comboBoxScale12;
        private System.Windows.Forms.CheckBox checkBoxGraph12;
        private System.Windows.Forms.Panel panelGraph11;
        private System.Windows.Forms.Label labelLowerLimitUnit11;
        private System.Windows.Forms.TextBox textBoxLowerLimit11;
        private System.Windows.Forms.Label labelUpperLimitUnit11;
        private System.Windows.Forms.TextBox textBoxUpperLimit11;
        private System.Windows.Forms.ComboBox comboBoxScale11;
        private System.Windows.Forms.CheckBox checkBoxGraph11;
        private System.Windows.Forms.Panel panelGraph10;
        private System.Windows.Forms.Label labelLowerLimitUnit10;
        private System.Windows.Forms.TextBox textBoxLowerLimit10;
        private System.Windows.Forms.Label labelUpperLimitUnit10;
        private System.Windows.Forms.TextBox textBoxUpperLimit10;
        private System.Windows.Forms.ComboBox comboBoxScale10;
        private System.Windows.Forms.CheckBox checkBoxGraph10;
        private System.Windows.Forms.Panel panelGraph9;
        private System.Windows.Forms.Label labelLowerLimitUnit9;
        private System.Windows.Forms.TextBox textBoxLowerLimit9;
        private System.Windows.Forms.Label labelUpperLimitUnit9;
        private System.Windows.Forms.TextBox textBoxUpperLimit9;
        private System.Windows.Forms.ComboBox comboBoxScale9;
        private System.Windows.Forms.CheckBox checkBoxGraph9;
        private System.Windows.Forms.Panel panelGraph8;
        private System.Windows.Forms.Label labelLowerLimitUnit8;
        private System.Windows.Forms.TextBox textBoxLowerLimit8;
        private System.Windows.Forms.Label labelUpperLimitUnit8;
        private System.Windows.Forms.TextBox textBoxUpperLimit8;
        private System.Windows.Forms.ComboBox comboBoxScale8;
        private System.Windows.Forms.CheckBox checkBoxGraph8;
        private System.Windows.Forms.Panel panelGraph7;
        private System.Windows.Forms.Label labelLowerLimitUnit7;
        private System.Windows.Forms.TextBox textBoxLowerLimit7;
        private System.Windows.Forms.Label labelUpperLimitUnit7;
        private System.Windows.Forms.TextBox textBoxUpperLimit7;
        private System.Windows.Forms.ComboBox comboBoxScale7;
        private System.Windows.Forms.CheckBox checkBoxGraph7;
        private System.Windows.Forms.Panel panelGraph6;
        private System.Windows.Forms.Label labelLowerLimitUnit6;
        private System.Windows.Forms.TextBox textBoxLowerLimit6;
        private System.Windows.Forms.Label labelUpperLimitUnit6;
        private System.Windows.Forms.TextBox textBoxUpperLimit6;
        private System.Windows.Forms.ComboBox comboBoxScale6;
        private System.Windows.Forms.CheckBox checkBoxGraph6;
        private System.Windows.Forms.Panel panelGraph5;
        private System.Windows.Forms.Label labelLowerLimitUnit5;
        private System.Windows.Forms.TextBox textBoxLowerLimit5;
        private System.Windows.Forms.Label labelUpperLimitUnit5;
        private System.Windows.Forms.TextBox textBoxUpperLimit5;
        private System.Windows.Forms.ComboBox comboBoxScale5;
        private System.Windows.Forms.CheckBox checkBoxGraph5;
        private System.Windows.Forms.Panel panelGraph4;
        private System.Windows.Forms.Label labelLowerLimitUnit4;
        private System.Windows.Forms.TextBox textBoxLowerLimit4;
        private System.Windows.Forms.Label labelUpperLimitUnit4;
        private System.Windows.Forms.TextBox textBoxUpperLimit4;
        private System.Windows.Forms.ComboBox comboBoxScale4;
        private System.Windows.Forms.CheckBox checkBoxGraph4;
        private System.Windows.Forms.Panel panelGraph3;
        private System.Windows.Forms.Label labelLowerLimitUnit3;
        private System.Windows.Forms.TextBox textBoxLowerLimit3;
        private System.Windows.Forms.Label labelUpperLimitUnit3;
        private System.Windows.Forms.TextBox textBoxUpperLimit3;
        private System.Windows.Forms.ComboBox comboBoxScale3;
        private System.Windows.Forms.CheckBox checkBoxGraph3;
        private System.Windows.Forms.Panel panelGraph2;
        private System.Windows.Forms.Label labelLowerLimitUnit2;
        private System.Windows.Forms.TextBox textBoxLowerLimit2;
        private System.Windows.Forms.Label labelUpperLimitUnit2;
        private System.Windows.Forms.TextBox textBoxUpperLimit2;
        private System.Windows.Forms.ComboBox comboBoxScale2;
        private System.Windows.Forms.CheckBox checkBoxGraph2;
        private System.Windows.Forms.Panel panelGraph1;
        private System.Windows.Forms.Label labelLowerLimitUnit1;
        private System.Windows.Forms.TextBox textBoxLowerLimit1;
        private System.Windows.Forms.Label labelUpperLimitUnit1;
        private System.Windows.Forms.TextBox textBoxUpperLimit1;
        private System.Windows.Forms.ComboBox comboBoxScale1;
        private System.Windows.Forms.CheckBox checkBoxGraph1;
        private System.Windows.Forms.Panel panelGraph30;
        private System.Windows.Forms.Label labelLowerLimitUnit30;
        private System.Windows.Forms.TextBox textBoxLowerLimit30;
        private System.Windows.Forms.Label labelUpperLimitUnit30;
        private System.Windows.Forms.TextBox textBoxUpperLimit30;
        private System.Windows.Forms.ComboBox comboBoxScale30;
        private System.Windows.Forms.CheckBox checkBoxGraph30;
        private System.Windows.Forms.Panel panelGraph31;
        private System.Windows.Forms.Label labelLowerLimitUnit31;
        private System.Windows.Forms.TextBox textBoxLowerLimit31;
        private System.Windows.Forms.Label labelUpperLimitUnit31;
        private System.Windows.Forms.TextBox textBoxUpperLimit31;
        private System.Windows.Forms.ComboBox comboBoxScale31;
        private System.Windows.Forms.CheckBox checkBoxGraph31;
        private System.Windows.Forms.Panel panelGraph32;
        private System.Windows.Forms.Label labelLowerLimitUnit32;
        private System.Windows.Forms.TextBox textBoxLowerLimit32;
        private System.Windows.Forms.Label labelUpperLimitUnit32;
        private System.Windows.Forms.TextBox textBoxUpperLimit32;
        private System.Windows.Forms.ComboBox comboBoxScale32;
        private System.Windows.Forms.CheckBox checkBoxGraph32;
        private System.Windows.Forms.Button buttonApply;
        private System.Windows.Forms.ComboBox comboBoxOverViewLvLva;
        private System.Windows.Forms.Label labelLvLva;
        private System.Windows.Forms.ComboBox comboBoxOverViewRange;
        private System.Windows.Forms.Label labelRange;
    }
}
