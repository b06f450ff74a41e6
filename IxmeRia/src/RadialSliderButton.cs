/*
 * Two-way bindable on/off and strength properties. Their change callbacks pass the control, the
 * property and the matching event to Helper.RaiseAfterSourceUpdate, which decides when the event
 * fires. SurroundButton builds on this control.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace IxmeRia
{
    /// <summary>
    /// An effect's switch and its strength (0 to 1). IsOnChanged and ValueChanged are raised on every
    /// change, once a bound source holds the new value.
    /// </summary>
    public class RadialSliderButton : Control
    {
        public static readonly DependencyProperty IsOnProperty = DependencyProperty.Register(
            "IsOn", typeof(bool), typeof(RadialSliderButton),
            new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                (d, e) => Helper.RaiseAfterSourceUpdate((RadialSliderButton)d, IsOnProperty, ((RadialSliderButton)d).IsOnChanged)));

        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            "Value", typeof(double), typeof(RadialSliderButton),
            new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                (d, e) => Helper.RaiseAfterSourceUpdate((RadialSliderButton)d, ValueProperty, ((RadialSliderButton)d).ValueChanged)));

        static RadialSliderButton()
        {
            // Derived controls inherit this style key unless they override it, as SurroundButton
            // does.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(RadialSliderButton), new FrameworkPropertyMetadata(typeof(RadialSliderButton)));
        }

        public event EventHandler IsOnChanged;

        public event EventHandler ValueChanged;

        public bool IsOn
        {
            get { return (bool)GetValue(IsOnProperty); }
            set { SetValue(IsOnProperty, value); }
        }

        public double Value
        {
            get { return (double)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }
    }

    /// <summary>
    /// PitchRadialSlider adds no members and does not override the style key, so by default it
    /// takes RadialSliderButton's style.
    /// </summary>
    public class PitchRadialSlider : RadialSliderButton
    {
    }
}
