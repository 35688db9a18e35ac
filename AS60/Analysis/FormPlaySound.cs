/*
 * Plays one of a graph's sound files at a time through the embedded Windows Media Player control.
 * PlaySound stores the project, graph, file index and start second, places and shows the form,
 * then calls Play. From then on timerUpdate polls the player, updating _OffsetSec and the shown
 * wall-clock time and passing that time to OnMoveCursor. The buttons and volume bar act on the
 * same indices and player, and PrevNextButtonControl is re-run after each change. The window
 * closes itself when it loses activation.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Drameza.ELVERIX.AS60.DataProcess;

namespace Drameza.ELVERIX.AS60.Analysis
{
    public partial class FormPlaySound : Form
    {
        /// <summary>
        /// The 32-bit volume holds the left channel in the low 16 bits and the right channel in the
        /// high 16 bits; both calls here pass handle IntPtr.Zero.
        /// </summary>
        [DllImport("winmm.dll")]
        public static extern int waveOutGetVolume(IntPtr hwo, out uint dwVolume);
        [DllImport("winmm.dll")]
        public static extern int waveOutSetVolume(IntPtr hwo, uint dwVolume);

        /// <summary>
        /// Set by PlaySound; Play, the timer, the button logic and the title all index into it, so
        /// it must be assigned before the form is shown.
        /// </summary>
        private AS60ConversionProject _AS60Project;

        private int _GraphIndex = 0;

        /// <summary>
        /// Position in the graph's SoundList, moved by the previous and next buttons and kept in
        /// range by PrevNextButtonControl disabling them at the ends.
        /// </summary>
        private int _SoundIndex = 0;

        /// <summary>
        /// Whole seconds into the current file: the seek position for Play, refreshed on each tick,
        /// and the 5-second threshold for the previous button.
        /// </summary>
        private int _OffsetSec = 0;

        private DateTime _Start;
        private DateTime _End;

        /// <summary>
        /// True only while the playback warning box is open, so the Deactivate that the box causes
        /// does not close the form.
        /// </summary>
        private Boolean _ErrorDlg;

        /// <summary>
        /// 時間変更時イベントハンドラ
        /// </summary>
        private MoveCursor _OnMoveCursor;

        /// <summary>
        /// フォームクラス
        /// </summary>
        public FormPlaySound()
        {
            InitializeComponent();
        }

        private void FormPlaySound_Load(object sender, EventArgs e)
        {

            VolumeInitialize();

            SetFormTitle();

        }

        /// <summary>
        /// The saved coordinates replace the Int32.MinValue sentinel that PlaySound checks, so the
        /// next window opens at the same place.
        /// </summary>
        private void FormPlaySound_FormClosed(object sender, FormClosedEventArgs e)
        {
            AS60Config.Instance().AnalysisConfig.WaveFormLeft = this.Location.X;
            AS60Config.Instance().AnalysisConfig.WaveFormTop = this.Location.Y;
        }

        private void FormPlaySound_Deactivate(object sender, EventArgs e)
        {
            if (_ErrorDlg)
            {
                return;
            }
            this.Close();
        }

        private void buttonPlayStop_Click(object sender, EventArgs e)
        {
            // Any state other than playing, including stopped after Stop, goes through Play, which
            // reloads the file and seeks to _OffsetSec; because Stop keeps _OffsetSec, this
            // resumes at the last polled second.
            if (axWindowsMediaPlayer.playState != WMPLib.WMPPlayState.wmppsPlaying)
            {
                Play();
            }
            else
            {
                Stop();
            }

        }

        private void buttonPrev_Click(object sender, EventArgs e)
        {

            Stop();

            // For example, at 12 s the same file restarts from 0, while at 3 s the previous file
            // is played from its start.
            if (_OffsetSec >= 5)
            {
                // 5秒以上再生済みならこのファイルの先頭へ
                _OffsetSec = 0;
                Play();
                return;
            }

            // 戻る場合
            _OffsetSec = 0;
            _SoundIndex--;

            SetFormTitle();

            Play();

        }

        private void buttonNext_Click(object sender, EventArgs e)
        {
            Stop();

            _OffsetSec = 0;
            _SoundIndex++;

            SetFormTitle();

            Play();
        }

        private void trackWave_Scroll(object sender, EventArgs e)
        {
            // 0x0FFFF / 10 is integer 6553, so track value 6 gives 39318 (0x9996), which is copied
            // into both channel halves of dwVolume.
            int volume = 0x0FFFF / 10 * trackWave.Value;

            uint dwVolume = (uint)(((uint)volume & 0x0FFFF) | ((uint)volume << 16));

            // Set the volume (the Windows mixer; Mono has no winmm.dll, and the player's own volume below still applies)
            try
            {
                waveOutSetVolume(IntPtr.Zero, dwVolume);
            }
            catch (DllNotFoundException)
            {
            }

            // The player's own volume runs from 0 to 100, so track value 6 maps to 60.
            axWindowsMediaPlayer.settings.volume = trackWave.Value * 10;
        }

        private void timerUpdate_Tick(object sender, EventArgs e)
        {

            // When the player reports stopped, the offset resets to 0, polling stops and the
            // button shows the play image; nothing moves on to the next file.
            if (axWindowsMediaPlayer.playState == WMPLib.WMPPlayState.wmppsStopped)
            {
                _OffsetSec = 0;

                this.textBoxPlayTime.Text = "";
                this.timerUpdate.Enabled = false;
                // 再生画像
                this.buttonPlayStop.ImageIndex = 1;
                
                PrevNextButtonControl();

                return;
            }

            _OffsetSec = (int)axWindowsMediaPlayer.Ctlcontrols.currentPosition;

            // The cast above drops fractions, so StartDate 10:00:00 with a position of 75.6 s
            // gives 75 and a shown time of 10:01:15.
            DateTime nowDate = _AS60Project[_GraphIndex].Data.InformationData.SoundList[_SoundIndex].StartDate.AddSeconds(_OffsetSec);

            this.textBoxPlayTime.Text = nowDate.ToString(AS60Config.Instance().CommonConfig.DateNotation + " HH:mm:ss");

            PrevNextButtonControl();

            if (OnMoveCursor != null)
            {
                this.OnMoveCursor(_GraphIndex, nowDate);
            }
        }

        public void PlaySound(AS60ConversionProject project,int graphIndex, int soundIndex,int secPos,DateTime start, DateTime end)
        {
            _AS60Project = project;
            _GraphIndex = graphIndex;
            _SoundIndex = soundIndex;
            _OffsetSec = secPos;
            _Start = start;
            _End = end;

            this.textBoxGraphName.Text = StringAdapterAnalysis.GraphIndexToGraphName(_GraphIndex);

            PrevNextButtonControl();

            int formLeft = AS60Config.Instance().AnalysisConfig.WaveFormLeft;
            // Int32.MinValue means no saved position, so the form is centred on Owner, which must
            // then be set; e.g. owner X 100, owner width 800 and form width 400 give 300.
            if (formLeft == Int32.MinValue)
            {
                Point screenPoint = Owner.Location;
                formLeft = screenPoint.X + (Owner.Width - this.Width) / 2;
            }

            int formTop = AS60Config.Instance().AnalysisConfig.WaveFormTop;
            if(formTop == Int32.MinValue)
            {
                formTop = Owner.Location.Y + (Owner.Height - this.Height) / 2;
            }

            this.Location = new Point(formLeft, formTop);

            // The first Show raises Load, which sets the volume and the title before the first
            // Play.
            this.Show();
            Play();
        }

        /// <summary>
        /// 現在位置が表示されているポイント(時間情報取得用)
        /// </summary>
        public MoveCursor OnMoveCursor
        {
            get { return _OnMoveCursor; }
            set { _OnMoveCursor = value; }
        }

        private void Play()
        {
            string WaveFullName = _AS60Project.CurrentWaveFolderName(_GraphIndex) + _AS60Project[_GraphIndex].Data.InformationData.SoundList[_SoundIndex].SoundFileName;

            try
            {
                axWindowsMediaPlayer.URL = WaveFullName;
                axWindowsMediaPlayer.Ctlcontrols.currentPosition = _OffsetSec;
                axWindowsMediaPlayer.Ctlcontrols.play();

                timerUpdate.Enabled = true;
                // 一時停止画像
                buttonPlayStop.ImageIndex = 0;
            }
            catch
            {
                // Any exception from loading, seeking or starting shows the warning, and the flag
                // is raised only around the modal box.
                _ErrorDlg = true;
                MessageBox.Show(Properties.Resources.FormPlaySound_PlayError, CommonResource.WarnigTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                _ErrorDlg = false;

                // 再生画像
                buttonPlayStop.ImageIndex = 1;
            }

            PrevNextButtonControl();
        }

        private void Stop()
        {
            // Unlike the stopped branch of the tick handler, Stop leaves _OffsetSec unchanged, so
            // a later Play resumes near where playback stopped.
            timerUpdate.Enabled = false;
            axWindowsMediaPlayer.Ctlcontrols.stop();
            // 再生画像
            buttonPlayStop.ImageIndex = 1;

            PrevNextButtonControl();
        }

        private void VolumeInitialize()
        {
            UInt32 dwVolume;
            try
            {
                // Only the low word (left channel) sets the bar: 39318 / 6553 gives 6, and 0xFFFF
                // gives 10.
                waveOutGetVolume(IntPtr.Zero, out dwVolume);
                UInt16 volumeOrg = (UInt16)(dwVolume & 0x0FFFF);

                trackWave.Value = volumeOrg / (0x0FFFF / 10);
            }
            catch (DllNotFoundException)
            {
                // No Windows mixer (winmm.dll) on Mono: the track bar keeps its own value.
            }

            axWindowsMediaPlayer.settings.volume = trackWave.Value * 10;
        }

        private void PrevNextButtonControl()
        {
            // 戻るボタン
            if (_OffsetSec >= 5)
            {
                // Previous stays enabled at 5 s or more because it then restarts the current file;
                // below that it is enabled only when an earlier file exists. Next is disabled only
                // on the last index.
                buttonPrev.Enabled = true;
            }
            else
            {
                if (_SoundIndex == 0)
                {
                    // 一番最初なら戻るボタン無効
                    buttonPrev.Enabled = false;
                }
                else
                {
                    buttonPrev.Enabled = true;
                }
            }

            // 次へボタン
            if (_SoundIndex == _AS60Project[_GraphIndex].Data.InformationData.SoundList.Count - 1)
            {
                buttonNext.Enabled = false;
            }
            else
            {
                buttonNext.Enabled = true;
            }
        }

        private void SetFormTitle()
        {
            this.Text = _AS60Project[_GraphIndex].Data.InformationData.SoundList[_SoundIndex].SoundFileName;
        }
    }
}
