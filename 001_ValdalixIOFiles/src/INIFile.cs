namespace Valdalix.IO.ConfigFiles
{
    using System;
    using System.Collections.Generic;
    using System.IO;

    /// <summary>
    /// Read and write values of an INI file ([section], key=value). Sections and keys are
    /// compared case-insensitively; SetValue writes the file at once.
    /// </summary>
    public class INIFile
    {
        private readonly string _Path;
        private readonly List<string> _Lines = new List<string>();

        /// <summary>
        /// Open an INI file
        /// </summary>
        /// <param name="path">Path to the INI file</param>
        /// <param name="createIfNotExists">true: a missing file counts as empty and is created by
        /// the first SetValue; false: a missing file throws FileNotFoundException</param>
        public INIFile(string path, bool createIfNotExists = true)
        {
            _Path = path;
            if (File.Exists(path)) _Lines.AddRange(File.ReadAllLines(path));
            else if (!createIfNotExists) throw new FileNotFoundException("INI-Datei nicht gefunden.", path);
        }

        /// <summary>
        /// Get a value
        /// </summary>
        /// <param name="toLower">true returns the value in lower case</param>
        /// <returns>The value, null when the section or key is missing</returns>
        public string GetValue(string section, string key, bool toLower = false)
        {
            int index = FindKey(section, key);
            if (index < 0) return null;

            string value = _Lines[index].Substring(_Lines[index].IndexOf('=') + 1).Trim();
            return toLower ? value.ToLower() : value;
        }

        /// <summary>
        /// Set a value and save the file - the section and key are added when missing
        /// </summary>
        public void SetValue(string section, string key, string value)
        {
            int index = FindKey(section, key);
            if (index >= 0) _Lines[index] = key + "=" + value;
            else
            {
                int sectionIndex = FindSection(section);
                if (sectionIndex < 0)
                {
                    _Lines.Add("[" + section + "]");
                    _Lines.Add(key + "=" + value);
                }
                else
                {
                    // New keys go after the section's last key, before the next section.
                    int insertAt = sectionIndex + 1;
                    while (insertAt < _Lines.Count && !_Lines[insertAt].TrimStart().StartsWith("[")) insertAt++;
                    _Lines.Insert(insertAt, key + "=" + value);
                }
            }

            File.WriteAllLines(_Path, _Lines);
        }

        private int FindSection(string section)
        {
            for (int i = 0; i < _Lines.Count; i++)
            {
                if (string.Equals(_Lines[i].Trim(), "[" + section + "]", StringComparison.OrdinalIgnoreCase)) return i;
            }
            return -1;
        }

        private int FindKey(string section, string key)
        {
            int sectionIndex = FindSection(section);
            if (sectionIndex < 0) return -1;

            for (int i = sectionIndex + 1; i < _Lines.Count && !_Lines[i].TrimStart().StartsWith("["); i++)
            {
                int eq = _Lines[i].IndexOf('=');
                if (eq > 0 && string.Equals(_Lines[i].Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase)) return i;
            }
            return -1;
        }
    }
}
