/*
 * Builds the list of five editable hotkeys from the saved settings string and writes single
 * hotkeys back to it. The constructor parses the stored entries once and fills each id with its
 * stored hotkey or a default. Update re-reads the settings, replaces one entry and saves the whole
 * string again. Every hotkey made here has a null Action.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using IxmeRia.Properties;

namespace IxmeRia
{
    /// <summary>
    /// The user's hotkeys 9000 to 9004, kept in Settings.Hotkeys as "id|modifiers|key" entries
    /// separated by ';'. An id with no entry has Control+Shift and its default key.
    /// </summary>
    public class HotkeyViewModel
    {
        private const int FirstId = 9000;
        /// <summary>
        /// Enumerable.Range(FirstId, Count) yields the ids 9000, 9001, 9002, 9003 and 9004.
        /// </summary>
        private const int Count = 5;

        public HotkeyViewModel()
        {
            Dictionary<int, HotkeyModel> stored = Load();
            // Entries stored under ids outside 9000 to 9004 are parsed but left out of Items.
            Items = new ObservableCollection<HotkeyModel>(Enumerable.Range(FirstId, Count).Select(id =>
                stored.TryGetValue(id, out HotkeyModel hotkey)
                    ? hotkey
                    : new HotkeyModel(id, ModifierKeys.Control | ModifierKeys.Shift, GetDefaultKeyById(id), null)));
        }

        public ObservableCollection<HotkeyModel> Items { get; private set; }

        /// <summary>
        /// Stores the hotkey's combination under its id and saves the settings.
        /// </summary>
        public static void Update(HotkeyModel hotkey)
        {
            Dictionary<int, HotkeyModel> stored = Load();
            // Assigning by id replaces any earlier entry for that id rather than adding a second
            // one.
            stored[hotkey.Id] = hotkey;
            // Modifiers are written by their enum names, so Control|Shift is stored as "Control,
            // Shift", which Load's Enum.Parse reads back. For example, id 9001 with Ctrl+Shift+A
            // becomes "9001|Control, Shift|A".
            Settings.Default.Hotkeys = string.Join(";", stored.Values.Select(h => $"{h.Id}|{h.Modifiers}|{h.Key}"));
            Settings.Default.Save();
        }

        public static Key GetDefaultKeyById(int id)
        {
            switch (id)
            {
                case 9000:
                    return Key.B;
                case 9001:
                    return Key.A;
                case 9002:
                    return Key.S;
                case 9003:
                    return Key.E;
                case 9004:
                    return Key.P;
                // Any id outside 9000 to 9004 gets Key.None.
                default:
                    return Key.None;
            }
        }

        private static Dictionary<int, HotkeyModel> Load()
        {
            Dictionary<int, HotkeyModel> stored = new Dictionary<int, HotkeyModel>();
            // A null or empty setting gives no entries, so every id falls back to its default. An
            // entry with fewer than three parts, or with a part that does not parse, throws from
            // both the constructor and Update.
            foreach (string entry in (Settings.Default.Hotkeys ?? string.Empty).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] parts = entry.Split('|');
                int id = int.Parse(parts[0]);
                // A later entry for the same id overwrites an earlier one.
                stored[id] = new HotkeyModel(id, (ModifierKeys)Enum.Parse(typeof(ModifierKeys), parts[1]), (Key)Enum.Parse(typeof(Key), parts[2]), null);
            }

            return stored;
        }
    }
}
