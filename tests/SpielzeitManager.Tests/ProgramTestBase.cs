/*
 * Gives each program test its own isolated setup. A fresh temporary folder receives the log,
 * settings and statistics database, the static settings are pointed there and reloaded, the
 * database is created and the shared game list is loaded from it. Tests open the main window
 * through Open and reach its private fields and methods by reflection. WaitFor and DialogAnswerer
 * keep the message loop running and answer modal dialogs, so nothing blocks. Dispose sets
 * _GameSaved, closes and disposes the window, kills processes named game and removes the folder.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Valdalix.IO.ConfigFiles;

namespace SpielzeitManager.Tests
{
    /// <summary>
    /// A statistics file, settings file and log of the test's own in a temporary folder, and the
    /// main window as Program opens it.
    /// </summary>
    public abstract class ProgramTestBase : IDisposable
    {
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        protected readonly string Dir = Path.Combine(Path.GetTempPath(), "szm-" + Guid.NewGuid().ToString("N"));
        protected FormMain Form;

        protected ProgramTestBase()
        {
            Directory.CreateDirectory(Dir);
            Settings.LogFileGeneral = Path.Combine(Dir, "SpielzeitManager.log");
            Settings.SettingsFile = Path.Combine(Dir, "settings.ini");
            Settings.UpdateServer = new Uri(Dir).AbsoluteUri;
            // SetSetting reloads the settings after writing, so Settings.GamestatsFile already
            // points at this database on the next line.
            SetSetting("general", "database", Path.Combine(Dir, "gamestats.db3"));
            // Off by default so that opening the window does not run an update check; tests that
            // need the check turn it on again.
            SetSetting("general", "autoUpdateSearch", "false");
            DatabaseEngine.CreateDatabase(Settings.GamestatsFile);
            // Loaded only after the database exists, so the shared list reads from this test's
            // database.
            Games.Load();
        }

        protected void SetSetting(string section, string key, string value)
        {
            // Writes through a new INIFile on every call, then reloads all settings so the static
            // values see the change at once.
            new INIFile(Settings.SettingsFile).SetValue(section, key, value);
            Settings.LoadSettings();
        }

        internal static Game AddGame(string title, long minutes = 0, string applicationPath = null, string processName = null)
        {
            Game game = new Game { Title = title, TimeTotal = minutes, DateAdded = new DateTime(2024, 5, 1, 12, 0, 0), ApplicationPath = applicationPath, ProcessName = processName };
            Games.AddGame(game);
            return game;
        }

        internal static Game Stored(int gameId)
        {
            // Reads from the database rather than the in-memory list, so a test sees what was
            // actually saved; gives null when no game has that ID.
            return DatabaseEngine.LoadGames().Find(game => game.ID == gameId);
        }

        /// <summary>
        /// A game for the tests: a script that starts a process named "game" (ProcessName game.exe)
        /// that runs until it is killed.
        /// </summary>
        protected string WriteGameScript()
        {
            // Copying sleep to a file named game gives the process that name. The trailing & lets
            // the script exit while the copy keeps sleeping for 600 seconds.
            return WriteScript("game.sh", "cp /bin/sleep game && ./game 600 &");
        }

        protected string WriteScript(string name, string body)
        {
            string path = Path.Combine(Dir, name);
            File.WriteAllText(path, "#!/bin/bash\n" + body + "\n");
            // Waits for chmod so the script is executable before the caller starts it.
            Process.Start("chmod", "+x " + path).WaitForExit();
            return path;
        }

        protected FormMain Open(params string[] args)
        {
            Form = new FormMain(args);
            Form.Show();
            // Processes the messages queued by showing the window before the test reads any
            // control.
            Application.DoEvents();
            return Form;
        }

        protected T Get<T>(string field, object owner = null)
        {
            owner = owner ?? Form;
            // Looks up a private instance field by name on the owner's runtime type; a wrong name
            // makes GetField return null, and the next call then throws NullReferenceException.
            return (T)owner.GetType().GetField(field, Private).GetValue(owner);
        }

        protected void Set(string field, object value)
        {
            typeof(FormMain).GetField(field, Private).SetValue(Form, value);
        }

        protected object Call(string method, params object[] args)
        {
            return CallOn(Form, method, args);
        }

        protected static object CallOn(object owner, string method, params object[] args)
        {
            // Lookup by name alone throws AmbiguousMatchException for an overloaded method, and
            // exceptions thrown by the method arrive wrapped in TargetInvocationException.
            return owner.GetType().GetMethod(method, Private).Invoke(owner, args);
        }

        protected ListBox List { get { return Get<ListBox>("listBoxGames"); } }

        protected static void WaitFor(Func<bool> condition, int seconds = 10)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            // Returns when the condition holds or time runs out, without failing; the caller's
            // assertion decides. Pumping messages meanwhile lets timers and invoked callbacks run
            // on the UI thread.
            while (!condition() && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(50);
            }
        }

        /// <summary>
        /// Answers every modal dialog (message boxes included) as it opens, until disposed, and
        /// keeps their captions. The answer runs from the dialog's message loop.
        /// </summary>
        protected sealed class DialogAnswerer : IDisposable
        {
            internal readonly List<string> Captions = new List<string>();
            private readonly List<Form> _Answered = new List<Form>();
            /// <summary>
            /// A Windows Forms timer ticks on the UI thread, also inside a modal dialog's own
            /// message loop, so it can still see dialogs opened with ShowDialog.
            /// </summary>
            private readonly Timer _Timer = new Timer { Interval = 100 };

            internal DialogAnswerer(DialogResult result) : this(form => form.DialogResult = result) { }

            internal DialogAnswerer(Action<Form> answer)
            {
                _Timer.Tick += (sender, e) =>
                {
                    // Copied to a list first, because answering a form can close it and change
                    // OpenForms during the loop.
                    foreach (Form form in new List<Form>(System.Linq.Enumerable.Cast<Form>(Application.OpenForms)))
                    {
                        // Each form is answered only once; without _Answered, a dialog still open
                        // at the next tick would be answered again.
                        if (!form.Modal || _Answered.Contains(form)) continue;
                        _Answered.Add(form);
                        Captions.Add(form.Text);
                        form.BeginInvoke(new MethodInvoker(() => answer(form)));
                    }
                };
                _Timer.Start();
            }

            public void Dispose()
            {
                _Timer.Dispose();
            }
        }

        protected static T OpenForm<T>() where T : Form
        {
            // Gives the last open form of type T in OpenForms order; Enumerable.Last throws
            // InvalidOperationException when none is open.
            return System.Linq.Enumerable.Last(System.Linq.Enumerable.OfType<T>(Application.OpenForms));
        }

        public virtual void Dispose()
        {
            if (Form != null && !Form.IsDisposed)
            {
                Set("_GameSaved", true);
                Form.Close();
                Form.Dispose();
            }
            // Also removes any process left running by WriteGameScript.
            foreach (Process game in Process.GetProcessesByName("game")) game.Kill();
            // An IOException is ignored, so a file still held open does not fail the test.
            try { Directory.Delete(Dir, true); } catch (IOException) { }
        }
    }
}
