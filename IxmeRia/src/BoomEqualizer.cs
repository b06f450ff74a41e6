using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using IxmeRia.Properties;

namespace IxmeRia
{
    /// <summary>
    /// The equalizer's 31 third-octave bands (dB). The advanced layout shows all of them, the basic
    /// one the 10 octave centres among them (bands 2, 5, ..., 29), following Settings.IsAdvanced.
    /// </summary>
    public class BoomEqualizer : UserControl
    {
        private const int BandCount = 31;
        private const double Range = 12;

        private static readonly int[] BasicBands = Enumerable.Range(0, 10).Select(i => 2 + 3 * i).ToArray();

        private readonly Slider[] sliders = new Slider[BandCount];
        private bool isUpdating;
        private bool isChanging;

        public BoomEqualizer()
        {
            UniformGrid panel = new UniformGrid { Rows = 1 };
            for (int i = 0; i < BandCount; i++)
            {
                Slider slider = new Slider { Orientation = Orientation.Vertical, Minimum = -Range, Maximum = Range, MinHeight = 120 };
                slider.ValueChanged += Slider_ValueChanged;
                slider.Loaded += Slider_Loaded;
                sliders[i] = slider;
                panel.Children.Add(slider);
            }

            Content = panel;
            Loaded += (sender, e) =>
            {
                ShowLayout();
                Settings.Default.PropertyChanged += Settings_PropertyChanged;
            };
            Unloaded += (sender, e) => Settings.Default.PropertyChanged -= Settings_PropertyChanged;
        }

        /// <summary>
        /// The user moved a band.
        /// </summary>
        public event EventHandler SliderValueChanged;

        /// <summary>
        /// The pointer entered a band's thumb.
        /// </summary>
        public event MouseEventHandler EqualizerSliderThumbEnter;

        /// <summary>
        /// Sets all 31 bands; the equalizer counts as unchanged again.
        /// </summary>
        public void UpdateSliderValues(Collection<double> values)
        {
            SetValues(i => values[i]);
            isChanging = false;
        }

        /// <summary>
        /// The band values for the engine: all 31, or for 10 the basic bands.
        /// </summary>
        public float[] GetBandListFor(int count)
        {
            int[] bands = count == BandCount ? Enumerable.Range(0, BandCount).ToArray() : BasicBands;
            return bands.Select(band => (float)sliders[band].Value).ToArray();
        }

        /// <summary>
        /// True once the user has moved a band since the last UpdateSliderValues.
        /// </summary>
        public bool IsChanging()
        {
            return isChanging;
        }

        /// <summary>
        /// Shifts every band by the wave slider's move, within the bands' range.
        /// </summary>
        public void WaveSliderChanged(double newValue, double oldValue)
        {
            double shift = newValue - oldValue;
            SetValues(i => Math.Max(-Range, Math.Min(Range, sliders[i].Value + shift)));
        }

        /// <summary>
        /// Saves the 31 bands under the name; true when a new preset was added.
        /// </summary>
        public bool AddOrUpdateEqualizer(string name, int id)
        {
            return DatabaseController.AddOrUpdatePreset(name, id, sliders.Select(slider => slider.Value).ToList());
        }

        private void SetValues(Func<int, double> valueOf)
        {
            isUpdating = true;
            for (int i = 0; i < BandCount; i++)
            {
                sliders[i].Value = valueOf(i);
            }

            isUpdating = false;
        }

        private void ShowLayout()
        {
            bool isAdvanced = Settings.Default.IsAdvanced;
            for (int i = 0; i < BandCount; i++)
            {
                sliders[i].Visibility = isAdvanced || BasicBands.Contains(i) ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        private void Settings_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(Settings.IsAdvanced))
            {
                ShowLayout();
            }
        }

        private void Slider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (!isUpdating)
            {
                isChanging = true;
                SliderValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        private void Slider_Loaded(object sender, RoutedEventArgs e)
        {
            Slider slider = (Slider)sender;
            if (slider.Template.FindName("PART_Track", slider) is Track track && track.Thumb != null)
            {
                track.Thumb.MouseEnter -= Thumb_MouseEnter;
                track.Thumb.MouseEnter += Thumb_MouseEnter;
            }
        }

        private void Thumb_MouseEnter(object sender, MouseEventArgs e)
        {
            EqualizerSliderThumbEnter?.Invoke(this, e);
        }
    }
}
