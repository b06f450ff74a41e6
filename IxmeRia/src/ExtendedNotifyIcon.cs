/*
 * Wraps a tray NotifyIcon that becomes visible as soon as the wrapper is constructed. Its mouse
 * clicks are forwarded through the wrapper's own MouseClick event, and the icon is released
 * through the standard dispose pattern with a finalizer fallback.
 */
using System;
using System.Windows.Forms;
using IxmeRia.Properties;

namespace IxmeRia
{
    public class ExtendedNotifyIcon : IDisposable
    {
        private bool _IsDisposed;

        public NotifyIcon TargetNotifyIcon { get; private set; }

        public ExtendedNotifyIcon()
        {
            TargetNotifyIcon = new NotifyIcon { Visible = true, Text = Resources.AppName };

            TargetNotifyIcon.MouseClick += TargetNotifyIcon_MouseClick;
        }

        private void TargetNotifyIcon_MouseClick(object sender, MouseEventArgs e)
        {
            // The sender passed on is the inner NotifyIcon, not this wrapper, so handlers that
            // inspect sender see the tray icon.
            MouseClick?.Invoke(sender, e);
        }

        ~ExtendedNotifyIcon()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool isDisposing)
        {
            if (_IsDisposed)
            {
                return;
            }

            // The icon is disposed only on an explicit Dispose call, because during finalization
            // the managed NotifyIcon may already have been finalized.
            if (isDisposing)
            {
                TargetNotifyIcon.Dispose();
            }

            _IsDisposed = true;
        }

        public event MouseEventHandler MouseClick;
    }
}
