/*
 * Settings page that shows and edits the global hotkeys, picks the playback device and adds or
 * removes a Startup-folder shortcut. Hotkey edits follow one path: the key handler or revert
 * handler builds a HotkeyModel, UpdateKey registers it with TrayWindowView's shared GlobalHotkeys,
 * stores it through HotkeyViewModel, and then reloads the five text boxes from a fresh view model.
 * The window buttons forward to Chrome static helpers. The startup shortcut is created and found
 * through the Windows Script Host COM shortcut object.
 */
using IxmeRia;
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using WshShell = IWshRuntimeLibrary.WshShell;

namespace Boom3D.Views
{
    /// <summary>
    /// Interaction logic for SettingsView.xaml
    /// </summary>
    public partial class SettingsView : Page
    {
        //Constructor
        public SettingsView()
        {
            InitializeComponent();
            // The hotkey boxes are filled from stored values as soon as the page is built, before
            // any user input.
            UpdateHotkeyUI();
        }

        //Event Handling
        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            Chrome.GoBack();
        }

        private void TitleBar_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            Chrome.DragMoveWindow();
        }

        private void MinimizeButton_Click(object sender, RoutedEventArgs e)
        {
            Chrome.Minimize();
        }

        private void ShutdownButton_Click(object sender, RoutedEventArgs e)
        {
            Chrome.HideWindow();
        }

        //Custom Code
        private void UpdateHotkeyUI()
        {
            ObservableCollection<HotkeyModel> items = new HotkeyViewModel().Items;
            HK0.Text = items[0].Combination;
            HK1.Text = items[1].Combination;
            HK2.Text = items[2].Combination;
            HK3.Text = items[3].Combination;
            HK4.Text = items[4].Combination;
        }

        /// <summary>
        /// Only an exact Ctrl+Shift modifier state is accepted, because the test is equality and
        /// not a flag check. For example, Ctrl+Shift+Alt+K or Ctrl+K is ignored, and HK_LostFocus
        /// then puts back the stored text. The sender's Tag must hold the numeric hotkey id.
        /// </summary>
        private void HK_CombinationChanged(object sender, KeyEventArgs e)
        {
            ModifierKeys modifiers = (ModifierKeys)new ModifierKeysConverter().ConvertFromString("Control+Shift");
            int id = Convert.ToInt32((sender as HotkeyUIItem).Tag, CultureInfo.CurrentCulture);

            if (Keyboard.Modifiers == modifiers)
            {
                HotkeyModel newKeyCombination = new HotkeyModel
                {
                    Id = id,
                    Modifiers = Keyboard.Modifiers,
                    Key = e.Key,
                    Action = TrayWindowView.GetActionById(id)
                };

                UpdateKey(newKeyCombination);
            }
        }

        /// <summary>
        /// The order matters: the key is registered live first, then saved, and the refresh comes
        /// last so the boxes show the saved state.
        /// </summary>
        private void UpdateKey(HotkeyModel hotkey)
        {
            TrayWindowView._globalHotkeys.Add(new HotkeyModel[] { hotkey });
            HotkeyViewModel.Update(hotkey);
            UpdateHotkeyUI();
        }

        /// <summary>
        /// Reverting always uses Ctrl+Shift together with the per-id default key from
        /// HotkeyViewModel.
        /// </summary>
        private void HK_RevertClick(object sender, EventArgs e)
        {
            int id = Convert.ToInt32((sender as HotkeyUIItem).Tag, CultureInfo.CurrentCulture);
            Key defaultKey = HotkeyViewModel.GetDefaultKeyById(id);

            HotkeyModel newKeyCombination = new HotkeyModel
            {
                Id = id,
                Modifiers = ModifierKeys.Control | ModifierKeys.Shift,
                Key = defaultKey,
                Action = TrayWindowView.GetActionById(id)
            };

            UpdateKey(newKeyCombination);
        }

        /// <summary>
        /// The list's SelectedIndex is cast straight to the PlaybackDevice enum, so the item order
        /// must match the enum order.
        /// </summary>
        private void OutputDeviceList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            BoomEngine.SetOutputDeviceType
                ((BoomEngine.PlaybackDevice)PlaybackDeviceList.SelectedIndex);
        }

        private void RunOnStartupCB_Click(object sender, RoutedEventArgs e)
        {
            // IsChecked is a nullable bool; the cast assumes the check box is never in its
            // indeterminate state.
            if ((bool)RunOnStartupCB.IsChecked)
            {
                CreateStartupFolderShortcut();
            }
            else
            {
                // Removal goes by target name, not by file name, so it also catches shortcuts to
                // Boom3D.exe that were not created by CreateStartupFolderShortcut.
                DeleteStartupFolderShortcuts("Boom3D.exe");
            }
        }

        public static void CreateStartupFolderShortcut()
        {
            // Create a shortcut to MyApp in Start-up
            WshShell wshShell = new WshShell();

            string startupFolder = Environment.GetFolderPath(Environment.SpecialFolder.Startup);

            // CreateShortcut opens the .lnk at this path, or starts a new one if none exists. Save
            // then writes it, so calling this again overwrites Boom3D.lnk instead of adding a
            // second shortcut.
            IWshRuntimeLibrary.IWshShortcut shortcut = (IWshRuntimeLibrary.IWshShortcut)wshShell.CreateShortcut(startupFolder + @"\Boom3D.lnk");
            shortcut.TargetPath = App.ExecutablePath;
            shortcut.WorkingDirectory = App.StartupPath;
            shortcut.Description = "Boom3D Shortcut";
            shortcut.IconLocation = $@"{App.StartupPath}\boom.ico";
            shortcut.Save();
        }
        /// <summary>
        /// Delete all shortcut files in the directory that point to the target file.
        /// </summary>
        /// <param name="targetExeName"> The name of the file the shortcut is pointing to </param>
        /// <remarks>
        /// For example, if you call this method as follows:
        /// DeleteStartupFolderShortcuts("notepad.exe");
        /// it will delete all the shortcuts to "notepad.exe" in the given (startup) folder.
        /// </remarks>
        public static void DeleteStartupFolderShortcuts(string targetExeName)
        {
            var directory = new DirectoryInfo(Environment.GetFolderPath(Environment.SpecialFolder.Startup));

            foreach (var fileInfo in directory.GetFiles("*.lnk"))
            {
                // The match is a case-insensitive suffix test on the full target path. For
                // example, "C:\Apps\boom3d.EXE" matches "Boom3D.exe".
                if (GetShortcutTargetFile(fileInfo.FullName).EndsWith(targetExeName, StringComparison.InvariantCultureIgnoreCase))
                    File.Delete(fileInfo.FullName);
            }
        }

        /// <summary>
        /// The path that the shortcut file points to.
        /// </summary>
        private static string GetShortcutTargetFile(string shortcutFilename)
        {
            // On an existing .lnk this loads the saved shortcut and only reads its target; nothing
            // is written because Save is not called.
            IWshRuntimeLibrary.IWshShortcut shortcut = (IWshRuntimeLibrary.IWshShortcut)new WshShell().CreateShortcut(shortcutFilename);
            return shortcut.TargetPath;
        }

        /// <summary>
        /// Leaving a hotkey box undoes any text shown by a rejected key press, by reloading the
        /// stored combinations.
        /// </summary>
        private void HK_LostFocus(object sender, RoutedEventArgs e)
        {
            UpdateHotkeyUI();
        }

        /// <summary>
        /// Scrolls the current device into view and gives the list keyboard focus, so arrow keys
        /// work at once.
        /// </summary>
        private void PlaybackDeviceList_Loaded(object sender, RoutedEventArgs e)
        {
            PlaybackDeviceList.ScrollIntoView(PlaybackDeviceList.SelectedItem);
            Keyboard.Focus(PlaybackDeviceList);
        }
    }
}
