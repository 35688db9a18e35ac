// Stand-in for the media-player control (WMPLib / AxWMPLib) of the sound dialog: a device host that is not
// rebuilt. A plain control that keeps the URL, position, volume and play state the code sets and reads; it plays
// nothing.
using System.Windows.Forms;

namespace WMPLib
{
    public enum WMPPlayState
    {
        wmppsUndefined = 0,
        wmppsStopped = 1,
        wmppsPaused = 2,
        wmppsPlaying = 3,
    }

    public class IWMPSettings
    {
        public int volume { get; set; } = 50;
    }

    public class IWMPControls
    {
        internal WMPPlayState State = WMPPlayState.wmppsUndefined;

        public double currentPosition { get; set; }

        public void play()
        {
            State = WMPPlayState.wmppsPlaying;
        }

        public void stop()
        {
            State = WMPPlayState.wmppsStopped;
            currentPosition = 0;
        }
    }
}

namespace AxWMPLib
{
    using WMPLib;

    public class AxWindowsMediaPlayer : Control, System.ComponentModel.ISupportInitialize
    {
        private string _URL = "";

        public AxHost.State OcxState { get; set; }

        public IWMPSettings settings { get; } = new IWMPSettings();

        public IWMPControls Ctlcontrols { get; } = new IWMPControls();

        /// <summary>A new URL stops what was playing, as the player does.</summary>
        public string URL
        {
            get { return _URL; }
            set
            {
                _URL = value ?? "";
                Ctlcontrols.stop();
            }
        }

        public WMPPlayState playState
        {
            get { return Ctlcontrols.State; }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
