using System.Windows;
using System.Windows.Controls;

namespace IxmeRia
{
    public class TrayIntensitySlider : IntensitySlider
    {
        /// <summary>
        /// The initialization method for this class is a workaround to make IntesitySlider.DependencyProperty's 
        /// inherit the correct default style
        /// </summary>
        static TrayIntensitySlider()
        {
            // Without this key, WPF applies the IntensitySlider theme style; with it, the theme
            // style keyed by TrayIntensitySlider is used.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TrayIntensitySlider), new FrameworkPropertyMetadata(typeof(TrayIntensitySlider)));
        }


        /// <summary>
        /// Updates the Slider's selection range when the Value is changed
        /// </summary>
        /// <param name="oldValue">The slider's previous value</param>
        /// <param name="newValue">The slider's new value</param>
        protected override void OnValueChanged(double oldValue, double newValue)
        {
            base.OnValueChanged(oldValue, newValue);
            // Runs after the base call so the selection range follows the value just set.
            UpdateSliderSelectionRange();
        }
    }

    /// <summary>
    /// Custom Pitch Slider
    /// </summary>
    public class PitchSlider : Slider
    {
        static PitchSlider()
        {
            // Makes WPF use the theme style keyed by PitchSlider instead of the standard Slider
            // style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(PitchSlider), new FrameworkPropertyMetadata(typeof(PitchSlider)));
        }
    }

}
