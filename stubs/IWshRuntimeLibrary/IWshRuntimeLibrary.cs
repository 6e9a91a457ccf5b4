// Stand-in for the Windows Script Host runtime interop (IWshRuntimeLibrary): creating shortcut files.
// Used by WindowsAssitant's LocalSysDirOpt.cs as `new WshShell()` and `(IWshShortcut)shell.CreateShortcut(path)`.
// A shortcut is saved as a plain-text freedesktop link entry at the given path, so File.Exists/File.Delete on
// that path see it. Backslashes in the path are left to the file APIs (the program runs with MONO_IOMAP=all).
using System.IO;
using System.Text;

namespace IWshRuntimeLibrary
{
    public interface IWshShortcut
    {
        string TargetPath { get; set; }
        string IconLocation { get; set; }
        void Save();
    }

    public class WshShell
    {
        /// <summary>Returns a shortcut object for the file at pathLink; nothing is written until Save().</summary>
        public object CreateShortcut(string pathLink)
        {
            return new WshShortcut(pathLink);
        }
    }

    internal class WshShortcut : IWshShortcut
    {
        private readonly string fullName;

        public WshShortcut(string fullName)
        {
            this.fullName = fullName;
        }

        public string TargetPath { get; set; }

        public string IconLocation { get; set; }

        /// <summary>Writes the shortcut file: a [Desktop Entry] of Type=Link pointing at TargetPath.</summary>
        public void Save()
        {
            string target = (TargetPath ?? "").Replace('\\', '/');
            StringBuilder text = new StringBuilder();
            text.Append("[Desktop Entry]\n");
            text.Append("Type=Link\n");
            text.Append("Name=").Append(Path.GetFileNameWithoutExtension(fullName.Replace('\\', '/'))).Append('\n');
            text.Append("URL=file://").Append(target).Append('\n');
            if (!string.IsNullOrEmpty(IconLocation))
            {
                text.Append("Icon=").Append(IconLocation.Replace('\\', '/')).Append('\n');
            }
            File.WriteAllText(fullName, text.ToString(), new UTF8Encoding(false));
        }
    }
}
