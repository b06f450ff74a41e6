/*
 * A user control whose toggle buttons switch single speakers fully on or off through BoomEngine;
 * after each change the master toggle is reset from Helper.IsAnySpeakerOn. A slider passes bass
 * values to the engine only while both the woofer and surround toggles are on. The Done button
 * hides the enclosing grid, then raises DoneClicked.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace IxmeRia
{
	/// <summary>
	/// Interaction logic for SurroundScreen.xaml
	/// </summary>
	public partial class SurroundScreen : UserControl
    {
	    /// <summary>
	    /// Set once the helper-text visual state has been entered, so later calls to
	    /// AnimateHelperText do nothing.
	    /// </summary>
	    private bool isHelperTextShown;

		public SurroundScreen()
		{
		    InitializeComponent();
		}

        public event RoutedEventHandler DoneClicked;

	    private void DoneButton_Click(object sender, RoutedEventArgs e)
	    {
            // The grid is hidden before DoneClicked is raised, and listeners receive the button as
            // sender.
            if (this.Parent != null)
                (Parent as Grid).Visibility = Visibility.Hidden;
            DoneClicked?.Invoke(sender, e);
	    }

		private void IsAnyButtonOn()
		{
		    if (ToggleButton_Man == null) return;
		        
		    // The master toggle mirrors the engine state: it is on if at least one speaker is on,
		    // off otherwise.
		    if (Helper.IsAnySpeakerOn())
		        ToggleButton_Man.IsOn = true;
		    else
		        ToggleButton_Man.IsOn = false;
	    }

		public void AnimateHelperText()
        {
            if (!isHelperTextShown)
            {
                // Passing true for useTransitions lets the state change animate.
                VisualStateManager.GoToElementState(ParentGrid, "VisualStateNormal", true);
                isHelperTextShown = true;
            }
		}

		private static void ToggleSpeaker(BoomEngine.Speaker speakerId, bool isOn)
		{
		    // Convert.ToInt32 maps true to 1 and false to 0, so the speaker volume is 1 when on
		    // and 0 when off.
		    BoomEngine.SetSpeakerVolume(speakerId, Convert.ToInt32(isOn));
		}

		private void ToggleButton_LF_IsOnChanged(object sender, EventArgs e)
		{
		    ToggleSpeaker(BoomEngine.Speaker.FrontLeft, ToggleButton_LF.IsOn);
            IsAnyButtonOn();
        }

		private void ToggleButton_RF_IsOnChanged(object sender, EventArgs e)
		{
		    ToggleSpeaker(BoomEngine.Speaker.FrontRight, ToggleButton_RF.IsOn);
            IsAnyButtonOn();
		}

		private void ToggleButton_LSurround_IsOnChanged(object sender, EventArgs e)
		{
		    ToggleSpeaker(BoomEngine.Speaker.RearLeft, ToggleButton_LSurround.IsOn);
            IsAnyButtonOn();
		}

		private void ToggleButton_RSurround_IsOnChanged(object sender, EventArgs e)
		{
		    ToggleSpeaker(BoomEngine.Speaker.RearRight, ToggleButton_RSurround.IsOn);
            IsAnyButtonOn();
		}

		private void ToggleButton_Tweeter_IsOnChanged(object sender, EventArgs e)
		{
		    ToggleSpeaker(BoomEngine.Speaker.Tweeter, Properties.Settings.Default.IsTweeterOn);
		    IsAnyButtonOn();
		}

		private void ToggleButton_Woofer_IsOnChanged(object sender, EventArgs e)
		{
		    ToggleSpeaker(BoomEngine.Speaker.Woofer, ToggleButton_Woofer.IsOn);
		    IsAnyButtonOn();
		}

		private void BassControlSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
		{
		    // Slider moves made while either toggle is off are dropped and are not replayed when
		    // both turn on.
		    if (ToggleButton_Woofer.IsOn && SurroundToggleButton.IsOn)
		        BoomEngine.SetBassControl((float)e.NewValue);
        }

	    private void SurroundToggleButton_IsOnChanged(object sender, EventArgs e)
	    {
	    }
	}
}
