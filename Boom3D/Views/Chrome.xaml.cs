using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using IxmeRia.Properties;

namespace Boom3D.Views
{
    /// <summary>
    /// The borderless main window. Its Frame shows the pages: the welcome tour on the first run, else
    /// MainPage.
    /// </summary>
    public partial class Chrome : Window
    {
        public Chrome()
        {
            InitializeComponent();
            _Frame = MainFrame;
            Navigate(Settings.Default.IsFirstRun ? "/Views/OnboardViews/WelcomeView.xaml" : "/Views/MainPage.xaml", UriKind.Relative);
        }

        internal static Window _Window;

        internal static Frame _Frame;

        public static void Navigate(string path, UriKind uriKind)
        {
            _Frame.Navigate(new Uri(path, uriKind));
        }

        public static void GoBack()
        {
            if (_Frame.CanGoBack)
            {
                _Frame.GoBack();
            }
        }

        public static void Minimize()
        {
            _Window.WindowState = WindowState.Minimized;
        }

        public static void HideWindow()
        {
            _Window.Hide();
        }

        public static void DragMoveWindow()
        {
            _Window.DragMove();
        }

        /// <summary>
        /// Once the pending navigation completes, no page stays behind it to go back to.
        /// </summary>
        public static void RemoveBackStack()
        {
            Frame frame = _Frame;
            LoadCompletedEventHandler handler = null;
            handler = (sender, e) =>
            {
                frame.LoadCompleted -= handler;
                while (frame.RemoveBackEntry() != null)
                {
                }
            };
            frame.LoadCompleted += handler;
        }
    }
}
