/*
 * Opens a file for viewing, trying Notepad++ and then Notepad, falling back to the shell when
 * neither is installed.
 */
namespace Valdalix.IO.Files
{
    using System;
    using System.Diagnostics;
    using System.IO;

    public class Opening
    {
        public void OpenTextFile(string file)
        {
            // The path is quoted so spaces don't split it, unless either end already has a quote.
            if (!file.StartsWith("\"") && !file.EndsWith("\"")) file = "\"" + file + "\"";

            string notepadpp = @"C:\Program Files\Notepad++\notepad++.exe";
            string notepadpp86 = @"C:\Program Files (x86)\Notepad++\notepad++.exe";
            string notepad = @"C:\Windows\notepad.exe";

            // Checks the 64-bit Notepad++, then x86 Notepad++, then Notepad, in that order.
            if (File.Exists(notepadpp)) Process.Start(notepadpp, file);
            else if (File.Exists(notepadpp86)) Process.Start(notepadpp86, file);
            else if (File.Exists(notepad)) Process.Start(notepad, file);
            else Process.Start(file);
            
        }
    }
}
