using System.Windows.Controls;

namespace IxmeRia
{
    public class ExtendedSlider : Slider
    {
        /// <summary>
        /// The middle of the slider's range.
        /// </summary>
        public double Midpoint
        {
            get { return (Minimum + Maximum) / 2; }
        }
    }
}
