/*
 * Lets the user edit the five LN values in the shared AS60Config.Instance().CommonConfig.LN array,
 * using five spin boxes limited to 0.1–99.9 in steps of 0.1. On load, each box is filled from
 * LN[0] through LN[4] in order. OK checks each box's text through CheckDataLN, which throws a
 * RangeError whose constructor has already shown the message and focused the box. The click
 * handler catches it and leaves the form open. Only when all five pass does SaveData copy the
 * values back into the array and write the config to XML before closing; Cancel closes without
 * touching the config.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Drameza.ELVERIX.AS60.Analysis
{
    /// <summary>
    /// 演算値設定フォーム。
    /// </summary>
    public class FormCalcValue : FormConfig
    {
        #region 定数

        /// <summary>LN値の範囲, 最小値</summary>
        private const float LNMin = 0.1F;

        /// <summary>LN値の範囲, 最大値</summary>
        private const float LNMax = 99.9F;

        #endregion  // 定数

        #region フィールド

        /// <summary>フォームに付属するコンポーネントの状態を格納します。</summary>
        private IContainer components;

        private GroupBox groupBoxLNConfig;
        private Label labelLN5;
        private Label labelLN4;
        private Label labelLN3;
        private Label labelLN2;
        private Label labelLN1;
        private NumericUpDown numericUpDownLN5;
        private NumericUpDown numericUpDownLN4;
        private NumericUpDown numericUpDownLN3;
        private NumericUpDown numericUpDownLN2;
        private NumericUpDown numericUpDownLN1;
        private Button buttonOK;
        private Button buttonCancel;

        #endregion  // フィールド

        #region 構築と破棄
        /// <summary>
        /// インスタンスを初期化します。
        /// </summary>
        public FormCalcValue()
        {
            // Windows フォーム デザイナ サポートに必要です。
            InitializeComponent();
        }
        #endregion  // 構築と破棄

        #region フォームコントロール

        /// <summary>
        /// フォームロード。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormCalcValue_Load( object sender, EventArgs e )
        {
            // i advances with the list order, so numericUpDownLN1 maps to LN[0] and
            // numericUpDownLN5 to LN[4], the same mapping SaveData uses; LN must therefore hold at
            // least five entries.
            int i = 0;
            List<NumericUpDown> numericUpDowns = new List<NumericUpDown>();
            numericUpDowns.Add( numericUpDownLN1 );
            numericUpDowns.Add( numericUpDownLN2 );
            numericUpDowns.Add( numericUpDownLN3 );
            numericUpDowns.Add( numericUpDownLN4 );
            numericUpDowns.Add( numericUpDownLN5 );
            foreach( var numericUpDown in numericUpDowns )
            {
                numericUpDown.DecimalPlaces = 1;
                numericUpDown.Increment = new decimal( 0.1 );
                // Minimum and Maximum are set before Value because NumericUpDown rejects a Value
                // outside its range; a stored LN below 0.1 or above 99.9 would still throw on this
                // assignment.
                numericUpDown.Minimum = new decimal( 0.1 );
                numericUpDown.Maximum = new decimal( 99.9 );
                // The element is cast to float and then to decimal, so a stored 9.5 appears as 9.5
                // with the one decimal place set above.
                numericUpDown.Value = (decimal)(float)AS60Config.Instance().CommonConfig.LN[i++];
            }
        }

        /// <summary>
        /// OKボタンの処理。
        /// </summary>
        /// <param name="sender">
        /// イベントの送信元。
        /// </param>
        /// <param name="e">
        /// イベントデータを含む EventArgs。
        /// </param>
        private void buttonOK_Click( object sender, EventArgs e )
        {
            // Both exception types show their message and focus the failing control inside their
            // constructors, so each catch only returns and keeps the dialog open with nothing
            // saved.
            try
            {
                CheckData();
            }
            catch( RangeError )
            {
                return;
            }
            catch( RangeInformation )
            {
                return;
            }

            // Reached only after all five boxes pass CheckData.
            SaveData();         // 設定を保存する

            Close();            // フォーム終了
        }

        /// <summary>
        /// キャンセルボタンの処理。
        /// </summary>
        /// <param name="sender">イベントの送信元。</param>
        /// <param name="e">イベントデータを含む EventArgs 。</param>
        private void buttonCancel_Click( object sender, EventArgs e )
        {
            Close();
        }

        #endregion  // フォームコントロール

        #region 処理

        /// <summary>
        /// データのファイル保存前のチェック。
        /// </summary>
        private void CheckData()
        {
            // Boxes are checked in order and the first failure throws, so only one message appears
            // and later boxes are not examined.
            CheckDataLN( numericUpDownLN1, LNMin, LNMax );
            CheckDataLN( numericUpDownLN2, LNMin, LNMax );
            CheckDataLN( numericUpDownLN3, LNMin, LNMax );
            CheckDataLN( numericUpDownLN4, LNMin, LNMax );
            CheckDataLN( numericUpDownLN5, LNMin, LNMax );
        }

        /// <summary>
        /// LN値の数値範囲のチェック。
        /// </summary>
        /// <param name="numericUpDown">チェックするコントロール</param>
        /// <param name="min">最小値</param>
        /// <param name="max">最大値</param>
        private void CheckDataLN( NumericUpDown numericUpDown, float min, float max )
        {
            bool range_error = false;

            // The typed Text is parsed instead of reading Value, so an entry the control has not
            // yet committed is still checked; for example, "150" parses but then fails the range
            // test.
            if( decimal.TryParse( numericUpDown.Text, out decimal value ) )
            {
                numericUpDown.Value = value;
                // The comparison is made in float against the float limits; for example, 0.05 is
                // below 0.1 and sets the error.
                if( (float)value < min || max < (float)value )
                {
                    range_error = true;
                }
            }
            else
            {
                // Text that does not parse, including an empty box, is treated the same as an
                // out-of-range value.
                range_error = true;
            }

            if( range_error )
            {
                // The resource message is formatted with min and max, and the failing control is
                // passed along so the exception can focus it.
                throw new RangeError( string.Format(
                    Drameza.ELVERIX.AS60.Analysis.Properties.Resources.LNRangeError, min, max ),
                    CommonResource.ErrorTitle, numericUpDown );
            }
        }


        /// <summary>
        /// データのファイル保存。
        /// </summary>
        private void SaveData()
        {
            // The order matches the load loop; each decimal is narrowed to float for storage.
            AS60Config.Instance().CommonConfig.LN[0] = (float)numericUpDownLN1.Value;
            AS60Config.Instance().CommonConfig.LN[1] = (float)numericUpDownLN2.Value;
            AS60Config.Instance().CommonConfig.LN[2] = (float)numericUpDownLN3.Value;
            AS60Config.Instance().CommonConfig.LN[3] = (float)numericUpDownLN4.Value;
            AS60Config.Instance().CommonConfig.LN[4] = (float)numericUpDownLN5.Value;

            // Writes the whole configuration to XML only after all five in-memory values have been
            // updated.
            AS60Config.Instance().SaveToXML();
        }


        #endregion  // 処理

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">
        /// マネージ リソースが破棄される場合 true。
        /// </param>
        protected override void Dispose( bool disposing )
        {
            // Owned components are released only on an explicit dispose; the base call then
            // disposes the form and its controls.
            if( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }


        /// <summary>
        /// コントロールの初期化。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCalcValue));
            this.groupBoxLNConfig = new System.Windows.Forms.GroupBox();
            this.numericUpDownLN5 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownLN4 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownLN3 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownLN2 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownLN1 = new System.Windows.Forms.NumericUpDown();
            this.labelLN5 = new System.Windows.Forms.Label();
            this.labelLN4 = new System.Windows.Forms.Label();
            this.labelLN3 = new System.Windows.Forms.Label();
            this.labelLN2 = new System.Windows.Forms.Label();
            this.labelLN1 = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.groupBoxLNConfig.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLN5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLN4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLN3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLN2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLN1)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxLNConfig
            // 
            this.groupBoxLNConfig.AccessibleDescription = null;
            this.groupBoxLNConfig.AccessibleName = null;
            resources.ApplyResources(this.groupBoxLNConfig, "groupBoxLNConfig");
            this.groupBoxLNConfig.BackgroundImage = null;
            this.groupBoxLNConfig.Controls.Add(this.numericUpDownLN5);
            this.groupBoxLNConfig.Controls.Add(this.numericUpDownLN4);
            this.groupBoxLNConfig.Controls.Add(this.numericUpDownLN3);
            this.groupBoxLNConfig.Controls.Add(this.numericUpDownLN2);
            this.groupBoxLNConfig.Controls.Add(this.numericUpDownLN1);
            this.groupBoxLNConfig.Controls.Add(this.labelLN5);
            this.groupBoxLNConfig.Controls.Add(this.labelLN4);
            this.groupBoxLNConfig.Controls.Add(this.labelLN3);
            this.groupBoxLNConfig.Controls.Add(this.labelLN2);
            this.groupBoxLNConfig.Controls.Add(this.labelLN1);
            this.groupBoxLNConfig.Font = null;
            this.groupBoxLNConfig.Name = "groupBoxLNConfig";
            this.groupBoxLNConfig.TabStop = false;
            // 
            // numericUpDownLN5
            // 
            this.numericUpDownLN5.AccessibleDescription = null;
            this.numericUpDownLN5.AccessibleName = null;
            resources.ApplyResources(this.numericUpDownLN5, "numericUpDownLN5");
            this.numericUpDownLN5.DecimalPlaces = 1;
            this.numericUpDownLN5.Font = null;
            this.numericUpDownLN5.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownLN5.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            65536});
            this.numericUpDownLN5.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownLN5.Name = "numericUpDownLN5";
            this.numericUpDownLN5.Value = new decimal(new int[] {
            950,
            0,
            0,
            65536});
            // 
            // numericUpDownLN4
            // 
            this.numericUpDownLN4.AccessibleDescription = null;
            this.numericUpDownLN4.AccessibleName = null;
            resources.ApplyResources(this.numericUpDownLN4, "numericUpDownLN4");
            this.numericUpDownLN4.DecimalPlaces = 1;
            this.numericUpDownLN4.Font = null;
            this.numericUpDownLN4.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownLN4.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            65536});
            this.numericUpDownLN4.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownLN4.Name = "numericUpDownLN4";
            this.numericUpDownLN4.Value = new decimal(new int[] {
            90,
            0,
            0,
            0});
            // 
            // numericUpDownLN3
            // 
            this.numericUpDownLN3.AccessibleDescription = null;
            this.numericUpDownLN3.AccessibleName = null;
            resources.ApplyResources(this.numericUpDownLN3, "numericUpDownLN3");
            this.numericUpDownLN3.DecimalPlaces = 1;
            this.numericUpDownLN3.Font = null;
            this.numericUpDownLN3.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownLN3.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            65536});
            this.numericUpDownLN3.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownLN3.Name = "numericUpDownLN3";
            this.numericUpDownLN3.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            // 
            // numericUpDownLN2
            // 
            this.numericUpDownLN2.AccessibleDescription = null;
            this.numericUpDownLN2.AccessibleName = null;
            resources.ApplyResources(this.numericUpDownLN2, "numericUpDownLN2");
            this.numericUpDownLN2.DecimalPlaces = 1;
            this.numericUpDownLN2.Font = null;
            this.numericUpDownLN2.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownLN2.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            65536});
            this.numericUpDownLN2.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownLN2.Name = "numericUpDownLN2";
            this.numericUpDownLN2.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // numericUpDownLN1
            // 
            this.numericUpDownLN1.AccessibleDescription = null;
            this.numericUpDownLN1.AccessibleName = null;
            resources.ApplyResources(this.numericUpDownLN1, "numericUpDownLN1");
            this.numericUpDownLN1.DecimalPlaces = 1;
            this.numericUpDownLN1.Font = null;
            this.numericUpDownLN1.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownLN1.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            65536});
            this.numericUpDownLN1.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownLN1.Name = "numericUpDownLN1";
            this.numericUpDownLN1.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // labelLN5
            // 
            this.labelLN5.AccessibleDescription = null;
            this.labelLN5.AccessibleName = null;
            resources.ApplyResources(this.labelLN5, "labelLN5");
            this.labelLN5.Font = null;
            this.labelLN5.Name = "labelLN5";
            // 
            // labelLN4
            // 
            this.labelLN4.AccessibleDescription = null;
            this.labelLN4.AccessibleName = null;
            resources.ApplyResources(this.labelLN4, "labelLN4");
            this.labelLN4.Font = null;
            this.labelLN4.Name = "labelLN4";
            // 
            // labelLN3
            // 
            this.labelLN3.AccessibleDescription = null;
            this.labelLN3.AccessibleName = null;
            resources.ApplyResources(this.labelLN3, "labelLN3");
            this.labelLN3.Font = null;
            this.labelLN3.Name = "labelLN3";
            // 
            // labelLN2
            // 
            this.labelLN2.AccessibleDescription = null;
            this.labelLN2.AccessibleName = null;
            resources.ApplyResources(this.labelLN2, "labelLN2");
            this.labelLN2.Font = null;
            this.labelLN2.Name = "labelLN2";
            // 
            // labelLN1
            // 
            this.labelLN1.AccessibleDescription = null;
            this.labelLN1.AccessibleName = null;
            resources.ApplyResources(this.labelLN1, "labelLN1");
            this.labelLN1.Font = null;
            this.labelLN1.Name = "labelLN1";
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
            // FormCalcValue
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.groupBoxLNConfig);
            this.Font = null;
            this.Icon = null;
            this.Name = "FormCalcValue";
            this.Load += new System.EventHandler(this.FormCalcValue_Load);
            this.groupBoxLNConfig.ResumeLayout(false);
            this.groupBoxLNConfig.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLN5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLN4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLN3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLN2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLN1)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
