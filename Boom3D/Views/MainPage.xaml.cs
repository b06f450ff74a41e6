/*
 * Code-behind for the main page, which links the audio engine's static API to the page's controls
 * for volume, output device, effects and equalizer. Engine volume and device changes arrive
 * through callbacks, are marshalled onto the UI thread, and are written into the slider and device
 * list. User changes flow back through SetVolume, SetMute, SetDefaultOutputDevice, SetEffect and
 * the equalizer setters. Most handlers read and write Settings.Default flags, and the last chosen
 * effect is kept in a static field so it can be reapplied after a device switch or when the master
 * switch turns back on. Hints are shown once each, tracked by persisted visibility flags.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using IxmeRia;
using System.Timers;
using System.Windows.Input;
using IxmeRia.Properties;
using System.Diagnostics;
using static IxmeRia.BoomEngine;
using System.Windows.Threading;
using IxmeRia.BoomEngineSDK;

namespace Boom3D.Views
{
	public partial class MainPage
	{
        /// <summary>
        /// Both callback delegates are kept in fields so they stay referenced for as long as the
        /// page exists after registration with the engine.
        /// </summary>
        private VolumeCallback callback;
        private DeviceNotificationCallback deviceCallback;
        private System.Windows.Media.MediaPlayer mediaPlayer;
        /// <summary>
        /// Set once the user has accepted the warning in WaveSlider_ValueChanged. Cancel and
        /// confirm clear it, so the warning returns for the next edit.
        /// </summary>
        private bool IsAllowedToChange;

		public MainPage()
		{
			InitializeComponent();
			Loaded += MainPage_Loaded;
			mediaPlayer = new System.Windows.Media.MediaPlayer();

            // The slider and device list are filled from the engine before the callbacks are
            // registered, so the page starts in step with the current state.
            UpdateVolume(BoomEngine.GetVolume() * 100, BoomEngine.GetMute());
            UpdateDeviceList(BoomEngine.GetDefaultOutputDevice());

            deviceCallback = new DeviceNotificationCallback(index =>
            {
                // Engine notifications are run on the page's dispatcher because they touch
                // controls that only the UI thread may change.
                Dispatcher.Invoke(() =>
                {
                    UpdateDeviceList(index);
                });
            });

            BoomEngine.RegisterDeviceCallback(deviceCallback);

            callback = new VolumeCallback((value, isMute) =>
            {
                SystemVolumeSlider.Dispatcher.Invoke(() =>
                {
                    UpdateVolume(value, isMute);

                });
            });

            BoomEngine.RegisterVolumeCallback(callback);
        }

        #region "---- Volume ----"

        /// <summary>
        /// The slider is always set from the engine's current volume. Because of that, the integer
        /// comparison in SystemVolumeSlider_ValueChanged finds no difference and does not write the
        /// value back.
        /// </summary>
        private void UpdateVolume(float value, bool isMute)
        {
            SystemVolumeSlider.Value = BoomEngine.GetVolume() * 100;

            if (isMute)
            {
                SetMute(true);
            }
            else
            {
                // Only the icon follows an unmute, so the engine's own report isn't echoed back.
                volumeButton.ImageUri = Helper.GetVolumeImageByValue(SystemVolumeSlider.Value);
            }
        }

        /// <summary>
        /// The list is rebuilt from scratch. Clearing it leaves SelectedIndex at -1, so any
        /// non-negative index differs and is reselected. For example, index 2 gives -1 != 2, so
        /// item 2 is selected and the headphone notice is refreshed. An index of -1 leaves the list
        /// unselected and skips UpdateOutputType.
        /// </summary>
        private void UpdateDeviceList(int index)
        {
            OutputDevices.Items.Clear();
            int count = BoomEngine.GetOutputDeviceCount();

            for (int i = 0; i < count; ++i)
            {
                OutputDevices.Items.Add(BoomEngine.GetOutputDeviceNameAtIndex(i));
            }

            if (OutputDevices.SelectedIndex != index)
            {
                OutputDevices.SelectedIndex = index;
                UpdateOutputType();
            }
        }

        private void UpdateOutputType()
        {
            // The connect-headphone notice is hidden by opacity only, so it keeps its layout space
            // in both states.
            if (BoomEngine.IsHeadphonePluggedIn())
            {
                connectHeadphone.Opacity = 0;
            }
            else
            {
                connectHeadphone.Opacity = 1;
            }
        }

        #endregion

        #region "---- Interactions / Navigations ----"

        /// <summary>
        /// If the master switch is off at startup, the overlay snapshot is taken once the grid has
        /// loaded and can be rendered.
        /// </summary>
        private void MainGrid_Loaded(object sender, RoutedEventArgs e)
        {
            ShowDisableOverlay();
        }

        private void SurroundScreenObj_DoneClicked(object sender, RoutedEventArgs e)
        {
            SurroundButtonObj.IsSpeakerOff = Helper.IsAnySpeakerOff;
        }

        private void MainPage_Loaded(object sender, RoutedEventArgs e)
        {
            // Called with no preset, so only the equalizer placeholder is refreshed and the slider
            // values are left alone.
            UpdateDropDown();
        }

        private void ShutdownButton_Click(object sender, RoutedEventArgs e)
        {
			if (ShouldNavigate())
			{
				Chrome.HideWindow();
			}
        }

		/// <summary>
		/// Guards every navigation away from the page. While the preset dropdown is in edit mode,
		/// the user must confirm. Yes leaves edit mode and restores the selected preset's slider
		/// values before allowing navigation. No blocks it.
		/// </summary>
		private bool ShouldNavigate()
		{
			if (EqualizerDropDown.IsEditable)
			{
				if (MessageBox.Show("Your preset values are not yet saved. Do you want to continue?", 
					"Warning", MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.Yes)
				{
					EqualizerDropDown.IsEditable = false;
					CancelEqualizerChange();
					return true;
				}
				return false;
			}
			return true;
		}

        private void MinimizeButton_Click(object sender, RoutedEventArgs e)
        {
			Chrome.Minimize();
        }

        private void TitleBar_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
			Chrome.DragMoveWindow();
        }

        #endregion

        #region "---- Equalizer -----"

        private void DropDownObject_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The wave slider is reset before new preset values load. This reset happens while the
            // mouse is not over the slider, so WaveSlider_ValueChanged ignores it.
            WaveSlider.Value = 0;

            // The sender must be a ListBox. A selected item that is not a DropDownModel becomes
            // null, and only the placeholder is refreshed.
            UpdateDropDown(((ListBox)sender).SelectedItem as DropDownModel);

            InitEqualizer();
        }

        private void DropDownObject_CancelButtonClicked(object sender, RoutedEventArgs e)
        {
            CancelEqualizerChange();
        }

        /// <summary>
        /// Discards unsaved edits by reloading the selected preset's values into the sliders and
        /// sending them to the engine again.
        /// </summary>
        private void CancelEqualizerChange()
        {
            WaveSlider.Value = 0;

            IsAllowedToChange = false;
            DropDownModel model = EqualizerDropDown.EQList.SelectedItem as DropDownModel;
            Equalizers.UpdateSliderValues(model.Values);
            SetEqualizerEffect();
        }

        private void DropDownObject_ConfirmButtonClicked(object sender, RoutedEventArgs e)
        {
            AddEqualizer();
            IsAllowedToChange = false;
        }

        private void EqualizerDropDown_EditBoxKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                AddEqualizer();
            }
        }

        /// <summary>
        /// Saves the text typed in the dropdown as a preset, with an id of item count plus 1000.
        /// With 12 items the id is 1012. The tray window's list is refreshed so both lists match.
        /// When the save call returns true, the last item is selected. Otherwise the previous
        /// selection is restored.
        /// </summary>
        private void AddEqualizer()
        {
            WaveSlider.Value = 0;

            int prevIndex = EqualizerDropDown.SelectedIndex;
            bool updated = Equalizers.AddOrUpdateEqualizer(EqualizerDropDown.Text, EqualizerDropDown.EQList.Items.Count + 1000);
            EqualizerDropDown.UpdateItems();
            TrayWindowView.UpdateDropdownItems();

            if (updated)
            {
                EqualizerDropDown.SelectedIndex = EqualizerDropDown.EQList.Items.Count - 1;
            }
            else
            {
                EqualizerDropDown.SelectedIndex = prevIndex;
            }

            EqualizerDropDown.EditBoxVisibility(false);
        }

        private void WaveSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Only changes made with the mouse over the slider count. Resets done in code, such as
            // those in the preset handlers, are ignored here.
            if(!WaveSlider.IsMouseOver)
            {
                return;
            }
            
            // While the equalizer reports a change in progress, the first move only shows the
            // warning and sets the permission flag. That move is not passed to WaveSliderChanged,
            // but the current bands are still sent to the engine below.
            if (Equalizers.IsChanging() && !IsAllowedToChange)
            {
                if (MessageBox.Show("Equalizer will loose its proportions.", "Warning", MessageBoxButton.OK, MessageBoxImage.Exclamation) == MessageBoxResult.OK)
                {
                    IsAllowedToChange = true;
                }
            }
            else
            {
                Equalizers.WaveSliderChanged(e.NewValue, e.OldValue);
            }
            SetEqualizerEffect();
		}

        #endregion

        #region "----- Boom Audio Effects -----"

        /// <summary>
        /// With the master switch on, the stored effect is reapplied and the overlay is cleared.
        /// With it off, the effect and equalizer are switched off in the engine and the greyed
        /// overlay is drawn.
        /// </summary>
        private void BoomAudioEffectButton_IsOnChanged(object sender, EventArgs e)
		{
            if(Settings.Default.IsBoomAudioOn)
            {
                InitEffectAndEqualizer(SelectedEffect);
                DisableOverlayImage.Source = null;
            }
            else
            {
                DisableBoomEffects();
                ShowDisableOverlay();
            }
		}

        private void ShowDisableOverlay()
        {
            // The overlay is a JPG snapshot of MainGrid, taken at that moment, so later changes to
            // the grid do not show through it until it is cleared.
            if (!Settings.Default.IsBoomAudioOn)
            {
                DisableOverlayImage.Source = Helper.GetJpgImage(MainGrid);
            }
        }

		#endregion

		#region "----- Boom Effects -----"

        /// <summary>
        /// Surround, fidelity, night mode and spatial are mutually exclusive. Turning one on clears
        /// the other three flags before its effect is applied. Turning one off applies Effect.None.
        /// </summary>
        private void SurroundButton_IsOnChanged(object sender, EventArgs e)
        {
            SurroundButtonObj.IsSpeakerOff = Helper.IsAnySpeakerOff;
            if (Settings.Default.Is3DSurroundOn)
            {
                Settings.Default.IsFidelityOn = Settings.Default.IsSpatialOn = Settings.Default.IsNightModeOn = false;
                // The surround hint appears only the first time surround is turned on, because the
                // persisted flag is cleared straight away.
                if (Settings.Default.SurroundHintVisibility)
                {
                    SurroundHint.Visibility = Visibility.Visible;
                    Settings.Default.SurroundHintVisibility = false;
                }
            }
            InitEffectAndEqualizer(Settings.Default.Is3DSurroundOn ? BoomEngine.Effect.SurroundMusic : BoomEngine.Effect.None);
        }

        private void AmbienceButton_IsOnChanged(object sender, EventArgs e)
        {

        }

        private void FidelityButton_IsOnChanged(object sender, EventArgs e)
        {
            if(Settings.Default.IsFidelityOn)
            {
                Settings.Default.IsSpatialOn = Settings.Default.IsNightModeOn = Settings.Default.Is3DSurroundOn = false;
            }

            InitEffectAndEqualizer(Settings.Default.IsFidelityOn ? BoomEngine.Effect.BoomRealTone : BoomEngine.Effect.None);
        }

        private void NightButton_IsOnChanged(object sender, EventArgs e)
        {
            if (Settings.Default.IsNightModeOn)
            {
                Settings.Default.IsFidelityOn = Settings.Default.IsSpatialOn = Settings.Default.Is3DSurroundOn = false;
            }
            InitEffectAndEqualizer(Settings.Default.IsNightModeOn ? BoomEngine.Effect.BoomAlways : BoomEngine.Effect.None);
        }

        private void SpatialButton_IsOnChanged(object sender, EventArgs e)
        {
            if (Settings.Default.IsSpatialOn)
            {
                Settings.Default.IsFidelityOn = Settings.Default.IsNightModeOn = Settings.Default.Is3DSurroundOn = false;
            }
            InitEffectAndEqualizer(Settings.Default.IsSpatialOn ? BoomEngine.Effect.SurroundWidth : BoomEngine.Effect.None);
        }

        private void PitchButton_IsOnChanged(object sender, EventArgs e)
        {
        }

        private void SurroundButton_On3DSoundButtonPressed(object sender, EventArgs e)
        {
            _3DScreenGrid.Visibility = Visibility.Visible;
            SurroundScreenObj.AnimateHelperText();

            // Unlike the surround hint, this flag is cleared only when the hint itself is clicked,
            // so the hint keeps reappearing until then.
            if(Settings.Default.SurroundScreenHintVisibility)
            {              
                SurroundScreenHint.Visibility = Visibility.Visible;
            }
        }

        #endregion

        #region "----- Intensity / Strength -----"

        /// <summary>
        /// All four intensity handlers feed the same engine value, SetEffectValue. Whichever
        /// control changed last sets the strength of the active effect.
        /// </summary>
        private void SurroundButtonObj_ValueChanged(object sender, EventArgs e)
        {
            UpdateIntensity(Settings.Default.SurroundValue);
        }

        private void FidelityButton_ValueChanged(object sender, EventArgs e)
        {
            UpdateIntensity(Settings.Default.FidelityValue);

        }

        private void SpatialButton_ValueChanged(object sender, EventArgs e)
        {
            UpdateIntensity(Settings.Default.SpatialValue);
        }

        private void NightModeButton_ValueChanged(object sender, EventArgs e)
        {
            UpdateIntensity(Settings.Default.NightModeValue);
        }

        #endregion

        private void SettingsButton_Click(object sender, RoutedEventArgs e)
        {
			if (ShouldNavigate())
			{
				Chrome.Navigate("/Views/SettingsView.xaml", UriKind.RelativeOrAbsolute);
			}
        }

        private void AboutButton_Click(object sender, RoutedEventArgs e)
        {
			if (ShouldNavigate())
			{
				Chrome.Navigate("/Views/AboutView.xaml", UriKind.RelativeOrAbsolute);
			}
		}

        private void EqualizerTIButton_IsOnChanged(object sender, EventArgs e)
		{
            InitEqualizer(); 
            UpdateEqualizerPlaceholder();
		}
        	
        private void BoomEqualizer_SliderValueChanged(object sender, EventArgs e)
        {
            SetEqualizerEffect();
		}

        private void QuitButton_Click(object sender, RoutedEventArgs e)
        {
            TrayWindowView.Exit();
        }

        /// <summary>
        /// The click handler also resends the bands, because switching between basic and advanced
        /// changes how many bands are sent.
        /// </summary>
        private void AdvancedCheckBox_Click(object sender, RoutedEventArgs e)
        {
            ToggleEqualizerType();
            SetEqualizerEffect();
        }

        #region "----- Effect / Equalizer -----"

        /// <summary>
        /// Static, so the chosen effect is shared by every instance of the page and survives
        /// navigating away and back.
        /// </summary>
        private static IxmeRia.BoomEngine.Effect SelectedEffect;

        /// <summary>
        /// The effect is recorded even while the master switch is off, so turning the switch on
        /// later applies it. The equalizer is always reinitialised afterwards.
        /// </summary>
        private void InitEffectAndEqualizer(Effect effect)
        {
			SelectedEffect = effect;
            if(Settings.Default.IsBoomAudioOn)
            {
                SetEffect(SelectedEffect);
            }
            InitEqualizer();
        }

        /// <summary>
        /// The order matters. The on/off state is set first, then the basic or advanced type, and
        /// last the band values for that type.
        /// </summary>
        private void InitEqualizer()
        {
            ToggleEqualizerState();
            ToggleEqualizerType();
            SetEqualizerEffect();
        }

        private void UpdateDropDown(DropDownModel dropDownModel = null)
        {
            if (dropDownModel != null)
            {
                Equalizers.UpdateSliderValues(dropDownModel.Values);
            }

            UpdateEqualizerPlaceholder(); 
        }

        /// <summary>
        /// The placeholder image and text colour follow the equalizer flag. The on image gets
        /// lighter text and the off image gets dimmer text.
        /// </summary>
        private void UpdateEqualizerPlaceholder()
        {
            if (Settings.Default.IsEqualizerOn)
            {
                BitmapImage img = new BitmapImage(new Uri("pack://application:,,,/Boom3D;component/Assets/Placeholder_on.png", UriKind.RelativeOrAbsolute));
                EqDisabledTB.Foreground = new SolidColorBrush(Color.FromRgb(195, 202, 212));
                BackgroundGrid.Background = new ImageBrush(img) { Stretch = Stretch.None };
            }
            else
            {
                BitmapImage img = new BitmapImage(new Uri("pack://application:,,,/Boom3D;component/Assets/Placeholder_off.png", UriKind.RelativeOrAbsolute));
                EqDisabledTB.Foreground = new SolidColorBrush(Color.FromRgb(120, 132, 141));
                BackgroundGrid.Background = new ImageBrush(img) { Stretch = Stretch.None };
            }

        }

        /// <summary>
        /// Nothing is sent while no preset is selected. Advanced mode sends 31 bands and basic mode
        /// sends 10, taken from the equalizer control for that count.
        /// </summary>
        private void SetEqualizerEffect()
        {
            if (EqualizerDropDown == null) return;

            if (EqualizerDropDown.SelectedIndex >= 0)
            {
                float[] bandList;
                int bandCount;

                if (Settings.Default.IsAdvanced)
                {
                    bandCount = 31;
                    bandList = Equalizers.GetBandListFor(bandCount);
                }
                else
                {
                    bandCount = 10;
                    bandList = Equalizers.GetBandListFor(bandCount);
                }

                SetEqualizer(bandList, bandCount);
            }
        }

        private static void UpdateIntensity(double intensityValue = 0)
        {
            SetEffectValue((float)intensityValue);
        }

        private static void ToggleEqualizerType()
        {
            SetEqualizerType(Settings.Default.IsAdvanced ? EqualizerType.Advanced : EqualizerType.Basic);
        }

        private static void ToggleEqualizerState()
        {
            // The engine equalizer is on only when both the equalizer flag and the master switch
            // are on.
            SetEqualizerState(!Settings.Default.IsEqualizerOn || !Settings.Default.IsBoomAudioOn ? State.Off : State.On);
        }

        /// <summary>
        /// Used when the master switch turns off. SelectedEffect is left untouched so it can be
        /// restored.
        /// </summary>
        private static void DisableBoomEffects()
        {
            SetEffect(BoomEngine.Effect.None);
            SetEqualizerState(State.Off);
        }

        #endregion

        private void MoreButton_Click(object sender, RoutedEventArgs e)
        {
            MoreMenu.IsOpen = true;
        }

        private void AdvancedCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            SetEqualizerType(EqualizerType.Advanced);
        }

        private void AdvancedCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            SetEqualizerType(EqualizerType.Basic);
        }

        /// <summary>
        /// Opens the feedback page in the default browser through the shell.
        /// </summary>
        private void FeedbackButton_Click(object sender, RoutedEventArgs e)
        {
            Process.Start(new ProcessStartInfo(@"https://www.surveymonkey.com/r/Boom_Windows") { UseShellExecute = true });
        }

        #region "---- Output Devices ----"

        private void OutputDeviceCB_SelectionChanged(object sender, SelectionChangedEventArgs e)             
        {
            // After a device switch the headphone notice and the current effect are reapplied for
            // the new output. Clearing the list leaves no selection and no device to switch to.
            if (OutputDevices.SelectedIndex < 0)
            {
                return;
            }
            SetDefaultOutputDevice(OutputDevices.SelectedIndex);
            UpdateOutputType();
            InitEffectAndEqualizer(SelectedEffect);
        }

        #endregion

        #region "---- System Volume ----"

        /// <summary>
        /// Cleared and set again around the feedback sound, inside one synchronous block on the UI
        /// thread.
        /// </summary>
        bool IsSound = true;
        private void SystemVolumeSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)        
        {
            // Dragging the slider while muted unmutes. A change made in code while the mouse is
            // elsewhere leaves mute alone.
            if (GetMute() && SystemVolumeSlider.IsMouseOver)
            {
                BoomEngine.SetMute(false);
            }

            // Both sides are truncated to whole percent, so the engine is written only when the
            // percentage really differs. For example, an engine volume of 0.456 gives 45, and a
            // slider value of 45.6 also gives 45, so nothing is sent.
            if ((int)(GetVolume() * 100) != (int)SystemVolumeSlider.Value)
            {
                float value = (float)SystemVolumeSlider.Value / 100;
                SetVolume(value);
                Settings.Default.SystemVolume = (float)SystemVolumeSlider.Value;

                // The feedback sound plays at the new volume, and only for mouse-driven changes
                // when audio feedback is enabled in settings.
                mediaPlayer.Volume = value;
                if (IsSound && Settings.Default.IsAudioFeedbackOn && SystemVolumeSlider.IsMouseOver)
                {
                    IsSound = false;
                    mediaPlayer.Open(new Uri(App.StartupLocation + "Media/volume_level_audio.mp3"));
                    mediaPlayer.Position = TimeSpan.FromSeconds(0);
                    mediaPlayer.Play();
                    IsSound = true;
                }
            }

            volumeButton.ImageUri = Helper.GetVolumeImageByValue(SystemVolumeSlider.Value);
        }

        /// <summary>
        /// Toggles the device popup and scrolls the current device into view so it can be seen in a
        /// long list.
        /// </summary>
        private void OutputDevicesButton_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            OutputDevicesPopup.IsOpen = !OutputDevicesPopup.IsOpen;
            OutputDevices.ScrollIntoView(OutputDevices.SelectedItem);
        }

        private void VolumeButton_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            SetMute(!GetMute());
        }

        /// <summary>
        /// When muted, -1 is passed to the icon helper in place of a slider value. When unmuted,
        /// the icon follows the slider. Either way the engine is updated last.
        /// </summary>
        void SetMute(bool isMute)
        {
            if (isMute)
            {
                volumeButton.ImageUri = Helper.GetVolumeImageByValue(-1);
            }
            else
            {
                volumeButton.ImageUri = Helper.GetVolumeImageByValue(SystemVolumeSlider.Value);
            }
            BoomEngine.SetMute(isMute);
        }

        #endregion

        #region "----- Hints -----"

        /// <summary>
        /// Starts the first-run hint chain. Dismissing the speaker-type hint shows the
        /// output-device hint, and dismissing that one shows the surround-button hint.
        /// </summary>
        private void SpeakerTypeHint_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Settings.Default.SpeakerTypeHintVisibility = false;
            OutputDeviceHint.Visibility = Visibility.Visible;
        }

        private void SurroundHint_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            SurroundHint.Visibility = Visibility.Hidden;
        }

        private void SurroundScreenHint_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Settings.Default.SurroundScreenHintVisibility = false;
            SurroundScreenHint.Visibility = Visibility.Hidden;
        }

        private void OutputDeviceHint_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            OutputDeviceHint.Visibility = Visibility.Hidden;
            SurroundButtonHint.Visibility = Visibility.Visible;
        }

        private void SurroundButtonHint_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            SurroundButtonHint.Visibility = Visibility.Hidden;
        }

		#endregion

		#region "----- GIF -----"

		/// <summary>
		/// Here true means the edit hint has been dismissed. The slider-thumb handler shows the
		/// hint and animation only while the flag is false.
		/// </summary>
		private void CloseGifButton_Click(object sender, RoutedEventArgs e)
		{
			EditEqHint.Visibility = Visibility.Hidden;
			Settings.Default.EditEqHintVisibility = true;
			GIFCtrl.StopAnimate();
		}

		private void Equalizers_EqualizerSliderThumbEnter(object sender, System.Windows.Input.MouseEventArgs e)
		{
			if (!Settings.Default.EditEqHintVisibility)
			{
				EditEqHint.Visibility = Visibility.Visible;
				GIFCtrl.StartAnimate();
            }
        }

		/// <summary>
		/// Any text change in the equalizer popup takes the preset dropdown out of edit mode.
		/// </summary>
		private void Equalizers_PopupTextChanged(object sender, TextChangedEventArgs e)
		{
            EqualizerDropDown.IsEditable = false;
		}

        #endregion        
    }
}
