/*
 * Recolors the template's selection-range rectangle as the slider changes: it is repainted when
 * the template is applied and on each value change. Its fill is one of two diagonal gradients,
 * chosen by which side of Midpoint the value sits. While the control is disabled it is painted
 * flat gray instead. Nothing is painted until OnApplyTemplate has found the rectangle.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;

namespace IxmeRia
{
    [TemplatePart(Name = PartSelectionRangeName, Type = typeof(Rectangle))]
    public class IntensitySlider : ExtendedSlider
    {

        public const string PartSelectionRangeName = "PART_SelectionRange";
        /// <summary>
        /// Null before the template is applied or if the template has no Rectangle by that name;
        /// every painting method returns early then.
        /// </summary>
        private Rectangle PARTSelectionRange;

        static IntensitySlider()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(IntensitySlider), new FrameworkPropertyMetadata(typeof(IntensitySlider)));
        }



        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            PARTSelectionRange = GetTemplateChild(PartSelectionRangeName) as Rectangle;

            IsEnabledChanged += IntensitySlider_IsEnabledChanged;
            // Paints the first gradient at once, because no value change may follow to trigger it.
            UpdateSliderSelectionRange();
        }

        private void IntensitySlider_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (PARTSelectionRange == null)
            {
                return;
            }

            if (!IsEnabled)
            {
                PARTSelectionRange.Fill = new SolidColorBrush(Color.FromRgb(48, 51, 54));
            }
            else
            {
                // Re-enabling rebuilds the gradient from the current Value rather than restoring a
                // saved brush.
                UpdateSliderSelectionRange();
            }
        }

        protected override void OnValueChanged(double oldValue, double newValue)
        {
            base.OnValueChanged(oldValue, newValue);

            UpdateSliderSelectionRange();
        }

        public void UpdateSliderSelectionRange()
        {
            if (PARTSelectionRange == null)
            {
                return;
            }

            // A Value equal to Midpoint takes the upper gradient. Both gradients share the purple
            // stop, so the lower one ends on the color the upper one starts with.
            if (Value < Midpoint)
            {

                PARTSelectionRange.Fill = new LinearGradientBrush
                {
                    StartPoint = new Point(0, 1),
                    EndPoint = new Point(1, 0),
                    GradientStops = new GradientStopCollection
                {
                new GradientStop(Color.FromRgb(0, 178, 204), 0.0),
                new GradientStop(Color.FromRgb(178, 102, 229), 1.0)
                }
                };

            }
            else
            {

                PARTSelectionRange.Fill = new LinearGradientBrush
                {
                    StartPoint = new Point(0, 1),
                    EndPoint = new Point(1, 0),
                    GradientStops = new GradientStopCollection
                {
                new GradientStop(Color.FromRgb(178, 102, 229), 0.0),
                new GradientStop(Color.FromRgb(229, 51, 127), 1.0)
                }
                };
            }
        }

    }
}
