/*
 * Plays the onboarding video and, while it runs, a timer reads the playback position and drives
 * BoomEngine speaker, effect and bass settings at fixed cue seconds. One button serves as Skip or
 * Replay: Play attaches the skip handler, and the end of the video swaps in the replay handler.
 * When the video ends, the timer stops, the effect is cleared and the start button is shown.
 * Starting sets all six speakers to 1, clears the effect, navigates to the main page and clears
 * the first-run flag.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using IxmeRia;

namespace Boom3D.Views.OnboardViews
{
    /// <summary>
    ///     Interaction logic for OnboardVideoView.xaml
    /// </summary>
    public partial class OnboardVideoView
    {
        /// <summary>
        /// Started only by Play and stopped by the end of media, Skip and Start, so cues fire only
        /// while the video plays.
        /// </summary>
        readonly System.Windows.Threading.DispatcherTimer videoTimer;

        public OnboardVideoView()
        {
            InitializeComponent();

            // Ticks four times a second so a late tick can't step over a cue's whole second; a cue
            // that fires again within its second sets the same state again.
            videoTimer = new System.Windows.Threading.DispatcherTimer {Interval = TimeSpan.FromMilliseconds(250)};
            videoTimer.Tick += VideoTimer_Tick;

            VideoPlayer.MediaOpened += VideoPlayer_MediaOpened;
            VideoPlayer.MediaEnded += VideoPlayer_MediaEnded;

            // Runs after the media handlers are attached, so the end of this first playback
            // reaches VideoPlayer_MediaEnded.
            Play();
        }

        /// <summary>
        /// Gives all six speakers the same volume, 1 when on and 0 when off.
        /// </summary>
        private void EnableSurround(bool isOn)
        {
            ToggleSpeaker(BoomEngine.Speaker.FrontLeft, isOn);
            ToggleSpeaker(BoomEngine.Speaker.FrontRight, isOn);
            ToggleSpeaker(BoomEngine.Speaker.RearLeft, isOn);
            ToggleSpeaker(BoomEngine.Speaker.RearRight, isOn);
            ToggleSpeaker(BoomEngine.Speaker.Tweeter, isOn);
            ToggleSpeaker(BoomEngine.Speaker.Woofer, isOn);
        }


        private static void ToggleSpeaker(BoomEngine.Speaker speakerId, bool isOn)
        {
            // Convert.ToInt32 turns true into 1 and false into 0, so a speaker is either at full
            // volume or silent.
            BoomEngine.SetSpeakerVolume(speakerId, Convert.ToInt32(isOn));
        }

        /// <summary>
        /// Position.Seconds is only the seconds part of the position, 0 to 59, so a position of
        /// 1:03 also matches case 3.
        /// </summary>
        private void VideoTimer_Tick(object sender, EventArgs e)
        {
            //Sets which speaker should be active at which point in the video
            switch (VideoPlayer.Position.Seconds)
            {
                    //@3:fl
                case 3:
                    // Silences every speaker first, so the later cues switch speakers on one group
                    // at a time.
                    EnableSurround(false);
                    BoomEngine.SetEffect(BoomEngine.Effect.Surround);
                    ToggleSpeaker(BoomEngine.Speaker.FrontLeft, true);
                    BoomEngine.SetEffectValue(1.0f);
                    break;
                    //@7:fr
                case 7:
                    ToggleSpeaker(BoomEngine.Speaker.FrontRight, true);
                    break;
                    //@10:woo&twt
                case 10:
                    ToggleSpeaker(BoomEngine.Speaker.Tweeter, true);
                    ToggleSpeaker(BoomEngine.Speaker.Woofer, true);
                    BoomEngine.SetBassControl(1.0f);
                    break;
                    //@13:clear&wait
                case 13:
                    BoomEngine.SetEffect(BoomEngine.Effect.None);
                    break;
                    //@17:sur&wait
                case 17:
                    BoomEngine.SetEffect(BoomEngine.Effect.Surround);
                    break;
                    //@26:rl&rr
                case 26:
                    ToggleSpeaker(BoomEngine.Speaker.RearLeft, true);
                    ToggleSpeaker(BoomEngine.Speaker.RearRight, true);
                    break;
            }
        }

        /// <summary>
        /// Assigning Source again starts the video from the beginning, which is how Replay restarts
        /// it.
        /// </summary>
        private void Play()
        {
            StartBooming.Visibility = Visibility.Hidden;
            SkipReplayButton.Content = "Skip";

            VideoPlayer.Source = new Uri(App.StartupLocation + "/Media/Boom3D.mp4");
            videoTimer.Start();
            VideoPlayer.Play();

            // Removing the replay handler before adding the skip one leaves the button with a
            // single handler; on the first call the removal does nothing.
            SkipReplayButton.Click -= ReplayButton_Click;
            SkipReplayButton.Click += SkipButton_Click;
        }

        private void VideoPlayer_MediaEnded(object sender, RoutedEventArgs e)
        {
            videoTimer.Stop();

            BoomEngine.SetEffect(BoomEngine.Effect.None);

            StartBooming.Visibility = Visibility.Visible;
            SkipReplayButton.Content = "Replay";

            // Reverses the swap made in Play, so the button now replays instead of skipping.
            SkipReplayButton.Click -= SkipButton_Click;
            SkipReplayButton.Click += ReplayButton_Click;
        }

        private void ReplayButton_Click(object sender, RoutedEventArgs e)
        {
            Play();
        }

        private void VideoPlayer_MediaOpened(object sender, RoutedEventArgs e)
        {
        }

        private void SkipButton_Click(object sender, RoutedEventArgs e)
        {
            //if the video is not playing, bail out.
            if (!VideoPlayer.NaturalDuration.HasTimeSpan)
                return;

            // Stops the cues before jumping to the end, so none of them fire during the jump.
            videoTimer.Stop();
            VideoPlayer.Position = VideoPlayer.NaturalDuration.TimeSpan;
        }

        private void TitleBar_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Chrome.DragMoveWindow();
        }

        private void StartBooming_Click(object sender, RoutedEventArgs e)
        {
            // Switches every speaker back on, undoing the mix the video cues left behind.
            EnableSurround(true);

            BoomEngine.SetEffect(BoomEngine.Effect.None);

            videoTimer.Stop();
            Chrome.Navigate("/Views/MainPage.xaml", UriKind.RelativeOrAbsolute);
            IxmeRia.Properties.Settings.Default.IsFirstRun = false;

            //Remove the onboarding pages from the backstack.
            Chrome.RemoveBackStack();
        }
    }
}
