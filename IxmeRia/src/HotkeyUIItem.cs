/*
 * A left click gives the control keyboard focus. After that, its preview key handler swallows
 * every key press and passes the non-modifier ones, with their original event args, to
 * CombinationChanged subscribers. The revert button is wired up only when an applied template
 * contains that part.
 */
using System;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Controls;
using System.Windows.Input;

namespace IxmeRia
{
    /// <summary>
    /// Shows a hotkey combination. A key pressed in it raises CombinationChanged (a modifier key alone
    /// does not) and types nothing; its revert button raises RevertClick.
    /// </summary>
    [TemplatePart(Name = PartRevertButtonName, Type = typeof(ButtonBase))]
    public class HotkeyUIItem : Control
    {
        public const string PartRevertButtonName = "PART_RevertButton";

        public static readonly DependencyProperty TextProperty = DependencyProperty.Register(
            "Text", typeof(string), typeof(HotkeyUIItem));

        static HotkeyUIItem()
        {
            // The control uses the style keyed by its own type, so its template comes from the
            // theme resources.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(HotkeyUIItem), new FrameworkPropertyMetadata(typeof(HotkeyUIItem)));
        }

        public event KeyEventHandler CombinationChanged;

        public event EventHandler RevertClick;

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // If the template lacks the part, or the part is not a ButtonBase, RevertClick is
            // simply never raised.
            if (GetTemplateChild(PartRevertButtonName) is ButtonBase revertButton)
            {
                revertButton.Click += (sender, e) => RevertClick?.Invoke(this, EventArgs.Empty);
            }
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            Focus();
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            base.OnPreviewKeyDown(e);
            // Handled is set before the modifier check, so a lone Ctrl, Shift, Alt or Win press is
            // swallowed as well.
            e.Handled = true;
            // While Alt is held, WPF reports Key.System and puts the real key in SystemKey. For
            // Alt+F, Key.System arrives here and F is what gets tested.
            Key key = e.Key == Key.System ? e.SystemKey : e.Key;
            switch (key)
            {
                case Key.LeftCtrl:
                case Key.RightCtrl:
                case Key.LeftShift:
                case Key.RightShift:
                case Key.LeftAlt:
                case Key.RightAlt:
                case Key.LWin:
                case Key.RWin:
                    return;
            }

            // Subscribers receive the raw args, in which Key may still be Key.System with the real
            // key in SystemKey.
            CombinationChanged?.Invoke(this, e);
        }
    }
}
