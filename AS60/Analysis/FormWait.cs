/*
 * A progress dialog for analysis work: callers set its title, message and progress bars through
 * setter properties, and subscribe to StoreEvent to hear about cancellation. The cancel panel,
 * which holds the cancel button and all three progress bars, and the marquee bar start hidden. The
 * cancel button raises StoreEvent with a Cancel-type argument.
 */
using System;
using System.Windows.Forms;
using Drameza.ELVERIX.AS60.DataProcess;


namespace Drameza.ELVERIX.AS60.Analysis
{
    /// <summary>
    /// 解析中の表示
    /// </summary>
    public partial class FormWait : Form
    {
		// 呼び出し元のイベント
		public event Drameza.ELVERIX.AS60.DataProcess.StoreHandler StoreEvent;

		public FormWait()
        {
            InitializeComponent();

			// キャンセルボタンは非表示
			this.panelCancel.Visible = false;
			// The marquee bar stays hidden until ProgressBarMarqueeVisible is set to true.
			this.progressBarMarquee.Visible = false;
        }
		
		/// <summary>
		/// 進捗表示のタイトル
		/// </summary>
		public string Message
		{
			set
			{
				this.labelMsg.Text = value;
			}
		}
		
		/// <summary>
		/// ウィンドウのタイトル
		/// </summary>
		public string Title
		{
			set
			{
				this.Text = value;
			}
		}
		
		/// <summary>
		/// キャンセルの表示
		/// </summary>
		public bool CancelVisible
		{
			set
			{
				this.panelCancel.Visible = value;
			}
		}
		
		/// <summary>
		/// 進捗表示の値
		/// </summary>
		public int ProgressUpperValue
		{
			get
			{
				return this.progressBarUpper.Value;
			}
			set
			{
				// ProgressBar rejects a value outside Minimum..Maximum, so set
				// ProgressUpperMaxCount before raising the value past the current maximum.
				this.progressBarUpper.Value = value;
			}
		}

		/// <summary>
		/// 進捗表示のMax値
		/// </summary>
		public int ProgressUpperMaxCount
		{
			set
			{
				this.progressBarUpper.Maximum = value;
			}
		}
		
		/// <summary>
		/// 上部進捗表示の表示/非表示
		/// </summary>
		public bool ProgressUpperVisible
		{
			set
			{
				this.progressBarUpper.Visible = value;
			}
		}
		
		/// <summary>
		/// 下部進捗表示の値
		/// </summary>
		public long ProgressUnderValue
		{
			set 
			{
				// The long is cast down to Int32, so the caller must keep it within the bar's int
				// Minimum..Maximum range.
				this.progressBarUnder.Value = (Int32)value;
			}
		}

        /// <summary>
        /// プログレスバーのマーキー表示の表示/非表示
        /// </summary>
        public bool ProgressBarMarqueeVisible
        {
            set
            {
                if (value)
                {
                    this.progressBarUpper.Visible = false;
                    this.progressBarUnder.Visible = false;

                    // MarqueeAnimationSpeed is the delay in milliseconds between animation
                    // updates.
                    this.progressBarMarquee.MarqueeAnimationSpeed = 50;
                    this.progressBarMarquee.Visible = true;
                }
                else
                {
                    // Turning the marquee off shows both determinate bars, overriding any earlier
                    // ProgressUpperVisible = false.
                    this.progressBarUpper.Visible = true;
                    this.progressBarUnder.Visible = true;
                    this.progressBarMarquee.Visible = false;
                }
            }
        }

		/// <summary>
		/// キャンセルボタンクリック
		/// </summary>
		private void buttonCancal_Click(object sender, EventArgs e)
		{
			// 呼び出し元にキャンセル
			if (this.StoreEvent != null)
			{
				ConversionEventArgs evCanceled = new ConversionEventArgs();
				evCanceled.StoreType = ProcessType.Cancel;
                
				// Only raised when something has subscribed; the form itself neither closes nor
				// stops any work here.
				this.StoreEvent(this, evCanceled);
			}
		}
    }
}
