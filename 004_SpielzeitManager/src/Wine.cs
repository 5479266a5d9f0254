/*
 * Detects whether the program runs under Wine and, if so, makes sure the SQLite.Interop.dll beside
 * the executable matches the operating system's bitness. CheckForWineEnvironment sets DETECTED and
 * calls WineWorkaround only when DETECTED is true. WineWorkaround copies the x64 or x86 DLL over
 * the one in the program folder when that file is missing or when SQLiteInteropDllUpdateNeeded
 * finds a different product version. DETECTED reads false until CheckForWineEnvironment has run
 * and keeps its value until the next call.
 */
using System;
using System.IO;
using Microsoft.Win32;
using System.Reflection;
using System.Diagnostics;

namespace SpielzeitManager
{
    /// <summary>
    /// dient der überprüfung der Wine Laufzeitumgebung die für die Kompatibilität mit Linux und Mac notwenig ist.
    /// </summary>
    static class Wine
    {

        #region Properties

        /// <summary>
        /// Abfrage ob wine entdeckt wurde.
        /// </summary>
        internal static bool DETECTED
        {
            get;
            private set;
        }

        #endregion

        #region Methoden

        /// <summary>
        /// Die Methode dient zur Überprüfung der Wine Laufzeitumgebung.
        /// </summary>
        internal static void CheckForWineEnvironment()
        {
            Processes processes = new Processes();
            // Wine is assumed only if both conditions hold: the check for a running winlogon.exe
            // comes back negative and the HKCU\Software\Wine key exists. Either condition alone
            // leaves DETECTED false.
            if (!processes.CheckIfProcessIsRunningByName("winlogon.exe") && WineRegistryKeysExists())
            {
                /// Diese Registry Keys deuten auf Wine hin.
                Logging.LogGeneral(Logging.Info, "Wine Laufzeitumgebung entdeckt.");
                DETECTED = true;
            }
            else
            {
                /// Keine Wine Laufzeitumgebung gefunden.
                DETECTED = false;
            }

            /// WineWorkaround bei Bedarf anwenden.
            if (DETECTED)
                WineWorkaround();
        }

        /// <summary>
        /// prüft, ob die bestimmten Registry Keys existiert auf ein bestimmtes Betriebssystem hindeuten.
        /// </summary>
        private static bool WineRegistryKeysExists()
        {
            /// Dieser Registry-Key existiert, wenn eine Wine Laufzeitumgebung auf dem System existiert.
            RegistryKey wineKey = Registry.CurrentUser.OpenSubKey("Software\\Wine");
            // Any non-null key counts as present, even an empty one; the key is opened only to
            // test whether it exists.
            return wineKey != null;
        }

        /// <summary>
        /// Wendet einen Workaround an, wenn dieser Vonnöten ist.
        /// </summary>
        private static void WineWorkaround()
        {
            // Every failure is caught and logged, such as a missing source DLL in the x64 or x86
            // folder or a locked target file, so startup continues without the workaround.
            try
            {
                string baseDirectory = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
                string dllFilename = "SQLite.Interop.dll";
                // Because File.Exists is tested first, SQLiteInteropDllUpdateNeeded is called only
                // when the target exists; reading version info from a missing file would throw.
                string targetFile = Path.Combine(baseDirectory, dllFilename);

                /// Wenn die SQLite.Interop.dll nicht existiert oder wenn sie veraltet ist ...
                if (!File.Exists(targetFile) || SQLiteInteropDllUpdateNeeded())
                {
                    Logging.LogGeneral(Logging.Info, "Wine Workaround erforderlich.");

                    /// ... die korrekte Version abhängig von der Bitversion kopieren.
                    if (Environment.Is64BitOperatingSystem)
                    {
                        string source = Path.Combine(baseDirectory, "x64", dllFilename);
                        // The third argument allows an existing, differing DLL to be overwritten.
                        File.Copy(source, targetFile, true);
                        Logging.LogGeneral(Logging.Info, "Wine Workaround angewendet: " + source + " nach " + targetFile + " kopiert.");
                    }
                    else
                    {
                        string source = Path.Combine(baseDirectory, "x86", dllFilename);
                        File.Copy(source, targetFile, true);
                        Logging.LogGeneral(Logging.Info, "Wine Workaround angewendet: " + source + " nach " + targetFile + " kopiert.");
                    }
                }
            }
            catch (Exception e)
            {
                Logging.LogGeneral(Logging.Error, "Wine Workaround konnte nicht angewendet werden.");
                Logging.LogGeneral(Logging.Error, e.Message);
            }
        }

        /// <summary>
        /// Die Methode prüft, ob die SQLite.Interop.dll im Programmverzeichnis von der passenden x64- bzw. x86-Version abweicht.
        /// </summary>
        /// <returns>true, wenn die SQLite.Interop Version veraltet ist, ansonsten false.</returns>
        private static bool SQLiteInteropDllUpdateNeeded()
        {
            bool update = false;
            string baseDirectory = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
            string dllFilename = "SQLite.Interop.dll";
            string target = Path.Combine(baseDirectory, dllFilename);

            /// Version der zur Bitversion passenden .dll ermitteln.
            string version = null;
            // The reference copy is chosen by operating system bitness, not by the bitness of the
            // running process, which is the same rule WineWorkaround uses when copying.
            if (Environment.Is64BitOperatingSystem)
            {
                version = FileVersionInfo.GetVersionInfo(Path.Combine(baseDirectory, "x64", dllFilename)).ProductVersion;
            }
            else
            {
                version = FileVersionInfo.GetVersionInfo(Path.Combine(baseDirectory, "x86", dllFilename)).ProductVersion;
            }
            var result = FileVersionInfo.GetVersionInfo(target).ProductVersion;
            /// Wenn nicht die aktuelle Version vorliegt, wird die aktualisierung empfohlen.
            if (result != version)
            {
                Logging.LogGeneral(Logging.Info, "Wine Workaround muss aktualisiert werden: Versionsmismatch von " + dllFilename + ".");
                update = true;
            }

            return update;
        }
        #endregion
    }
}
