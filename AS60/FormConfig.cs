/*
 * Base form for settings dialogs that applies a fixed dialog border with no minimize or maximize
 * box, and loads layout from its own resources. Derived forms throw the protected RangeError or
 * RangeInformation exceptions, whose constructors show a message box (Hand or Asterisk icon) and
 * focus the offending control. Because of this, a catch handler only has to abort. The Font
 * override ignores null and unchanged assignments.
 */
namespace Drameza.ELVERIX.AS60
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// 設定のフォーム基底クラス。
    /// </summary>
    public class FormConfig : Form
    {
        #region フィールド

        /// <summary>フォームに付属するコンポーネントの状態を格納します。</summary>
        private System.ComponentModel.IContainer components;

        /// <summary>フォント</summary>
        public override Font Font
        {
            get => base.Font;
            set
            {
                // Null and equal values are skipped, so a derived designer's Font = null
                // assignment keeps the inherited font.
                if (Font != value && value != null)
                {
                    base.Font = value;
                }
            }
        }

        #endregion

        #region 構築と破棄

        /// <summary>
        /// フォームのインスタンスを初期化します。
        /// </summary>
        public FormConfig()
        {
            //
            // Windows フォーム デザイナ サポートに必要
            //
            this.InitializeComponent();
        }

        #endregion  // 構築と破棄

        #region 処理

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">
        /// マネージ リソースが破棄される場合 true。
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = 
                new System.ComponentModel.ComponentResourceManager(typeof(FormConfig));
            this.SuspendLayout();

            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormConfig";
            this.ResumeLayout(false);
        }

        #endregion  // 処理

        #region プロテクト クラス

        /// <summary>
        /// 設定値が範囲外のときの例外（エラー表示）
        /// </summary>
        protected class RangeError : Exception
        {
            /// <summary>
            /// コンストラクタ
            /// </summary>
            /// <param name="errorMessage">エラーメッセージ</param>
            /// <param name="errorTitle">エラータイトル</param>
            /// <param name="ctrl">エラーになったコントロール</param>
            public RangeError( string errorMessage, string errorTitle, Control ctrl )
            {
                // The message box is shown and dismissed while the exception is being constructed,
                // before it is thrown.
                _ = MessageBox.Show( errorMessage,
                                 errorTitle,
                                 MessageBoxButtons.OK,
                                 MessageBoxIcon.Hand );
                // A null control skips focusing and only the message is shown.
                if( ctrl != null )
                {
                    ctrl.Focus();
                }
            }
        }

        /// <summary>
        /// 設定値が範囲外のときの例外（情報表示）
        /// </summary>
        protected class RangeInformation : Exception
        {
            /// <summary>
            /// コンストラクタ
            /// </summary>
            /// <param name="errorMessage">エラーメッセージ</param>
            /// <param name="errorTitle">エラータイトル</param>
            /// <param name="ctrl">エラーになったコントロール</param>
            public RangeInformation( string errorMessage, string errorTitle, Control ctrl )
            {
                // Same flow as RangeError, with an Asterisk icon for informational messages.
                _ = MessageBox.Show( errorMessage,
                                 errorTitle,
                                 MessageBoxButtons.OK,
                                 MessageBoxIcon.Asterisk );

                if( ctrl != null )
                {
                    ctrl.Focus();
                }
            }
        }

        #endregion  // プロテクト クラス
    }
}
