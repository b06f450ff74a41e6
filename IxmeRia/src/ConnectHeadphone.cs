/*
 * Shows a fixed notice centred at the bottom of its container. It ignores hit testing, so clicks
 * pass through to the controls beneath it.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxmeRia
{
    /// <summary>
    /// A notice asking to connect headphones.
    /// </summary>
    public class ConnectHeadphone : UserControl
    {
        public ConnectHeadphone()
        {
            Content = new TextBlock { Text = "Connect headphones for 3D surround sound" };
            HorizontalAlignment = HorizontalAlignment.Center;
            VerticalAlignment = VerticalAlignment.Bottom;
            IsHitTestVisible = false;
        }
    }
}
