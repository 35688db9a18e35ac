/*
 * Shows a wait dialog with a message line, a title and two progress bars, and lets the owner
 * cancel the running conversion. The owner fills the controls through write-only properties and
 * subscribes to StoreEvent. Pressing the cancel button only raises that event with a Cancel
 * request; the form does not close itself.
 */
using System;
using System.Windows.Forms;
using Drameza.ELVERIX.AS60.DataProcess;

namespace Drameza.ELVERIX.AS60.Report
{
    public partial class FormWait : Form
    {
        /// <summary>
        /// ファイル変換キャンセルイベント
        /// 上位アプリに対して通知し、上位アプリにファイル変換をキャンセルさせます。
        /// </summary>
        public event StoreHandler StoreEvent;

        public FormWait(bool CancelBool)
        {
            this.InitializeComponent();
            // The cancel panel holds both progress bars as well as the cancel button, so passing
            // false hides the bars too.
            this.panelCancel.Visible = CancelBool;
        }

        /// <summary>
        /// メッセージ一行目
        /// </summary>
        public string Message
        {
            set
            {
                this.labelMsg.Text = value;
            }
        }
        /// <summary>
        /// ダイアログタイトルを設定
        /// </summary>
        public string Title
        {
            set
            {
                this.Text = value;
            }
        }
        /// <summary>
        /// キャンセルボタンを設定
        /// </summary>
        public bool CancelVisible
        {
            set
            {
            }
        }
        /// <summary>
        /// 進捗バー（上）の現在値を設定
        /// </summary>
        public int ProgressUpperValue
        {
            set
            {
                // ProgressBar rejects a value outside Minimum..Maximum, so set
                // ProgressUpperMaxCount before raising the value past the old maximum.
                this.progressBarUpper.Value = value;
            }
        }
        /// <summary>
        /// 進捗バー（上）の上限を設定
        /// </summary>
        public int ProgressUpperMaxCount
        {
            set
            {
                this.progressBarUpper.Maximum = value;
            }
        }
        /// <summary>
        /// 進捗バー（下）の現在値を設定
        /// </summary>
        public long ProgressUnderValue
        {
            set
            {
                // The long is narrowed to int because ProgressBar.Value is an int, and the bar's
                // range rule applies to the narrowed value.
                this.progressBarUnder.Value = (int)value;
            }
        }
        /// <summary>
        /// キャンセルボタンイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonCancal_Click(object sender, EventArgs e)
        {
            // With no subscriber the click has no effect.
            if (this.StoreEvent != null)
            {
                ConversionEventArgs tmp = new ConversionEventArgs();
                tmp.StoreType = ProcessType.Cancel;

                this.StoreEvent(this, tmp);
            }
        }
    }
}
