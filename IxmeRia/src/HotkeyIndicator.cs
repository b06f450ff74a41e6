using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using IxmeRia.Properties;

namespace IxmeRia
{
    /// <summary>
    /// A small window that shows for about a second what a hotkey did: 9001 Boom audio, 9002 3D
    /// surround, 9003 the equalizer on or off; any other value is a preset index and shows its name.
    /// </summary>
    public class HotkeyIndicator : Window
    {
        public HotkeyIndicator(int id)
        {
            WindowStyle = WindowStyle.None;
            ResizeMode = ResizeMode.NoResize;
            Topmost = true;
            ShowInTaskbar = false;
            ShowActivated = false;
            SizeToContent = SizeToContent.WidthAndHeight;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            Content = new TextBlock { Text = GetText(id), Margin = new Thickness(16), FontSize = 16 };

            DispatcherTimer timer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(1) };
            timer.Tick += (sender, e) =>
            {
                timer.Stop();
                Close();
            };
            Show();
            timer.Start();
        }

        private static string GetText(int id)
        {
            switch (id)
            {
                case 9001:
                    return "Boom Audio " + OnOff(Settings.Default.IsBoomAudioOn);
                case 9002:
                    return "3D Surround " + OnOff(Settings.Default.Is3DSurroundOn);
                case 9003:
                    return "Equalizer " + OnOff(Settings.Default.IsEqualizerOn);
                default:
                    return new DropDownItemsViewModel(ListType.Default).Items[id].Text;
            }
        }

        private static string OnOff(bool isOn)
        {
            return isOn ? "On" : "Off";
        }
    }
}
