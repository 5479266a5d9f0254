// Stand-in for the Windows Script Host COM library (IWshRuntimeLibrary), which is not on these
// machines. Only the members that SpecialFiles.CreateShortcut calls are here. Save() writes the
// shortcut as a small INI text file ([Shortcut] section, one key a property) at the given path,
// so that a shortcut made here can be read back, e.g. with Valdalix.IO.ConfigFiles.INIFile.
using System.IO;

namespace IWshRuntimeLibrary
{
    public interface IWshShortcut
    {
        string Arguments { get; set; }
        string Description { get; set; }
        string IconLocation { get; set; }
        string TargetPath { get; set; }
        string WorkingDirectory { get; set; }
        void Save();
    }

    public class WshShell
    {
        public object CreateShortcut(string pathLink)
        {
            return new WshShortcut(pathLink);
        }
    }

    internal class WshShortcut : IWshShortcut
    {
        private readonly string _FullName;

        internal WshShortcut(string fullName)
        {
            _FullName = fullName;
        }

        public string Arguments { get; set; } = string.Empty;
        public string Description { get; set; } = string.Empty;
        public string IconLocation { get; set; } = string.Empty;
        public string TargetPath { get; set; } = string.Empty;
        public string WorkingDirectory { get; set; } = string.Empty;

        public void Save()
        {
            File.WriteAllLines(_FullName, new[]
            {
                "[Shortcut]",
                "TargetPath=" + TargetPath,
                "Arguments=" + Arguments,
                "WorkingDirectory=" + WorkingDirectory,
                "IconLocation=" + IconLocation,
                "Description=" + Description,
            });
        }
    }
}
