/*
 * Tray window that owns the notification icon, the global hotkeys and the main Chrome window, and
 * holds app-wide state in static fields. The constructor sets the static TrayWindow, creates the
 * Chrome window and hooks the icon, deactivation and screen-change events. OnSourceInitialized
 * then, once a window handle exists, registers Ctrl+Q and the saved hotkeys and shows Chrome.
 * After that it runs the trial check. GetActionById turns hotkey ids into this window's methods,
 * so it needs TrayWindow to be set first. Exit removes the tray icon and shuts the app down;
 * OnClosed disposes the hotkeys.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows;
using System.Windows.Input;
using IxmeRia;
using Settings = IxmeRia.Properties.Settings;
using System.Windows.Forms;
using System.Windows.Interop;
using Point = System.Windows.Point;

namespace Boom3D.Views
{
    /// <summary>
    /// Interaction logic for TrayWindowView.xaml
    /// </summary>
    public sealed partial class TrayWindowView : IDisposable
    {
        /// <summary>
        /// Set by the constructor. The static Exit, GetActionById and UpdateDropdownItems all read
        /// it.
        /// </summary>
        internal static TrayWindowView TrayWindow = null;
        /// <summary>
        /// Created in OnSourceInitialized and shared with SettingsView, which adds changed hotkeys
        /// to it.
        /// </summary>
        internal static GlobalHotkeys _globalHotkeys = null;
        internal static ObservableCollection<HotkeyModel> HotkeyList = new ObservableCollection<HotkeyModel>();
        private ExtendedNotifyIcon extendedNotifyIcon;
        /// <summary>
        /// Gap in device-independent units kept between the window and the right and bottom edges
        /// of the work area.
        /// </summary>
        public const double NOTIFYICON_PADDING = 20;
        /// <summary>
        /// Tracks which visual state MainGrid is in, so the drop-down click can toggle between the
        /// two.
        /// </summary>
        bool IsExpanded = false;

        public TrayWindowView()
        {
            InitializeComponent();
            Chrome._Window = new Chrome();
            extendedNotifyIcon = new ExtendedNotifyIcon();
            TrayWindow = this;
            Deactivated += TrayWindowView_Deactivated;
            extendedNotifyIcon.MouseClick += ExtendedNotifyIcon_MouseClick;
            SystemParameters.StaticPropertyChanged += SystemParameters_StaticPropertyChanged;
            // A closed WPF window cannot be shown again, so Chrome_Closed puts a new instance in
            // its place.
            Chrome._Window.Closed += Chrome_Closed;
            SetNotifyIcon();
            SetWindowToBottomRightOfScreen();
            NativeMethods.SetForegroundWindow(new WindowInteropHelper(Chrome._Window).Handle);
        }

        private void Chrome_Closed(object sender, System.EventArgs e)
        {
            // The handler is attached again to each new Chrome instance so that every later close
            // is also replaced.
            Chrome._Window = new Chrome();
            Chrome._Window.Closed += Chrome_Closed;
        }

        internal static void UpdateDropdownItems()
        {
            TrayWindow.EqualizerDropDownObj.UpdateItems();
        }

        /// <summary>
        /// Losing focus hides the tray window and collapses the equalizer drop-down, so it reopens
        /// in the normal state.
        /// </summary>
        void TrayWindowView_Deactivated(object sender, EventArgs e)
        {
            Hide();
            SetWindowStateNormal();
        }

        /// <summary>
        /// Call the dispose method from the Window.Closed event instead of dispose because this ensures the program is closed first then
        /// the GlobalHotkeys class is disposed which is required.
        /// </summary>
        protected override void OnClosed(System.EventArgs e)
        {
            base.OnClosed(e);

            if (_globalHotkeys != null)
            {
                _globalHotkeys.Dispose();
            }
        }


        /// <summary>
        /// Very important - the source needs to be initialised or the window handle will be null and therefore will cause problems
        /// </summary>
        protected override void OnSourceInitialized(System.EventArgs e)
        {
            base.OnSourceInitialized(e);
            _globalHotkeys = new GlobalHotkeys(this);
            // Ctrl+Q with id 9008 is registered before the saved list. It is not shown among the
            // five settings boxes.
            _globalHotkeys.Add(new HotkeyModel[] {
                new HotkeyModel(9008, ModifierKeys.Control, Key.Q, Exit),
            });

            HotkeyList = new HotkeyViewModel().Items;
            AssignHotkeys();
            // The tray window is hidden at start and the main Chrome window is shown in its place.
            Hide();
            Chrome._Window.Show();

            // The counter moves forward by at most one day for each start on a day that differs
            // from it. For example, a counter on the 5th at a start on the 9th becomes the 6th.
            if (Settings.Default.ExpiryCounter.Date != DateTime.UtcNow.Date)
            {
                Settings.Default.ExpiryCounter = Settings.Default.ExpiryCounter.Date.AddDays(1);
            }
            // The trial ends when the advanced counter or today's UTC date reaches ExpiryDate;
            // playback is stopped before the message appears.
            if (Settings.Default.ExpiryCounter.Date >= Settings.Default.ExpiryDate || DateTime.UtcNow.Date >= Settings.Default.ExpiryDate)
            {
                BoomEngine.Stop();
                MessageBoxResult result = System.Windows.MessageBox.Show("Demo Trial Expired", "Trial Expired");
                if (result == MessageBoxResult.OK || result == MessageBoxResult.Cancel)
                {
                    Exit();
                }
            }
        }

        /// <summary>
        /// Assign Hotkey Actions to Hotkeys
        /// </summary>
        static void AssignHotkeys()
        {
            foreach (HotkeyModel hotkey in HotkeyList)
            {
                _globalHotkeys.Add(new HotkeyModel[]
                {
                    new HotkeyModel(hotkey.Id, hotkey.Modifiers, hotkey.Key, GetActionById(hotkey.Id))
                });
            }
        }

        /// <summary>
        /// Maps ids 9000 to 9004 to the tray actions and 9008 to Exit. Any other id gives null.
        /// </summary>
        public static Action GetActionById(int id)
        {
            switch (id)
            {
                case 9000:
                    return TrayWindow.ShowMainWindow;

                case 9001:
                    return TrayWindow.BoomAudioToggle;

                case 9002:
                    return TrayWindow.BoomSurroundToggle;

                case 9003:
                    return TrayWindow.BoomEqualizerToggle;

                case 9004:
                    return TrayWindow.SwitchEQPreset;

                case 9008:
                    return Exit;

                default:
                    return null;
            }
        }
        /// <summary>
        /// Steps to the next equalizer preset and wraps to index 1, never 0. For example, with 4
        /// items, index 3 goes to 1, and index 0 goes to 1. The indicator receives the preset
        /// index, not a hotkey id.
        /// </summary>
        void SwitchEQPreset()
        {
            if (Settings.Default.IsBoomAudioOn)
            {
                if (Settings.Default.EqualizerSelectedIndex < EqualizerDropDownObj.EQList.Items.Count - 1)
                {
                    Settings.Default.EqualizerSelectedIndex++;
                }
                else
                {
                    Settings.Default.EqualizerSelectedIndex = 1;
                }

                new HotkeyIndicator(Settings.Default.EqualizerSelectedIndex);
            }
        }

        /// <summary>
        /// The indicator appears only while a preset other than index 0 is selected; the on/off
        /// flag flips in either case.
        /// </summary>
        void BoomEqualizerToggle()
        {
            if (Settings.Default.IsBoomAudioOn)
            {
                Settings.Default.IsEqualizerOn = !Settings.Default.IsEqualizerOn;
                if (Settings.Default.EqualizerSelectedIndex != 0)
                {
                    new HotkeyIndicator(9003);
                }
            }
        }

        void BoomAudioToggle()
        {
            Settings.Default.IsBoomAudioOn = !Settings.Default.IsBoomAudioOn;
            new HotkeyIndicator(9001);
        }

        /// <summary>
        /// This toggle, like the equalizer and preset hotkeys, does nothing while Boom audio is
        /// off.
        /// </summary>
        void BoomSurroundToggle()
        {
            if (Settings.Default.IsBoomAudioOn)
            {
                Settings.Default.Is3DSurroundOn = !Settings.Default.Is3DSurroundOn;
                new HotkeyIndicator(9002);
            }
        }

        void SetWindowToBottomRightOfScreen()
        {
            SetPosition();
        }

        /// <summary>
        /// For example, a 1920x1040 work area and a 300x400 window give Left 1600 and Top 620.
        /// </summary>
        void SetPosition()
        {
            this.Left = SystemParameters.WorkArea.Width - this.Width - NOTIFYICON_PADDING;
            this.Top = SystemParameters.WorkArea.Height - this.Height - NOTIFYICON_PADDING;
        }

        /// <summary>
        /// Any change to a SystemParameters static property repositions the window, which covers
        /// work-area changes such as a taskbar move.
        /// </summary>
        void SystemParameters_StaticPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            SetPosition();
        }

        void SetNotifyIcon()
        {
            //Load Notify Icon Icon Resource
            System.IO.Stream stream = System.Windows.Application.GetResourceStream(new Uri("pack://application:,,,/Assets/boom.ico")).Stream;
            // The icon comes from the packed Assets/boom.ico resource.
            this.extendedNotifyIcon.TargetNotifyIcon.Icon = new Icon(stream);
        }

        void ExtendedNotifyIcon_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Only left clicks are handled. Each click toggles visibility, and hiding also
            // collapses the drop-down.
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                if (this.IsVisible)
                {
                    //Minimize to Tray - LeftClick
                    Hide();
                    SetWindowStateNormal();
                }
                else
                {
                    //Show from Tray - LeftClick
                    TrayWindow.Focus();
                    Show();
                }
            }
        }

        void ShowBoomButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            ShowMainWindow();
        }


        /// <summary>
        /// Sets Normal state after Show and Activate so a minimized Chrome window is restored, then
        /// asks Windows to bring it to the foreground.
        /// </summary>
        void ShowMainWindow()
        {
            Chrome._Window.Show();
            Chrome._Window.Activate();
            Chrome._Window.WindowState = WindowState.Normal;
            NativeMethods.SetForegroundWindow(new WindowInteropHelper(Chrome._Window).Handle);
        }

        void QuitButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Exit();
        }

        internal static void Exit()
        {
            // The tray icon is disposed before shutdown so it is removed from the notification
            // area.
            TrayWindow.extendedNotifyIcon.Dispose();
            System.Windows.Application.Current.Shutdown();
        }

        void EqualizerDropDown_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (IsExpanded)
            {
                SetWindowStateNormal();
            }
            else
            {
                SetWindowStateExpanded();
            }
        }

        void SetWindowStateExpanded()
        {
            VisualStateManager.GoToElementState(MainGrid, "DropDownExpanded", true);
            IsExpanded = true;
        }

        void SetWindowStateNormal()
        {
            VisualStateManager.GoToElementState(MainGrid, "DropDownNormal", true);
            IsExpanded = false;
        }

        #region IDisposable Members

        public void Dispose()
        {
            this.extendedNotifyIcon.Dispose();
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
