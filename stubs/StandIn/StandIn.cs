// Plain stand-in for the separate programs that the code starts and that are not here: the
// updater `updates\Valdalix-Updater.exe` (ApplicationUpdates.InstallUpdate) and the downloaded
// setup `SpielzeitManagerSetup.exe` (FormDownloadSetup). It installs nothing: it only shows that
// it ran, on the console and as a line in "<its own path>.log".
using System;
using System.IO;
using System.Reflection;

static class StandIn
{
    static void Main(string[] args)
    {
        string self = Assembly.GetEntryAssembly().Location;
        string line = string.Format("{0:yyyy-MM-dd HH:mm:ss} {1} wurde gestartet (Stand-in), Argumente: {2}", DateTime.Now, Path.GetFileName(self), string.Join(" ", args));
        Console.WriteLine(line);
        File.AppendAllText(self + ".log", line + Environment.NewLine);
    }
}
