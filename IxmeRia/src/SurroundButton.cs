using System;
using System.Windows;
using System.Windows.Controls.Primitives;

namespace IxmeRia
{
    /// <summary>
    /// The 3D surround effect's switch and strength, with a button that opens the speaker screen and a
    /// marker shown while a speaker is off.
    /// </summary>
    [TemplatePart(Name = PartSpeakersButtonName, Type = typeof(ButtonBase))]
    public class SurroundButton : RadialSliderButton
    {
        public const string PartSpeakersButtonName = "PART_SpeakersButton";

        public static readonly DependencyProperty IsSpeakerOffProperty = DependencyProperty.Register(
            "IsSpeakerOff", typeof(bool), typeof(SurroundButton));

        static SurroundButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SurroundButton), new FrameworkPropertyMetadata(typeof(SurroundButton)));
        }

        public event EventHandler On3DSoundButtonPressed;

        public bool IsSpeakerOff
        {
            get { return (bool)GetValue(IsSpeakerOffProperty); }
            set { SetValue(IsSpeakerOffProperty, value); }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            if (GetTemplateChild(PartSpeakersButtonName) is ButtonBase speakersButton)
            {
                speakersButton.Click += (sender, e) => On3DSoundButtonPressed?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
