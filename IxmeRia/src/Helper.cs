using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace IxmeRia
{
    public static class Helper
    {
        private static readonly BoomEngine.Speaker[] Speakers = (BoomEngine.Speaker[])Enum.GetValues(typeof(BoomEngine.Speaker));

        /// <summary>
        /// True when the engine has any speaker muted.
        /// </summary>
        public static bool IsAnySpeakerOff
        {
            get { return Speakers.Any(speaker => BoomEngine.GetSpeakerVolume(speaker) <= 0); }
        }

        public static bool IsAnySpeakerOn()
        {
            return Speakers.Any(speaker => BoomEngine.GetSpeakerVolume(speaker) > 0);
        }

        /// <summary>
        /// The element as it is drawn now, as a JPEG image; null while it has no size.
        /// </summary>
        public static ImageSource GetJpgImage(FrameworkElement element)
        {
            int width = (int)Math.Ceiling(element.ActualWidth);
            int height = (int)Math.Ceiling(element.ActualHeight);
            if (width <= 0 || height <= 0)
            {
                return null;
            }

            RenderTargetBitmap bitmap = new RenderTargetBitmap(width, height, 96, 96, PixelFormats.Pbgra32);
            bitmap.Render(element);

            JpegBitmapEncoder encoder = new JpegBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(bitmap));
            MemoryStream stream = new MemoryStream();
            encoder.Save(stream);
            stream.Position = 0;
            return BitmapFrame.Create(stream, BitmapCreateOptions.None, BitmapCacheOption.OnLoad);
        }

        /// <summary>
        /// The volume icon for a volume of 0 to 100; a negative value means muted.
        /// </summary>
        public static Uri GetVolumeImageByValue(double value)
        {
            string name;
            if (value < 0)
            {
                name = "volume_mute";
            }
            else if (value == 0)
            {
                name = "volume_0";
            }
            else if (value < 34)
            {
                name = "volume_low";
            }
            else if (value < 67)
            {
                name = "volume_medium";
            }
            else
            {
                name = "volume_high";
            }

            return new Uri($"pack://application:,,,/IxmeRia;component/Images/{name}.png", UriKind.Absolute);
        }

        /// <summary>
        /// Pushes the property's new value to its bound source, then raises the handler, so that
        /// handlers reading the bound setting see the new value.
        /// </summary>
        internal static void RaiseAfterSourceUpdate(FrameworkElement element, DependencyProperty property, EventHandler handler)
        {
            element.GetBindingExpression(property)?.UpdateSource();
            handler?.Invoke(element, EventArgs.Empty);
        }
    }
}
