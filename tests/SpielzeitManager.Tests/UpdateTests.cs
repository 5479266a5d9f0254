/*
 * Runs the main window's update check and the setup download against files placed under
 * downloads/spielzeitmanager in the test folder. The check at start is tried with a server build
 * one ahead, an equal build and no server file; the status label and the install button are
 * compared once the label leaves its searching text. Another test confirms that with the search
 * off, no local copy of the server file appears. The download test copies an executable from the
 * test output folder onto the server, shows FormDownloadSetup and waits for the log the started
 * setup writes.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace SpielzeitManager.Tests
{
    /// <summary>
    /// The update check at start and the setup download, against a server folder of the test's
    /// own (Settings.UpdateServer points at it as a file:// address).
    /// </summary>
    public class UpdateTests : ProgramTestBase
    {
        private string ServerFile(string name)
        {
            // ProgramTestBase points the update server at the test folder, so files placed in this
            // subfolder are what the check and the download read.
            string folder = Path.Combine(Dir, "downloads", "spielzeitmanager");
            Directory.CreateDirectory(folder);
            return Path.Combine(folder, name);
        }

        [Theory]
        [InlineData(1L, "Es ist ein Update auf Version 3.9.9 verfügbar.", true)]
        [InlineData(0L, "SpielzeitManager ist auf dem neuesten Stand.", false)]
        [InlineData(null, "Es konnten keine Versionsinformationen abgerufen werden.", false)]
        public void TheCheckAtStart_SaysWhatTheServerHas(long? buildsAhead, string status, bool install)
        {
            if (buildsAhead != null)
                File.WriteAllText(ServerFile("serverversions.info"), "[final]\nbuildstring=" + (Info.BuildString + buildsAhead) + "\nversion=3.9.9\n");
            SetSetting("general", "autoUpdateSearch", "true");
            string localFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Valdalix");
            // Removes any local copy from an earlier run, so it cannot affect this result.
            if (Directory.Exists(localFolder)) Directory.Delete(localFolder, true);
            Open();

            Label label = Get<Label>("labelUpdateStatus");
            // Waits until the label no longer shows the searching text, which means the check has
            // finished.
            WaitFor(() => label.Text != "Es wird nach Updates gesucht...");
            Assert.Equal(status, label.Text);
            Assert.Equal(install, Get<Button>("buttonInstall").Visible);
        }

        [Fact]
        public void WithTheSearchOff_NothingIsAsked()
        {
            string localFile = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Valdalix\SpielzeitManager\serverversions.info";
            File.Delete(localFile);
            File.WriteAllText(ServerFile("serverversions.info"), "[final]\nbuildstring=1\nversion=0.0.1\n");
            Open();
            // The condition never holds, so this only pumps messages for one second, giving any
            // check time to run.
            WaitFor(() => false, 1);

            Assert.Equal("Automatische Updatesuche ist deaktiviert.", Get<Label>("labelUpdateStatus").Text);
            Assert.False(File.Exists(localFile));
        }

        [Fact]
        public void DownloadSetup_SavesTheSetupInDownloads_AndStartsIt()
        {
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "StandIn.exe"), ServerFile("SpielzeitManagerSetup.exe"));
            string downloads = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Downloads");
            string setup = Path.Combine(downloads, "SpielzeitManagerSetup.exe");
            Directory.CreateDirectory(downloads);
            // Removes the old log, so the wait below can only end on this run's log.
            File.Delete(setup + ".log");

            // No DialogAnswerer is used here, so the dialog has to return OK on its own.
            Assert.Equal(DialogResult.OK, new FormDownloadSetup().ShowDialog());
            WaitFor(() => File.Exists(setup + ".log"));
            Assert.Contains("SpielzeitManagerSetup.exe wurde gestartet", File.ReadAllText(setup + ".log"));
        }
    }
}
