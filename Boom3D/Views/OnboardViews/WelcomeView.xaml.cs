/*
 * First onboarding page. Its Continue handler points the shared Chrome frame at the onboarding
 * video page, then calls Chrome.RemoveBackStack after that navigation is requested.
 */
using IxmeRia;
using System;
using System.Windows.Controls;

namespace Boom3D.Views.OnboardViews
{
    /// <summary>
    /// Interaction logic for WelcomeView.xaml
    /// </summary>
    public partial class WelcomeView : Page
    {
        public WelcomeView()
        {
            InitializeComponent();
        }

        private void ContinueButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Chrome._Frame.Source = new Uri("/Boom3D;component/Views/OnboardViews/OnboardVideoView.xaml", UriKind.RelativeOrAbsolute);
            Chrome.RemoveBackStack();
        }
    }
}
