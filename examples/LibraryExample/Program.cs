// Shows the library calls that SpielzeitManager itself does not make, on input made here.
// Run it from its output folder (the README's example command): it works in "example-output".
using System;
using System.IO;
using Valdalix.IO.Files;
using Valdalix.UpdateModule;

static class Program
{
    static void Main()
    {
        Directory.CreateDirectory("example-output");
        string csvFile = Path.Combine("example-output", "rows.csv");
        File.Delete(csvFile);

        string sep = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator;
        new CSV().ExportRowToCSV(csvFile, new[] { "Titel", "Minuten" });
        new CSV().ExportRowToCSV(csvFile, new[] { "Spiel" + sep + " Teil 2", "90" });
        Console.WriteLine("CSV (Trennzeichen \"" + sep + "\"):");
        Console.Write(File.ReadAllText(csvFile));

        string locked = Path.Combine("example-output", "gamestats.db3");
        LockFile lockFile = new LockFile();
        lockFile.CreateLockFile(locked);
        lockFile.CreateLockFile(locked);
        Console.WriteLine("Gesperrt von:" + Environment.NewLine + lockFile.CheckForLockFile(locked).TrimEnd());
        lockFile.DeleteLockFile(locked);
        Console.WriteLine("Nach DeleteLockFile: " + (lockFile.CheckForLockFile(locked) ?? "nicht gesperrt (null)"));

        // InstallUpdate writes the updater's XML file with CreateTmpUpdateFile, then starts the updater.
        ApplicationUpdates updates = new ApplicationUpdates();
        updates.InstallUpdate("http://127.0.0.1/update_1.zip");
        foreach (string xml in Directory.GetFiles("updates", "updateinfo_*.xml"))
            Console.WriteLine(Path.GetFileName(xml) + ":" + Environment.NewLine + File.ReadAllText(xml));
    }
}
