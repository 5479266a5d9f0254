/*
 * Creates a Windows shortcut file through the Windows Script Host COM object. The name is cleaned
 * of characters Windows disallows in file names and numbered so an existing file is not
 * overwritten.
 */
namespace Valdalix.IO.Files
{
    using System;
    using System.IO;

    public class SpecialFiles
    {

        /// <summary>
        /// Create a shortcut
        /// </summary>
        /// <param name="dir">Location to save the shortcut</param>
        /// <param name="filename">Name of the shortcut</param>
        /// <param name="target">Target file</param>
        /// <param name="arguments">optional - arguments to pass to the target</param>
        /// <param name="workingdir">optional - working directory</param>
        /// <param name="shortcutIcon">Path to an icon</param>
        public void CreateShortcut(string dir, string filename, string target, string arguments = null, string workingdir = null, string shortcutIcon = null)
        {
            // The unmodified name is kept for the shortcut's description.
            string description = filename;
            filename = filename.Replace(@"\", string.Empty).Replace("/", string.Empty).Replace(":", string.Empty).Replace("*", string.Empty)
                .Replace("\"", string.Empty).Replace("<", string.Empty).Replace(">", string.Empty).Replace("|", string.Empty).Replace("?", string.Empty);

            // ".lnk" is added only when missing, so "Report.lnk" does not become "Report.lnk.lnk".
            if (!filename.EndsWith(".lnk")) filename = filename + ".lnk";
            int fileno = 1;
            string shortcutLocation = Path.Combine(dir, filename);

            while (File.Exists(shortcutLocation))
            {
                fileno++;
                // Numbering starts at 2 because fileno is incremented first: with "Report.lnk"
                // present, "Report (2).lnk" is tried, then "Report (3).lnk".
                shortcutLocation = string.Format("{0} ({1})", Path.Combine(dir, filename.Replace(".lnk", string.Empty)), fileno);
                if (!shortcutLocation.EndsWith(".lnk")) shortcutLocation = shortcutLocation + ".lnk";

            }

            IWshRuntimeLibrary.WshShell shell = new IWshRuntimeLibrary.WshShell();
            IWshRuntimeLibrary.IWshShortcut shortcut = (IWshRuntimeLibrary.IWshShortcut)shell.CreateShortcut(shortcutLocation);

            // The description drops the ".lnk" extension.
            shortcut.Description = description.Replace(".lnk", string.Empty);
            shortcut.TargetPath = target;
            if (arguments != null) shortcut.Arguments = arguments;
            if (shortcutIcon != null) shortcut.IconLocation = shortcutIcon;
            if (workingdir != null) shortcut.WorkingDirectory = workingdir;



            // Nothing is written to disk until Save is called, so properties must be set before
            // it.
            shortcut.Save();


        }
    }
}
