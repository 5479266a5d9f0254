/*
 * Tests the main window from end to end: the game list, details and notes, search and hiding,
 * timing a running game, reloading the statistics file, deleting, closing and the legacy import.
 * Games, sessions and settings are seeded before Open. Results are then checked both in the
 * controls and in what is stored. The real timer never counts: ClickStart stops timer1 right after
 * the start button, and Tick calls its handler once for each simulated second, so the counts are
 * exact. Shell scripts written to the test folder act as the game and the hooks, and WaitFor polls
 * for their processes and marker files.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Valdalix.IO.ConfigFiles;
using Xunit;

namespace SpielzeitManager.Tests
{
    public class FormMainTests : ProgramTestBase
    {
        /// <summary>
        /// The list entries as plain strings, each with a space before the title.
        /// </summary>
        private string[] Titles { get { return List.Items.Cast<string>().ToArray(); } }

        /// <summary>
        /// One handler call for each second of play; the minute counts asserted below rely on this.
        /// </summary>
        private void Tick(int seconds)
        {
            for (int i = 0; i < seconds; i++) Call("timer1_Tick", null, EventArgs.Empty);
        }

        /// <summary>
        /// Starts the selected game the way the toolbar does and takes over the timer's ticks.
        /// </summary>
        private void ClickStart()
        {
            Get<ToolStripButton>("toolStripButtonStart").PerformClick();
            // With the timer stopped after the click, only Tick advances time, so no real-time
            // ticks add seconds.
            Get<Timer>("timer1").Stop();
        }

        [Fact]
        public void Start_ListsTheGames_SelectsTheRememberedTitle_AndRestoresTheLayout()
        {
            AddGame("Anno 1800");
            AddGame("Zelda");
            // The remembered title is in lower case, yet Zelda gets selected, and on close the
            // setting is rewritten with the stored case "Zelda".
            SetSetting("startup", "titleOnStartup", "zelda");

            Open();
            Assert.Equal("SpielzeitManager - Version: " + Info.ApplicationVersion, Form.Text);
            Assert.Equal(Settings.GamestatsFile, Get<ToolStripStatusLabel>("toolStripStatusLabelDatabasePath").Text);
            Assert.Equal(new[] { " Anno 1800", " Zelda" }, Titles);
            Assert.Equal(" Zelda", List.SelectedItem);

            // Size and splitter are changed before closing, so the next Open can show that both
            // were saved and restored.
            Form.Size = new System.Drawing.Size(900, 700);
            Get<SplitContainer>("splitContainerV").SplitterDistance = 250;
            Form.Close();
            Assert.Equal("Zelda", new INIFile(Settings.SettingsFile).GetValue("startup", "titleOnStartup"));

            Open();
            Assert.Equal(900, Form.Width);
            Assert.Equal(250, Get<SplitContainer>("splitContainerV").SplitterDistance);
        }

        [Fact]
        public void SelectingAGame_ShowsItsDetails_AndKeepsTheNotesTypedForTheOther()
        {
            // 74100 minutes / 60 = 1235 hours, shown with N0 group separators in the current
            // culture.
            Game anno = AddGame("Anno 1800", 74100);
            AddGame("Zelda", 45);
            Open();
            RichTextBox notes = Get<RichTextBox>("richTextBoxNotes");

            Assert.Equal("Anno 1800", Get<Label>("labelTitle").Text);
            Assert.Equal((1235).ToString("N0") + " Stunden", Get<Label>("labelPlayingTime").Text);
            Assert.Equal(anno.DateAdded.ToString(), Get<Label>("labelGameAdded").Text);
            // Notes are typed for Anno before the selection moves. They must then be saved to
            // Anno, and the box must reset to "Notizen...".
            notes.Text = "Endboss: Feuer";

            List.SelectedIndex = 1;
            Assert.Equal("45 Minuten", Get<Label>("labelPlayingTime").Text);
            Assert.Equal("Notizen...", notes.Text);
            Assert.Equal("Endboss: Feuer", Stored(anno.ID).Notes);

            List.SelectedIndex = 0;
            Assert.Equal("Endboss: Feuer", notes.Text);
        }

        [Fact]
        public void SearchFilters_ALetterJumps_AndHiddenGamesCanBeShownAndUnhidden()
        {
            AddGame("Anno");
            AddGame("Astro Bot");
            Game zelda = AddGame("Zelda");
            Open();
            TextBox search = Get<TextBox>("textBoxSearch");

            // The search box's Enter handler runs before any text is set, as when a user clicks
            // into the box.
            Call("textBoxSearch_Enter", search, EventArgs.Empty);
            // Matching ignores case, so "ZEL" finds Zelda; clearing the text brings back all three
            // games.
            search.Text = "ZEL";
            Assert.Equal(new[] { " Zelda" }, Titles);
            search.Text = string.Empty;
            Assert.Equal(3, List.Items.Count);

            // Each 'a' steps to the next title starting with A and wraps from Astro Bot back to
            // Anno.
            foreach (string expected in new[] { " Anno", " Astro Bot", " Anno" })
            {
                Call("listBoxGames_KeyPress", List, new KeyPressEventArgs('a'));
                Assert.Equal(expected, List.SelectedItem);
            }

            List.SelectedIndex = 2;
            // Yes answers the hide confirmation; Zelda leaves the list but stays stored, with
            // Hidden set.
            using (new DialogAnswerer(DialogResult.Yes)) Call("toolStripMenuItemHideGame_Click", null, EventArgs.Empty);
            Assert.Equal(new[] { " Anno", " Astro Bot" }, Titles);
            Assert.True(Stored(zelda.ID).Hidden);

            // The sender is a new item that carries the caption of the context entry for showing
            // hidden games.
            Call("_ContextMenuListBox_Click", new ToolStripMenuItem("Ausgeblendete Spiele anzeigen"), EventArgs.Empty);
            // With hidden games shown, Zelda is back at index 2, and the same hide handler now
            // clears Hidden.
            List.SelectedIndex = 2;
            Call("toolStripMenuItemHideGame_Click", null, EventArgs.Empty);
            Assert.False(Stored(zelda.ID).Hidden);
        }

        [Fact]
        public void StartPauseSave_RunsTheScriptsAndAddsThePlayedMinutes()
        {
            // The game already has 10 minutes and is a script that runs under the process name
            // game.exe.
            Game game = AddGame("Doom", 10, WriteGameScript(), "game.exe");
            // The start script sleeps a second before writing start.txt, and the assertion right
            // after ClickStart expects the file, so the script has finished before the click
            // returns.
            game.ScriptStart = WriteScript("start.sh", "sleep 1; echo > start.txt");
            game.ScriptWaitForExit = true;
            game.ScriptEnd = WriteScript("end.sh", "echo > end.txt");
            Games.SaveGameStats(game.ID);
            Open();

            ClickStart();
            Assert.True(File.Exists(Path.Combine(Dir, "start.txt")));
            WaitFor(() => new Processes().CheckIfProcessIsRunningByName("game.exe"));
            // 30 seconds count, then 10 seconds while paused must not, so the label shows 0:30.
            Tick(30);
            Get<ToolStripButton>("toolStripButtonPause").PerformClick();
            Tick(10);
            Assert.Equal("0:30 Minuten", Get<Label>("labelPlayingTimeSession").Text);
            ClickStart();
            // 30 + 54 = 84 seconds, saved as 1 whole minute: the total becomes 10 + 1 = 11, and
            // both the longest run and the session get 1.
            Tick(54);

            Get<ToolStripButton>("toolStripButtonSave").PerformClick();
            Game stored = Stored(game.ID);
            Assert.Equal(11, stored.TimeTotal);
            Assert.Equal(1, stored.TimeInRow);
            Assert.Equal(DateTime.Today, stored.DateLastPlayed.Date);
            Assert.Equal(1, Sessions.LoadSessions().Single(session => session.GameId == game.ID).Time);
            WaitFor(() => File.Exists(Path.Combine(Dir, "end.txt")));
            Assert.True(File.Exists(Path.Combine(Dir, "end.txt")));
        }

        [Fact]
        public void GameEndingAfterTheThreshold_SavesTheSession_BacksUpTheSavegames_AndExitsAsSet()
        {
            // Exit after a session is on for every start, not only for starts from an argument.
            SetSetting("general", "exitAppAfterSession", "true");
            SetSetting("general", "exitAppAfterSessionOnlyArgsStart", "false");
            SetSetting("general", "exitAppAfterSessionCounter", "0");
            Directory.CreateDirectory(Path.Combine(Dir, "saves"));
            File.WriteAllText(Path.Combine(Dir, "saves", "slot1.sav"), "Level 3");
            Game game = AddGame("Doom", 0, WriteGameScript(), "game.exe");
            game.SavegameConfig = new SavegameConfig { SavegameFolder = Path.Combine(Dir, "saves"), BackupFolder = Path.Combine(Dir, "backups") };
            Games.SaveGameStats(game.ID);
            Open();

            ClickStart();
            WaitFor(() => new Processes().CheckIfProcessIsRunningByName("game.exe"));
            // After 60 seconds with the game still running, no session is stored yet.
            Tick(60);
            Assert.Empty(Sessions.LoadSessions());

            // Killing the process ends the game from outside, and the next tick must notice.
            foreach (var process in System.Diagnostics.Process.GetProcessesByName("game")) process.Kill();
            WaitFor(() => !new Processes().CheckIfProcessIsRunningByName("game.exe"));
            // 61 seconds in total give 1 stored minute; the window then closes itself and the
            // savegames are backed up.
            Tick(1);

            Assert.Equal(1, Stored(game.ID).TimeTotal);
            Assert.Equal(1, Sessions.LoadSessions().Single().Time);
            WaitFor(() => Form.IsDisposed);
            Assert.True(Form.IsDisposed);
            Assert.Equal("Level 3", File.ReadAllText(Directory.GetFiles(Path.Combine(Dir, "backups"), "slot1.sav", SearchOption.AllDirectories).Single()));
        }

        [Fact]
        public void StartingAGameWhosePathIsMissing_SaysSoAndCountsNothing()
        {
            // The application path points into a folder that was never created.
            AddGame("Verschollen", 0, Path.Combine(Dir, "fehlt", "game"), "game.exe");
            Open();

            using (DialogAnswerer answerer = new DialogAnswerer(DialogResult.OK))
            {
                Get<ToolStripButton>("toolStripButtonStart").PerformClick();
                // Only "Pfad existiert nicht" appears, and the timer stays off, so no time is
                // counted.
                Assert.Equal(new[] { "Pfad existiert nicht" }, answerer.Captions);
            }
            Assert.False(Get<Timer>("timer1").Enabled);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void AGameIdOrTitleAsArgument_SelectsAndStartsThatGame(bool byId)
        {
            AddGame("Anno");
            Game zelda = AddGame("Zelda");

            // The argument is either the ID as text or the exact title.
            Open(byId ? zelda.ID.ToString() : "Zelda");
            Assert.Equal(" Zelda", List.SelectedItem);
            Assert.True(Get<Timer>("timer1").Enabled);
            // _ArgsStart records that the start came from an argument.
            Assert.True(Get<bool>("_ArgsStart"));
        }

        [Fact]
        public void CreateShortcut_WritesADesktopShortcutWithTheGameIdAndIcon()
        {
            string desktop = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            Directory.CreateDirectory(desktop);
            // A random suffix keeps the title unique, so no earlier shortcut on the desktop
            // interferes; the test assembly serves as an existing application path.
            Game game = AddGame("Verknüpfung: Test " + Guid.NewGuid().ToString("N"), 0, typeof(FormMain).Assembly.Location);
            Open();

            Call("toolStripMenuItemCreateShortcut_Click", null, EventArgs.Empty);
            // The colon in the title is left out of the file name.
            string shortcutFile = Path.Combine(desktop, game.Title.Replace(":", string.Empty) + ".lnk");
            // The shortcut is read as an INI file with a Shortcut section and deleted before the
            // asserts, so a failing assert leaves nothing on the desktop.
            INIFile shortcut = new INIFile(shortcutFile, false);
            File.Delete(shortcutFile);
            Assert.Equal(game.ID.ToString(), shortcut.GetValue("Shortcut", "Arguments"));
            Assert.Equal(Games.GetIconPath(game.ID), shortcut.GetValue("Shortcut", "IconLocation"));
            Assert.True(File.Exists(Games.GetIconPath(game.ID)));
        }

        [Fact]
        public void ReloadingTheStatistics_IsRefusedWithUnsavedTime()
        {
            AddGame("Anno");
            Open();
            // Zelda is added to the database behind the window's back, so only a reload can show
            // it.
            DatabaseEngine.AddGame(new Game { Title = "Zelda", DateAdded = DateTime.Now });

            // With the game marked unsaved, the reload refuses with "Ungespeicherte Statistiken"
            // and keeps the old list.
            Set("_GameSaved", false);
            using (DialogAnswerer answerer = new DialogAnswerer(DialogResult.OK))
            {
                Call("toolStripMenuItemReloadStatsFile_Click", null, EventArgs.Empty);
                Assert.Equal(new[] { "Ungespeicherte Statistiken" }, answerer.Captions);
            }
            Assert.Equal(new[] { " Anno" }, Titles);

            // Once the game counts as saved, the reload goes ahead and Zelda appears.
            Set("_GameSaved", true);
            Call("toolStripMenuItemReloadStatsFile_Click", null, EventArgs.Empty);
            Assert.Equal(new[] { " Anno", " Zelda" }, Titles);
        }

        [Fact]
        public void ReloadingTheStatistics_KeepsTheNotesWithTheirGame_WhenGamesWereAddedOrDeletedOutside()
        {
            Game anno = AddGame("Anno");
            Game zelda = AddGame("Zelda");
            Open();
            List.SelectedIndex = 1;
            // The note is typed for Zelda at index 1.
            Get<RichTextBox>("richTextBoxNotes").Text = "Boss 2";

            Game baldur = new Game { Title = "Baldur's Gate 3", DateAdded = DateTime.Now };
            // Baldur's Gate 3 sorts between Anno and Zelda and moves Zelda from index 1 to 2. The
            // reload must still keep the note with Zelda and give Baldur none.
            DatabaseEngine.AddGame(baldur);
            Call("toolStripMenuItemReloadStatsFile_Click", null, EventArgs.Empty);
            Assert.Equal("Boss 2", Stored(zelda.ID).Notes);
            Assert.True(string.IsNullOrEmpty(Stored(baldur.ID).Notes));

            // Zelda is selected and then deleted outside, so after the reload the selection falls
            // back to Anno at index 0.
            List.SelectedIndex = 2;
            DatabaseEngine.DeleteGame(zelda.ID);
            Call("toolStripMenuItemReloadStatsFile_Click", null, EventArgs.Empty);
            Assert.Equal(new[] { " Anno", " Baldur's Gate 3" }, Titles);
            Assert.Equal(" Anno", List.SelectedItem);

            // Baldur is selected, then both remaining games are deleted: the list empties and the
            // selection becomes -1.
            List.SelectedIndex = 1;
            DatabaseEngine.DeleteGame(anno.ID);
            DatabaseEngine.DeleteGame(baldur.ID);
            Call("toolStripMenuItemReloadStatsFile_Click", null, EventArgs.Empty);
            Assert.Empty(Titles);
            Assert.Equal(-1, List.SelectedIndex);

            // After the reload, Celeste sorts before Doom, so index 1 is Doom, and the note typed
            // there must be saved to Doom when the selection moves.
            Game doom = new Game { Title = "Doom", DateAdded = DateTime.Now };
            DatabaseEngine.AddGame(doom);
            DatabaseEngine.AddGame(new Game { Title = "Celeste", DateAdded = DateTime.Now });
            Call("toolStripMenuItemReloadStatsFile_Click", null, EventArgs.Empty);
            List.SelectedIndex = 1;
            Get<RichTextBox>("richTextBoxNotes").Text = "Level 3";
            List.SelectedIndex = 0;
            Assert.Equal("Level 3", Stored(doom.ID).Notes);
        }

        [Fact]
        public void DeletingAGame_RemovesItAndItsSessions()
        {
            Game anno = AddGame("Anno");
            AddGame("Zelda");
            Sessions.SaveSession(new Session { GameId = anno.ID, Date = DateTime.Now, Time = 5 });
            Open();

            // The test expects Anno, the first entry, to be the one deleted after Yes, together
            // with its session.
            using (new DialogAnswerer(DialogResult.Yes)) Call("toolStripMenuItemDelete_Click", null, EventArgs.Empty);
            Assert.Equal(new[] { " Zelda" }, Titles);
            Assert.Null(Stored(anno.ID));
            Assert.Empty(Sessions.LoadSessions());
        }

        [Fact]
        public void ClosingWithUnsavedTime_AsksAndJaSaves_ThenRunsTheEndScript()
        {
            Game game = AddGame("Anno", 5);
            SetSetting("general", "endScript", WriteScript("exit.sh", "echo > \"$(dirname \"$0\")/exit.txt\""));
            Open();
            ClickStart();
            // 60 seconds make one unsaved minute.
            Tick(60);

            using (DialogAnswerer answerer = new DialogAnswerer(DialogResult.Yes))
            {
                // Yes to "Ungespeicherte Spielzeit!" saves it, so 5 + 1 = 6, and the end script
                // then writes exit.txt next to itself.
                Form.Close();
                Assert.Equal(new[] { "Ungespeicherte Spielzeit!" }, answerer.Captions);
            }
            Assert.Equal(6, Stored(game.ID).TimeTotal);
            WaitFor(() => File.Exists(Path.Combine(Dir, "exit.txt")));
            Assert.True(File.Exists(Path.Combine(Dir, "exit.txt")));
        }

        [Fact]
        public void ClosingWithUnsavedTime_AnsweredAbbrechen_StaysOpenAndSavesNothing()
        {
            AddGame("Anno", 5);
            Open();
            ClickStart();
            Tick(60);

            // Cancel keeps the window open, _FormClosing false and the startup title unwritten, so
            // none of the closing steps ran.
            using (new DialogAnswerer(DialogResult.Cancel)) Form.Close();
            Assert.False(Form.IsDisposed);
            Assert.False(Get<bool>("_FormClosing"));
            Assert.Null(new INIFile(Settings.SettingsFile).GetValue("startup", "titleOnStartup"));
        }

        [Fact]
        public void LegacyImport_MovesTheOldXmlStatisticsIntoANewDatabase()
        {
            string legacyFile = Path.Combine(Dir, "gamestats.xml");
            // A single old XML game with 620 minutes and a longest run of 180.
            File.WriteAllText(legacyFile, "<ArrayOfGame><Game><Title>Half-Life</Title><Time>620</Time><LongestTimeInRow>180</LongestTimeInRow>" +
                "<DateAdded>2015-03-01T10:00:00</DateAdded><DateLastPlayed>2019-07-04T20:00:00</DateLastPlayed><ProcessName>hl.exe</ProcessName></Game></ArrayOfGame>");
            string newFile = Path.Combine(Dir, "neu.db3");

            // The import runs once the form is shown, and button1 turning enabled marks it as
            // finished.
            using (FormLegacyImport import = new FormLegacyImport(legacyFile, newFile))
            {
                import.Show();
                WaitFor(() => Get<Button>("button1", import).Enabled);
            }
            // The settings now point to the new database file.
            Assert.Equal(newFile, Settings.GamestatsFile);
            Game game = DatabaseEngine.LoadGames().Single();
            // Time becomes TimeTotal and LongestTimeInRow becomes TimeInRow, both as longs.
            Assert.Equal(new object[] { "Half-Life", 620L, 180L, new DateTime(2019, 7, 4, 20, 0, 0), "hl.exe" },
                new object[] { game.Title, game.TimeTotal, game.TimeInRow, game.DateLastPlayed, game.ProcessName });
        }
    }
}
