/*
 * Checks the update server for a newer build and, on request, starts the setup download. Both
 * check methods pass the server info URL and the current build string to the update module and
 * store the server's version string. The manual check then turns the numeric result into message
 * boxes. If the user agrees to an update, it runs InstallUpdate on a separate thread, which shows
 * the download dialog and exits the application once that dialog ends with OK.
 */
using System;
using System.Windows.Forms;
using Valdalix.UpdateModule;
using System.Threading;

namespace SpielzeitManager
{
    internal class AppUpdate
    {
        /// <summary>
        /// Updatemodul Instanz
        /// </summary>
        private ApplicationUpdates _updateModule;

        /// <summary>
        /// URL zu den Serverinfos.
        /// </summary>
        private readonly string _URLServerInfos = Settings.UpdateServer + "/downloads/spielzeitmanager/serverversions.info";

        /// <summary>
        /// Variable zum Speichern des zuletzt auf dem Server gefundenen Versionsstrings.
        /// </summary>
        internal string VersionStringServer;

        /// <summary>
        /// Konstruktor
        /// </summary>
        internal AppUpdate()
        {
            // Resolves to Valdalix\SpielzeitManager\serverversions.info inside the user's
            // application data folder.
            string localserverinfo = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) +
                @"\Valdalix\SpielzeitManager\" + "serverversions.info";
            // Creates the folder before the module receives the path; CreateDirectory does nothing
            // if the folder already exists.
            System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(localserverinfo));

            _updateModule = new ApplicationUpdates(localserverinfo);
        }

        /// <summary>
        /// Es wird manuell nach Updates gesucht.
        /// </summary>
        internal void CheckForUpdatesManually()
        {
            int result = _updateModule.CheckForUpdates(_URLServerInfos, Info.BuildString, "final", "buildstring", "version");
            // Overwritten on every check, whatever the result code.
            VersionStringServer = _updateModule.GetServerVersion();

            // Only -1, 0 and 1 produce a message; any other value ends the manual check silently.
            switch (result)
            {
                case -1:
                    MessageBox.Show("Es konnte keine Verbindung zum Server aufgebaut werden.", "Updatesuche fehlgeschlagen", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    break;
                case 0:
                    MessageBox.Show(Info.ApplicationName + " ist auf dem neuesten Stand.", "Kein Update verfügbar", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    break;
                case 1:
                    DialogResult update = MessageBox.Show("Es ist ein Update verfügbar. Möchtest du es installieren?", "Update verfügbar", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                    if (update == DialogResult.Yes)
                    {
                        // InstallUpdate runs on its own thread, so this method returns as soon as
                        // the thread has started.
                        Thread updatethread = new Thread(new ThreadStart(InstallUpdate));
                        updatethread.Start();
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Runs the same check as the manual one but shows no dialog; the caller gets the raw
        /// result code and decides what to show.
        /// </summary>
        internal int CheckForUpdatesAutomatically()
        {
            int result = _updateModule.CheckForUpdates(_URLServerInfos, Info.BuildString, "final", "buildstring", "version");
            VersionStringServer = _updateModule.GetServerVersion();

            return result;
        }

        internal void InstallUpdate()
        {
            FormDownloadSetup updateForm = new SpielzeitManager.FormDownloadSetup();
            if (updateForm.ShowDialog() == DialogResult.OK)
                Application.Exit();
        }        
    }
}
