/*
 * Plays an animated GIF as an Image. The constructor decodes all frames once and shows the first.
 * While StartAnimate has the timer running, each 100 ms tick shows the next frame and wraps back
 * to the first. StopAnimate leaves the current frame showing.
 */
using System;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Threading;

namespace IxmeRia
{
    /// <summary>
    /// Shows the equalizer editing hint, an animated GIF whose frames StartAnimate cycles.
    /// </summary>
    public class AnimatedGIFControl : Image
    {
        private readonly GifBitmapDecoder decoder;
        private readonly DispatcherTimer timer;
        private int frameIndex;

        public AnimatedGIFControl()
        {
            decoder = new GifBitmapDecoder(new Uri("pack://application:,,,/IxmeRia;component/Images/edit_eq_hint.gif"),
                BitmapCreateOptions.None, BitmapCacheOption.OnLoad);
            Source = decoder.Frames[0];
            timer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(100) };
            timer.Tick += Timer_Tick;
        }

        public void StartAnimate()
        {
            timer.Start();
        }

        public void StopAnimate()
        {
            timer.Stop();
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            // With 4 frames, index 3 becomes (3 + 1) % 4 = 0.
            frameIndex = (frameIndex + 1) % decoder.Frames.Count;
            Source = decoder.Frames[frameIndex];
        }
    }
}
