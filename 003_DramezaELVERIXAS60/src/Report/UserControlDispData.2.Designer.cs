namespace Drameza.ELVERIX.AS60.Report
{
    partial class UserControlDispData
    {
        /// <summary> 
        /// 必要なデザイナー変数です。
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

        #region コンポーネント デザイナーで生成されたコード

        /// <summary> 
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControlDispData));
            this.dataGridViewBaseTimeZone = new System.Windows.Forms.DataGridView();
            this.labelAverageNoData = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewBaseTimeZone)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridViewBaseTimeZone
            // 
            resources.ApplyResources(this.dataGridViewBaseTimeZone, "dataGridViewBaseTimeZone");
            this.dataGridViewBaseTimeZone.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dataGridViewBaseTimeZone.ColumnHeadersHeight = 30;
            this.dataGridViewBaseTimeZone.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dataGridViewBaseTimeZone.Name = "dataGridViewBaseTimeZone";
            this.dataGridViewBaseTimeZone.RowHeadersVisible = false;
            // 
            // labelAverageNoData
            // 
            resources.ApplyResources(this.labelAverageNoData, "labelAverageNoData");
            this.labelAverageNoData.Name = "labelAverageNoData";
            // 
            // UserControlDispData
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.labelAverageNoData);
            this.Controls.Add(this.dataGridViewBaseTimeZone);
            this.Name = "UserControlDispData";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewBaseTimeZone)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        internal System.Windows.Forms.DataGridView dataGridViewBaseTimeZone;
        private System.Windows.Forms.Label labelAverageNoData;

    }
}
