// Stand-in for Windows Script Host's shortcut COM object (IWshRuntimeLibrary), which is not available
// here. A shortcut is kept as a text file of "Name=value" lines: Save writes its fields and
// CreateShortcut of an existing file reads them back. It writes no Windows .lnk format.
using System.Collections.Generic;
using System.IO;

namespace IWshRuntimeLibrary
{
    /// <summary>
    /// This interface has only these four properties and Save. The library's IWshShortcut has more,
    /// such as Arguments, Hotkey and WindowStyle.
    /// </summary>
    public interface IWshShortcut
    {
        string TargetPath { get; set; }

        string WorkingDirectory { get; set; }

        string Description { get; set; }

        string IconLocation { get; set; }

        void Save();
    }

    public class WshShell
    {
        /// <summary>
        /// Any path is accepted here. WSH's CreateShortcut fails unless the path ends in .lnk or
        /// .url.
        /// </summary>
        public object CreateShortcut(string pathLink)
        {
            return new WshShortcut(pathLink);
        }

        private sealed class WshShortcut : IWshShortcut
        {
            private readonly string path;

            public WshShortcut(string path)
            {
                this.path = path;
                if (!File.Exists(path))
                {
                    return;
                }

                Dictionary<string, string> fields = new Dictionary<string, string>();
                foreach (string line in File.ReadAllLines(path))
                {
                    int separator = line.IndexOf('=');
                    if (separator > 0)
                    {
                        fields[line.Substring(0, separator)] = line.Substring(separator + 1);
                    }
                }

                TargetPath = fields.GetValueOrDefault(nameof(TargetPath), string.Empty);
                WorkingDirectory = fields.GetValueOrDefault(nameof(WorkingDirectory), string.Empty);
                Description = fields.GetValueOrDefault(nameof(Description), string.Empty);
                IconLocation = fields.GetValueOrDefault(nameof(IconLocation), string.Empty);
            }

            public string TargetPath { get; set; } = string.Empty;

            public string WorkingDirectory { get; set; } = string.Empty;

            public string Description { get; set; } = string.Empty;

            public string IconLocation { get; set; } = string.Empty;

            public void Save()
            {
                File.WriteAllLines(path, new[]
                {
                    nameof(TargetPath) + "=" + TargetPath,
                    nameof(WorkingDirectory) + "=" + WorkingDirectory,
                    nameof(Description) + "=" + Description,
                    nameof(IconLocation) + "=" + IconLocation,
                });
            }
        }
    }
}
