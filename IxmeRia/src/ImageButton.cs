using System;
using System.Windows;
using System.Windows.Controls;

namespace IxmeRia
{
    /// <summary>
    /// Shows the image at ImageUri. It is no ButtonBase: users handle its mouse events.
    /// </summary>
    public class ImageButton : Control
    {
        public static readonly DependencyProperty ImageUriProperty = DependencyProperty.Register(
            "ImageUri", typeof(Uri), typeof(ImageButton));

        static ImageButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ImageButton), new FrameworkPropertyMetadata(typeof(ImageButton)));
        }

        public Uri ImageUri
        {
            get { return (Uri)GetValue(ImageUriProperty); }
            set { SetValue(ImageUriProperty, value); }
        }
    }
}
