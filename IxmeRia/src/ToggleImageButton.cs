using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace IxmeRia
{
    /// <summary>
    /// An on/off switch that a click flips. It is no ButtonBase, so a click on it inside a list
    /// still selects the list's item.
    /// </summary>
    public class ToggleImageButton : Control
    {
        public static readonly DependencyProperty IsOnProperty = DependencyProperty.Register(
            "IsOn", typeof(bool), typeof(ToggleImageButton),
            new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnIsOnPropertyChanged));

        private bool isPressed;

        static ToggleImageButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ToggleImageButton), new FrameworkPropertyMetadata(typeof(ToggleImageButton)));
        }

        /// <summary>
        /// Raised on every change of IsOn, once a bound source holds the new value.
        /// </summary>
        public event EventHandler IsOnChanged;

        public bool IsOn
        {
            get { return (bool)GetValue(IsOnProperty); }
            set { SetValue(IsOnProperty, value); }
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            isPressed = true;
        }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);
            if (isPressed)
            {
                isPressed = false;
                SetCurrentValue(IsOnProperty, !IsOn);
            }
        }

        protected override void OnMouseLeave(MouseEventArgs e)
        {
            base.OnMouseLeave(e);
            isPressed = false;
        }

        private static void OnIsOnPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ToggleImageButton button = (ToggleImageButton)d;
            Helper.RaiseAfterSourceUpdate(button, IsOnProperty, button.IsOnChanged);
        }
    }
}
