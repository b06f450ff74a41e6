/*
 * Holds one hotkey's id, modifier flags, key and the action it runs, and builds the text shown for
 * its combination. The parameterless constructor leaves Key and Modifiers at their enum defaults
 * and Action null. HotkeyViewModel builds its hotkeys with a null Action.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;

namespace IxmeRia
{
    /// <summary>
    /// A global hotkey: its id, its key combination and what it runs.
    /// </summary>
    public class HotkeyModel
    {
        public HotkeyModel()
        {
        }

        public HotkeyModel(int id, ModifierKeys modifiers, Key key, Action action)
        {
            Id = id;
            Modifiers = modifiers;
            Key = key;
            Action = action;
        }

        public int Id { get; set; }

        public ModifierKeys Modifiers { get; set; }

        public Key Key { get; set; }

        public Action Action { get; set; }

        /// <summary>
        /// The combination as shown, e.g. "Ctrl + Shift + B".
        /// </summary>
        public string Combination
        {
            get
            {
                // Modifier names always come in the fixed order Ctrl, Alt, Shift, Win, whatever
                // order the flags were set in. For example, Windows|Alt with F5 gives "Alt + Win +
                // F5".
                List<string> parts = new List<string>();
                if (Modifiers.HasFlag(ModifierKeys.Control))
                {
                    parts.Add("Ctrl");
                }

                if (Modifiers.HasFlag(ModifierKeys.Alt))
                {
                    parts.Add("Alt");
                }

                if (Modifiers.HasFlag(ModifierKeys.Shift))
                {
                    parts.Add("Shift");
                }

                if (Modifiers.HasFlag(ModifierKeys.Windows))
                {
                    parts.Add("Win");
                }

                // The key is shown by its enum name as it stands, so a digit key shows as "D1" and
                // an unset key as "None". With no modifiers the text is the key name alone.
                parts.Add(Key.ToString());
                return string.Join(" + ", parts);
            }
        }
    }
}
