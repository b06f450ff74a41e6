/*
 * A page showing the executing assembly's version. Its close button returns the shared frame to
 * the previous page, and dragging its title bar moves the main window; both go through Chrome's
 * static members.
 */
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Boom3D.Views
{
    /// <summary>
    /// The program's name and version.
    /// </summary>
    public partial class AboutView : Page
    {
        public AboutView()
        {
            InitializeComponent();
            VersionTB.Text = "Version " + Assembly.GetExecutingAssembly().GetName().Version;
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            Chrome.GoBack();
        }

        private void TitleBar_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Chrome.DragMoveWindow();
        }
    }
}
