using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;

namespace IxmeRia
{
    /// <summary>
    /// Registers system-wide hotkeys for a window and runs each one's Action when it is pressed.
    /// </summary>
    public sealed class GlobalHotkeys : IDisposable
    {
        private const int WM_HOTKEY = 0x0312;

        private readonly HwndSource source;
        private readonly Dictionary<int, HotkeyModel> hotkeys = new Dictionary<int, HotkeyModel>();

        public GlobalHotkeys(Window window)
        {
            source = HwndSource.FromHwnd(new WindowInteropHelper(window).Handle);
            source.AddHook(WndProc);
        }

        /// <summary>
        /// Registers each hotkey under its Id; an Id registered before is replaced.
        /// </summary>
        public void Add(HotkeyModel[] models)
        {
            foreach (HotkeyModel hotkey in models)
            {
                if (hotkeys.Remove(hotkey.Id))
                {
                    NativeMethods.UnregisterHotKey(source.Handle, hotkey.Id);
                }

                // ModifierKeys has the values of the MOD_ flags RegisterHotKey takes.
                NativeMethods.RegisterHotKey(source.Handle, hotkey.Id, (uint)hotkey.Modifiers, (uint)KeyInterop.VirtualKeyFromKey(hotkey.Key));
                hotkeys[hotkey.Id] = hotkey;
            }
        }

        public void Dispose()
        {
            foreach (int id in hotkeys.Keys)
            {
                NativeMethods.UnregisterHotKey(source.Handle, id);
            }

            hotkeys.Clear();
            source.RemoveHook(WndProc);
        }

        private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            if (msg == WM_HOTKEY && hotkeys.TryGetValue(wParam.ToInt32(), out HotkeyModel hotkey))
            {
                hotkey.Action?.Invoke();
                handled = true;
            }

            return IntPtr.Zero;
        }
    }
}
