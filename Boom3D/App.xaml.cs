using System;
using System.IO;
using System.Windows;
using IxmeRia.Properties;

namespace Boom3D
{
    /// <summary>
    /// Starts the tray window; the program ends only through Shutdown.
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// The executable's folder, ending in a separator.
        /// </summary>
        public static string StartupLocation
        {
            get { return AppDomain.CurrentDomain.BaseDirectory; }
        }

        /// <summary>
        /// The executable's folder, without a trailing separator.
        /// </summary>
        public static string StartupPath
        {
            get { return StartupLocation.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar); }
        }

        public static string ExecutablePath
        {
            get { return Environment.ProcessPath; }
        }

        private void Application_Exit(object sender, ExitEventArgs e)
        {
            Settings.Default.Save();
        }
    }
}
