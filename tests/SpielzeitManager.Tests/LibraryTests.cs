using System;
using System.Globalization;
using System.IO;
using System.Threading;
using Valdalix.IO.ConfigFiles;
using Valdalix.IO.Files;
using Valdalix.UI.Controls;
using Valdalix.UpdateModule;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SpielzeitManager.Tests
{
    public class LibraryTests : IDisposable
    {
        private readonly string _Dir = Path.Combine(Path.GetTempPath(), "szm-lib-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Captured at construction, before any test can move the working directory, so Dispose can
        /// put it back after CreateTmpUpdateFile_WritesTheUpdatersElementNames changes it.
        /// </summary>
        private readonly string _FormerDirectory = Directory.GetCurrentDirectory();

        public LibraryTests()
        {
            Directory.CreateDirectory(_Dir);
        }

        public void Dispose()
        {
            // Done before the delete, so the process no longer sits inside the folder being
            // removed.
            Directory.SetCurrentDirectory(_FormerDirectory);
            Directory.Delete(_Dir, true);
        }

        [Fact]
        public void INIFile_RoundTrip_MissingKey_MissingFile()
        {
            string path = Path.Combine(_Dir, "settings.ini");
            INIFile ini = new INIFile(path);
            // The default constructor accepts a path that does not exist yet, and reading an
            // absent key gives null rather than throwing.
            Assert.Null(ini.GetValue("layoutFormMain", "width"));

            ini.SetValue("layoutFormMain", "WindowState", "Maximized");
            ini.SetValue("general", "database", @"C:\x=y.db3");
            ini.SetValue("layoutFormMain", "width", "800");

            // The overload with false throws FileNotFoundException for a missing file, as the last
            // assertion shows; here SetValue has already written the file.
            INIFile reread = new INIFile(path, false);
            // With true as the third argument, section and key match regardless of case and the
            // value comes back lower-cased: the stored Maximized is read as maximized.
            Assert.Equal("maximized", reread.GetValue("LayoutFormMain", "windowstate", true));
            Assert.Equal("Maximized", reread.GetValue("layoutFormMain", "WindowState"));
            // The value contains an equals sign and a backslash and must come back unchanged, so
            // the split between key and value must not happen at the value's own equals sign.
            Assert.Equal(@"C:\x=y.db3", reread.GetValue("general", "database"));
            Assert.Equal("800", reread.GetValue("layoutFormMain", "width"));
            // Keys belong to their section: width exists only in layoutFormMain, so asking general
            // for it gives null.
            Assert.Null(reread.GetValue("general", "width"));

            Assert.Throws<FileNotFoundException>(() => new INIFile(Path.Combine(_Dir, "missing.info"), false));
        }

        [Fact]
        public void CSV_QuotesFieldsHoldingTheCulturesSeparator()
        {
            CultureInfo former = Thread.CurrentThread.CurrentCulture;
            // Under de-DE the list separator is a semicolon and the decimal separator is a comma.
            // This lets the test tell a field holding the separator apart from one holding a
            // decimal comma.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                string csv = Path.Combine(_Dir, "x.csv");
                // ExportRowToCSV appends, so two calls leave two lines. Only the field containing
                // a semicolon is quoted; 1,5 contains only a comma, which is not the separator
                // here, so it stays bare.
                new CSV().ExportRowToCSV(csv, new[] { "Spiel; Teil 2", "1,5", "90" });
                new CSV().ExportRowToCSV(csv, new[] { "Titel" });
                Assert.Equal(new[] { "\"Spiel; Teil 2\";1,5;90", "Titel" }, File.ReadAllLines(csv));

                // Embedded quotes are doubled, and a field containing a line break is quoted as
                // well, so the newline stays inside one record.
                string[] row = { "Spiel \"X\"; Teil 2", "Zeile 1\nZeile 2" };
                new CSV().ExportRowToCSV(csv, row);
                Assert.EndsWith("\"Spiel \"\"X\"\"; Teil 2\";\"Zeile 1\nZeile 2\"" + Environment.NewLine, File.ReadAllText(csv));
                // Escaping must not write back into the caller's array.
                Assert.Equal(new[] { "Spiel \"X\"; Teil 2", "Zeile 1\nZeile 2" }, row);
            }
            finally
            {
                // Restored in finally, so a failing assertion does not leave the German culture
                // set on this thread for later tests.
                Thread.CurrentThread.CurrentCulture = former;
            }
        }

        [Fact]
        public void LockFile_KeepsOtherUsersLines_AndIsDeletedWhenNoLineIsLeft()
        {
            string path = Path.Combine(_Dir, "gamestats.db3");
            LockFile lockFile = new LockFile();
            Assert.Null(lockFile.CheckForLockFile(path));

            // Fakes another user's entry: the lock file is the database path plus .locked and
            // holds one line per user.
            File.WriteAllText(path + ".locked", @"OTHERPC\anna" + Environment.NewLine);
            lockFile.CreateLockFile(path);
            // DeleteLockFile removes only this user's line. The other line survives, and
            // CheckForLockFile returns the text that remains.
            lockFile.DeleteLockFile(path);
            Assert.Equal(@"OTHERPC\anna" + Environment.NewLine, lockFile.CheckForLockFile(path));

            File.Delete(path + ".locked");
            lockFile.CreateLockFile(path);
            // Two creates followed by one delete still leave no file. A second create must not add
            // a duplicate line that would outlive the delete, and the file goes away once no line
            // is left.
            lockFile.CreateLockFile(path);
            lockFile.DeleteLockFile(path);
            Assert.Null(lockFile.CheckForLockFile(path));
        }

        [Fact]
        public void SpecialFiles_CleansTheNameAndNumbersTakenNames()
        {
            SpecialFiles specialFiles = new SpecialFiles();
            // The title contains a colon and an asterisk. Both are left out of the file name,
            // while Description keeps the title exactly as given.
            specialFiles.CreateShortcut(_Dir, "Half-Life: Alyx*", "/opt/szm/SpielzeitManager.exe", "7", "/opt/szm", "/opt/szm/7.ico");
            // A second shortcut with the same cleaned name is numbered (2) instead of overwriting
            // the first; the optional arguments are left out this time.
            specialFiles.CreateShortcut(_Dir, "Half-Life: Alyx*", "/opt/szm/SpielzeitManager.exe");

            // The shortcut file can be read as INI with a Shortcut section, which lets each stored
            // field be checked.
            INIFile first = new INIFile(Path.Combine(_Dir, "Half-Life Alyx.lnk"), false);
            Assert.Equal("/opt/szm/SpielzeitManager.exe", first.GetValue("Shortcut", "TargetPath"));
            Assert.Equal("7", first.GetValue("Shortcut", "Arguments"));
            Assert.Equal("/opt/szm", first.GetValue("Shortcut", "WorkingDirectory"));
            Assert.Equal("/opt/szm/7.ico", first.GetValue("Shortcut", "IconLocation"));
            Assert.Equal("Half-Life: Alyx*", first.GetValue("Shortcut", "Description"));
            Assert.True(File.Exists(Path.Combine(_Dir, "Half-Life Alyx (2).lnk")));
        }

        [Fact]
        public void CheckForUpdates_NewerEqualAndUnreachable()
        {
            string serverFile = Path.Combine(_Dir, "serverversions.info");
            File.WriteAllText(serverFile, "[final]\nbuildstring=301\nversion=3.0.1\n");
            string url = new Uri(serverFile).AbsoluteUri;
            ApplicationUpdates updates = new ApplicationUpdates(Path.Combine(_Dir, "local.info"));

            // The result is 1 when the server build is newer than the build passed in (301 > 300),
            // 0 when the two are equal, and -1 when the address cannot be read.
            Assert.Equal(1, updates.CheckForUpdates(url, 300));
            // Readable after a check has read the server file.
            Assert.Equal("3.0.1", updates.GetServerVersion());
            Assert.Equal(0, updates.CheckForUpdates(url, 301));
            Assert.Equal(-1, updates.CheckForUpdates("http://127.0.0.1:9/serverversions.info", 300));
        }

        [Fact]
        public void CreateTmpUpdateFile_WritesTheUpdatersElementNames()
        {
            // CreateTmpUpdateFile writes into a relative updates folder, so the working directory
            // is moved into the temporary folder; Dispose moves it back.
            Directory.SetCurrentDirectory(_Dir);
            Directory.CreateDirectory("updates");
            new ApplicationUpdates().CreateTmpUpdateFile(new System.Collections.Generic.List<FileToUpdate>
            {
                new FileToUpdate("SpielzeitManager", "SpielzeitManager.exe", "Programm", "http://127.0.0.1/u.zip", "u.zip"),
            });

            // The file name has a varying part after updateinfo_, so it is found by pattern; in a
            // fresh folder the first match is the only one.
            string xml = File.ReadAllText(Directory.GetFiles("updates", "updateinfo_*.xml")[0]);
            // Each FileToUpdate argument, in constructor order, must land in the element the
            // updater reads.
            foreach (string element in new[] { "<Software>SpielzeitManager<", "<SoftwarePath>SpielzeitManager.exe<", "<Description>Programm<", "<SourcePath>http://127.0.0.1/u.zip<", "<TargetPath>u.zip<" })
                Assert.Contains(element, xml);
        }

        /// <summary>
        /// Subclassed only to reach the protected OnMouseEnter and OnMouseLeave handlers without a
        /// real mouse.
        /// </summary>
        private class HoverComboBox : AdvancedComboBox
        {
            internal void Hover() { OnMouseEnter(EventArgs.Empty); }
            internal void Unhover() { OnMouseLeave(EventArgs.Empty); }
        }

        [Fact]
        public void AdvancedComboBox_HoverColourIsUndoneToTheConfiguredBorderColour()
        {
            HoverComboBox comboBox = new HoverComboBox { BorderColor = System.Drawing.Color.Red, BorderColorHover = System.Drawing.Color.Blue };
            comboBox.Hover();
            Assert.Equal(System.Drawing.Color.Blue, comboBox.BorderColor);
            comboBox.Unhover();
            Assert.Equal(System.Drawing.Color.Red, comboBox.BorderColor);

            // Setting BorderColor after a hover cycle must change the colour restored on leave.
            // The restore target therefore follows the current setting, not the value present at
            // the first hover.
            comboBox.BorderColor = System.Drawing.Color.Green;
            comboBox.Hover();
            comboBox.Unhover();
            Assert.Equal(System.Drawing.Color.Green, comboBox.BorderColor);
        }
    }
}
