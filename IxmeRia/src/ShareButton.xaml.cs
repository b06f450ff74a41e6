/*
 * A WPF user control for a share button that re-raises its inner click as its own Click event and
 * exposes label and image dependency properties. If IsAnimationOn is true when the control loads,
 * the label starts at half opacity and goes to full opacity while the mouse is over the control.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace IxmeRia
{
    /// <summary>
    /// ShareButton.xaml 的互動邏輯
    /// </summary>
    public partial class ShareButton : UserControl
    {
        public ShareButton()
        {
            InitializeComponent();

            Loaded += ShareButton_Loaded;
        }

        public event RoutedEventHandler Click;

        /// <summary>
        /// Read only in the Loaded handler, so changing it after load does not attach or detach the
        /// hover handlers.
        /// </summary>
        public static readonly DependencyProperty IsAnimationOnProperty
            = DependencyProperty.Register("IsAnimationOn", typeof(bool), typeof(ShareButton)
                , new PropertyMetadata(false));

        public static readonly DependencyProperty HoverImageProperty
            = DependencyProperty.Register("HoverImage", typeof(ImageSource), typeof(ShareButton));

        public static readonly DependencyProperty DefaultImageProperty
            = DependencyProperty.Register("DefaultImage", typeof(ImageSource), typeof(ShareButton));

        /// <summary>
        /// With no value set, the label shows the literal text Label.
        /// </summary>
        public static readonly DependencyProperty LabelProperty
            = DependencyProperty.Register("Label", typeof(string), typeof(ShareButton)
                , new PropertyMetadata("Label"));

        private void ShareButton_Click(object sender, RoutedEventArgs e)
        {
            // The control itself is passed as sender, while the original event args are kept.
            Click?.Invoke(this, e);
        }

        private void ShareButton_Loaded(object sender, RoutedEventArgs e)
        {
            if (IsAnimationOn)
            {
                // Starting dimmed matches the MouseLeave state, so the label is at 0.5 whenever
                // the pointer is outside the control.
                LabelTB.Opacity = 0.5;

                // Each Loaded firing adds another pair of handlers, but every handler sets a fixed
                // opacity, so the visible result is the same.
                MouseEnter += ShareButton_MouseEnter;
                MouseLeave += ShareButton_MouseLeave;
            }
        }

        private void ShareButton_MouseLeave(object sender, MouseEventArgs e)
        {
            LabelTB.Opacity = 0.5;
        }

        private void ShareButton_MouseEnter(object sender, MouseEventArgs e)
        {
            LabelTB.Opacity = 1;
        }

        public bool IsAnimationOn
        {
            get { return (bool)GetValue(IsAnimationOnProperty); }
            set { SetValue(IsAnimationOnProperty, value); }
        }

        public ImageSource HoverImage
        {
            get { return (ImageSource)GetValue(HoverImageProperty); }
            set { SetValue(HoverImageProperty, value); }
        }

        public ImageSource DefaultImage
        {
            get { return (ImageSource)GetValue(DefaultImageProperty); }
            set { SetValue(DefaultImageProperty, value); }
        }

        public string Label
        {
            get { return (string)GetValue(LabelProperty); }
            set { SetValue(LabelProperty, value); }
        }
    }
}
