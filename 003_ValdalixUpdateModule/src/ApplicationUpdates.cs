/*
 * Checks a remote INI file for a newer build number and hands an update job to an external updater
 * program. CheckForUpdates downloads the INI to a local path, reads the build number and version
 * name from one section, and keeps both in fields that GetServerVersion and InstallUpdate read
 * later. It must therefore run first; otherwise the build stays 0 and the version keeps its
 * placeholder text. InstallUpdate describes the package as a FileToUpdate, CreateTmpUpdateFile
 * serializes that list to a timestamped XML file in the updates directory, and then the updater
 * executable is started.
 */
using Valdalix.IO.ConfigFiles;
using System;
using System.Collections.Generic;
using System.Net;
using System.IO;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Valdalix.UpdateModule
{
    public class ApplicationUpdates
    {
        /// <summary>
        /// Set only by CheckForUpdates; InstallUpdate puts it into the zip name, so before a check
        /// that name is update_0.zip.
        /// </summary>
        private long _BuildStringServer = 0;
        private string _VersionStringServer = "x.x.x (xxx)";

        /// <summary>
        /// This and the paths below are relative to the working directory, and the directory must
        /// already exist for the download and the XML write to succeed.
        /// </summary>
        private string _UpdatesTempDirectory = "updates";

        private string _ServerVersionsLocalPath = "updates\\serverversions.info";
        private string _ValdalixUpdater = "updates\\Valdalix-Updater.exe";
        private string _UpdateInstaller = "updates\\Update-Installer.exe";

        /// <summary>
        /// A null or empty argument keeps the default local path.
        /// </summary>
        public ApplicationUpdates(string serverVersionsLocalPath = null)
        {
            if (!String.IsNullOrEmpty(serverVersionsLocalPath))
                _ServerVersionsLocalPath = serverVersionsLocalPath;
        }

        /// <summary>
        /// Überprüft, ob es für die Software ein Update gibt.
        /// </summary>
        /// 
        /// <param name="serverVersionsURL">
        /// Die URL, von der die serverversions.info INI-Datei geladen
        /// werden soll.
        /// </param>
        /// <param name="applicationCurrentBuildString">
        /// Der aktuelle BuildString der Anwendung.
        /// </param>
        /// <param name="section">
        /// Einen Abschnitt innerhalb der INI-Datei für den BuildString.
        /// </param>
        /// <param name="keyBS">
        /// Ein Schlüssel innerhalb des angegebenen Abschnitts für den BuildString.
        /// </param>
        /// <param name="keyVS">
        /// Ein Schlüssel innerhalb des angegebenen Abschnitts für die Versionsname.
        /// </param>
        /// <returns>
        /// Im Erfolgsfall 1, falls es ein Update gibt, 0
        /// wenn nicht. Im Fehlerfall -1.
        /// </returns>
        public int CheckForUpdates(string serverVersionsURL, long applicationCurrentBuildString, string section = "final", string keyBS = "buildstring", string keyVS = "version")
        {
            try
            {
                WebClient webClient = new WebClient();
                // Overwrites any earlier copy at the local path.
                webClient.DownloadFile(new Uri(serverVersionsURL), _ServerVersionsLocalPath);

                INIFile iniFile = new INIFile(_ServerVersionsLocalPath, false);
                // A failed download, missing file, missing key or non-numeric value ends in the
                // catch and returns -1, and fields assigned before the failure keep their new
                // values.
                _BuildStringServer = Convert.ToInt64(iniFile.GetValue(section, keyBS, false));
                _VersionStringServer = iniFile.GetValue(section, keyVS, false);

                // Strictly greater: with server 121, a current build of 120 returns 1, while 121
                // returns 0.
                if (_BuildStringServer > applicationCurrentBuildString)
                    return 1;

                return 0;
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// Liefert den Versionsnamen für die Serverversion.
        /// </summary>
        /// <returns>Der Versionsname der Serverversion.</returns>
        public string GetServerVersion()
        {
            return _VersionStringServer;
        }

        /// <summary>
        /// Installiert die Updates.
        /// </summary>
        /// <param name="downloadURLToZip">
        /// Die Adresse der Update-Datei.
        /// </param>
        public void InstallUpdate(string downloadURLToZip)
        {
            List<FileToUpdate> files = new List<FileToUpdate>();
            string targetPath = _UpdatesTempDirectory + "\\update_" + _BuildStringServer + ".zip";
            files.Add(new FileToUpdate("Aktualisierung", _UpdateInstaller, "Update-Paket", downloadURLToZip, targetPath));

            CreateTmpUpdateFile(files);
            // Started only after the XML is written so the updater can read it; this call does not
            // wait for the updater.
            Process.Start(_ValdalixUpdater);
        }

        /// <summary>
        /// Erstellt eine .xml-Datei, mit dem der Valdalix-Updater sich die 
        /// Informationen liest die er für das Update braucht.
        /// </summary>
        /// <param name="files">
        /// Eine Auflistung mit den FileToUpdate-Objekten.
        /// </param>
        public void CreateTmpUpdateFile(List<FileToUpdate> files)
        {
            string year = DateTime.Now.Year.ToString("0000");
            string month = DateTime.Now.Month.ToString("00");
            string day = DateTime.Now.Day.ToString("00");
            string hour = DateTime.Now.Hour.ToString("00");
            string minute = DateTime.Now.Minute.ToString("00");

            // Minute resolution: two calls within the same minute use the same file name, and
            // FileMode.Create replaces the earlier file.
            string dt = year + "-" + month + "-" + day + "_" + hour + minute;
            string xmlfilename = "updateinfo_"+ dt +".xml";
            string path = _UpdatesTempDirectory + "\\" + xmlfilename;

            // The list serializes under the root element ArrayOfFileToUpdate, with one
            // FileToUpdate element per entry.
            XmlSerializer s = new XmlSerializer(files.GetType());

            FileStream w = new FileStream(path, FileMode.Create);
            s.Serialize(w, files);
            w.Close();
        }
    }

    [XmlType("FileToUpdate")]
    public class FileToUpdate
    {
        [XmlElement("Software")]
        public string ApplicationName = null;
        [XmlElement("SoftwarePath")]
        public string SoftwarePath = null;
        [XmlElement("Description")]
        public string Description = null;
        /// <summary>
        /// Written under the element SourcePath, so the XML name differs from the field name.
        /// </summary>
        [XmlElement("SourcePath")]
        public string DownloadURL = null;
        [XmlElement("TargetPath")]
        public string TargetPath = null;

        /// <summary>
        /// XmlSerializer requires this parameterless constructor.
        /// </summary>
        public FileToUpdate()
        {
        }

        public FileToUpdate(string applicationName, string softwarePath, string description, string downloadURL, string targetPath)
        {
            ApplicationName = applicationName;
            SoftwarePath = softwarePath;
            Description = description;
            DownloadURL = downloadURL;
            TargetPath = targetPath;
        }
    }
}
