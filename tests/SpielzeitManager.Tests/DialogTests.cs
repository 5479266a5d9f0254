/*
 * Drives each dialog of the main window through its menu handler and checks what the dialog saves
 * or shows. A test first seeds games and sessions and opens the main window. It then creates an
 * answerer with Answer<T> in a using block and calls the menu handler inside that block, so the
 * dialog's fields are filled and its buttons clicked while it is open. Message boxes raised along
 * the way get OK, and their captions can be read back in order. After the dialog closes, the game
 * is reloaded from storage by ID and checked field by field.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Valdalix.IO.ConfigFiles;
using Valdalix.UI.Controls;
using Xunit;

namespace SpielzeitManager.Tests
{
    /// <summary>
    /// The dialogs, opened from the main window's menus as a user opens them.
    /// </summary>
    public class DialogTests : ProgramTestBase
    {
        /// <summary>
        /// Sets Text directly instead of simulating keys, so the box's TextChanged handlers run
        /// just as they would after typing.
        /// </summary>
        private void Type(Form form, string textBox, string text)
        {
            Get<TextBox>(textBox, form).Text = text;
        }

        /// <summary>
        /// PerformClick raises the button's Click event, so the dialog's own validation and saving
        /// code runs.
        /// </summary>
        private void Click(Form form, string button)
        {
            Get<Button>(button, form).PerformClick();
        }

        /// <summary>
        /// Answers the dialog of type T with the action and every message box with OK.
        /// </summary>
        private DialogAnswerer Answer<T>(Action<T> action) where T : Form
        {
            // The callback sees every form the answerer meets, and only a form of type T reaches
            // the action; each action below ends with a button click that finishes the dialog.
            return new DialogAnswerer(form =>
            {
                if (form is T) action((T)form);
                else form.DialogResult = DialogResult.OK;
            });
        }

        [Fact]
        public void AddAndEditGame_SaveTheGame_AndKeepTheDialogOpenForAnEmptyOrKnownTitle()
        {
            // Anno exists beforehand so that a title differing only in spacing and case can be
            // tried as a duplicate.
            AddGame("Anno");
            Open();

            using (DialogAnswerer answerer = Answer<FormAddGame>(form =>
            {
                // The title is still empty here, and the captions below expect a "Titel fehlt"
                // refusal while the dialog stays open for the next try.
                Click(form, "buttonOK");
                // Padding and lower case must still match the stored Anno, which gives "Spiel
                // existiert bereits".
                Type(form, "textBoxTitle", " anno ");
                Click(form, "buttonOK");
                Type(form, "textBoxTitle", "Zelda");
                Type(form, "textBoxApplicationPath", "steam://rungameid/42");
                Type(form, "textBoxProcessName", "zelda.exe");
                Click(form, "buttonOK");
            }))
            {
                Call("toolStripMenuItemAddGame_Click", null, EventArgs.Empty);
                // Captions in order: the dialog's own, then the two refusals, then the success
                // message.
                Assert.Equal(new[] { "Spiel hinzufügen", "Titel fehlt", "Spiel existiert bereits", "Spiel wurde hinzugefügt" }, answerer.Captions);
            }
            // The new game is read back from the database rather than the list, so the typed
            // fields are checked as stored.
            Game zelda = DatabaseEngine.LoadGames().Single(game => game.Title == "Zelda");
            Assert.Equal("steam://rungameid/42", zelda.ApplicationPath);
            Assert.Equal("zelda.exe", zelda.ProcessName);

            // Entries are sorted and prefixed with a space, so index 0 is " Anno" and index 1 is "
            // Zelda".
            List.SelectedIndex = 1;
            // The edit menu opens the same FormAddGame; once the title is replaced, both the list
            // entry and the stored row must follow.
            using (Answer<FormAddGame>(form => { Type(form, "textBoxTitle", "Zelda II"); Click(form, "buttonOK"); }))
                Call("toolStripMenuItemEditGame_Click", null, EventArgs.Empty);
            Assert.Equal(" Zelda II", List.SelectedItem);
            Assert.Equal("Zelda II", Stored(zelda.ID).Title);
        }

        [Fact]
        public void Scripts_AreSavedForTheGame()
        {
            Game game = AddGame("Anno");
            Open();

            using (Answer<FormScripts>(form =>
            {
                Type(form, "textBoxScriptStart", "/opt/start.sh");
                Type(form, "textBoxScriptEnd", "/opt/end.sh");
                // The test expects ScriptWaitForExit to come back true, so this check box maps to
                // that field.
                Get<CheckBox>("checkBoxWaitForExit", form).Checked = true;
                Click(form, "buttonOK");
            }))
                Call("toolStripMenuItemScript_Click", null, EventArgs.Empty);

            Game stored = Stored(game.ID);
            Assert.Equal("/opt/start.sh", stored.ScriptStart);
            Assert.Equal("/opt/end.sh", stored.ScriptEnd);
            Assert.True(stored.ScriptWaitForExit);
        }

        [Fact]
        public void BackupSavegame_SavesTheFolders_AndMakesABackupNow()
        {
            // The file sits in a subfolder of saves, so the backup must copy nested folders; it is
            // later found with AllDirectories.
            Directory.CreateDirectory(Path.Combine(Dir, "saves", "profil"));
            File.WriteAllText(Path.Combine(Dir, "saves", "profil", "slot1.sav"), "Level 3");
            Game game = AddGame("Anno");
            Open();

            // Status and count are captured inside the callback because the dialog can only be
            // reached while the answerer drives it.
            string status = null;
            int backups = 0;
            using (Answer<FormBackupSavegame>(form =>
            {
                Type(form, "textBoxSavegameFolder", Path.Combine(Dir, "saves"));
                Type(form, "textBoxBackupFolder", Path.Combine(Dir, "backups"));
                // The backup is made at once, before buttonSave stores the folders.
                Click(form, "buttonCreateBackup");
                status = Get<Label>("labelStatus", form).Text;
                backups = Get<ListBox>("listBoxBackups", form).Items.Count;
                Click(form, "buttonSave");
            }))
                Call("toolStripMenuItemBackups_Click", null, EventArgs.Empty);

            Assert.Equal("Savegame-Backup erfolgreich erstellt.", status);
            Assert.Equal(1, backups);
            Assert.Equal(Path.Combine(Dir, "backups"), Stored(game.ID).SavegameConfig.BackupFolder);
            // The copy may be nested under extra folders, so the search is recursive, and Single
            // requires exactly one copy.
            Assert.Equal("Level 3", File.ReadAllText(Directory.GetFiles(Path.Combine(Dir, "backups"), "slot1.sav", SearchOption.AllDirectories).Single()));
        }

        [Fact]
        public void MergeGame_MovesTimeAndSessionsIntoTheSelectedGame_AndRemovesTheOther()
        {
            // Anno has 60 minutes, a longest run of 50 and was last played on 2 January; Zelda has
            // 30 minutes and was added on 1 January.
            Game anno = AddGame("Anno", 60);
            anno.TimeInRow = 50;
            anno.DateLastPlayed = new DateTime(2025, 1, 2);
            Games.SaveGameStats(anno.ID);
            Game zelda = AddGame("Zelda", 30);
            zelda.DateAdded = new DateTime(2025, 1, 1);
            Games.SaveGameStats(zelda.ID);
            Sessions.SaveSession(new Session { GameId = anno.ID, Date = DateTime.Now, Time = 50 });
            Open();
            // Index 1 is Zelda, so Zelda is the game that survives and Anno is picked as the
            // other.
            List.SelectedIndex = 1;

            using (Answer<FormMergeGame>(form =>
            {
                Get<AdvancedComboBox>("comboBoxOtherGame", form).SelectedItem = "Anno";
                Click(form, "buttonMerge");
            }))
                Call("toolStripMenuItemMergeGame_Click", null, EventArgs.Empty);

            Assert.Equal(new[] { " Zelda" }, List.Items.Cast<string>());
            Game merged = Stored(zelda.ID);
            // 60 + 30 = 90 minutes. The test expects Anno's run of 50 and both of Anno's dates to
            // be carried over.
            Assert.Equal(90, merged.TimeTotal);
            Assert.Equal(50, merged.TimeInRow);
            Assert.Equal(anno.DateAdded, merged.DateAdded);
            Assert.Equal(anno.DateLastPlayed, merged.DateLastPlayed);
            // The single session was saved for Anno and must now belong to Zelda.
            Assert.Equal(zelda.ID, Sessions.LoadSessions().Single().GameId);
            Assert.Null(Stored(anno.ID));
        }

        [Fact]
        public void Leaderboard_RanksTheGamesByPlayingTime()
        {
            // 125 minutes must show as "2 Stunden" and 90 as "1 Stunden", so hours are whole and
            // truncated; 45 minutes stays in minutes.
            AddGame("Anno", 90);
            AddGame("Zelda", 125);
            AddGame("Doom", 45);
            Open();

            Call("toolStripMenuItemLeaderboard_Click", null, EventArgs.Empty);
            ListView ranking = Get<ListView>("listViewLeaderboard", OpenForm<FormLeaderboard>());
            Assert.Equal(new[] { "1 Zelda 2 Stunden", "2 Anno 1 Stunden", "3 Doom 45 Minuten" },
                ranking.Items.Cast<ListViewItem>().Select(item => string.Join(" ", item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(sub => sub.Text))));
        }

        [Fact]
        public void GameHistory_ListsTheSessions_GroupedByDayAndForOneGame()
        {
            Game anno = AddGame("Anno");
            Game zelda = AddGame("Zelda");
            // Two Anno sessions on 1 March and one Zelda session on 2 March.
            Sessions.SaveSession(new Session { GameId = anno.ID, Date = new DateTime(2025, 3, 1, 10, 0, 0), Time = 30 });
            Sessions.SaveSession(new Session { GameId = anno.ID, Date = new DateTime(2025, 3, 1, 20, 0, 0), Time = 15 });
            Sessions.SaveSession(new Session { GameId = zelda.ID, Date = new DateTime(2025, 3, 2, 9, 0, 0), Time = 60 });
            Open();

            Call("toolStripMenuItemGameHistory_Click", null, EventArgs.Empty);
            FormGameHistory history = OpenForm<FormGameHistory>();
            ListView sessions = Get<ListView>("listViewSessions", history);
            // Rows run newest first: Zelda on 2 March, then Anno at 20:00 and at 10:00.
            Assert.Equal(new[] { "Zelda", "Anno", "Anno" }, sessions.Items.Cast<ListViewItem>().Select(item => item.SubItems[1].Text));

            Get<CheckBox>("checkBoxGrouped", history).Checked = true;
            // Grouping by day merges Anno's 30 + 15 into one 45 minute row, while Zelda's day
            // stays at 60.
            Assert.Equal(new[] { "60 Minuten", "45 Minuten" }, sessions.Items.Cast<ListViewItem>().Select(item => item.SubItems[2].Text));

            // Grouping stays on, and the test expects index 1 to pick Anno, which leaves its
            // single day row.
            Get<AdvancedComboBox>("comboBoxGame", history).SelectedIndex = 1;
            Assert.Equal(new[] { "Anno" }, sessions.Items.Cast<ListViewItem>().Select(item => item.SubItems[1].Text));
        }

        [Fact]
        public void Settings_AreWrittenToTheSettingsFile_AndTakeEffectAtOnce()
        {
            // The script file exists, so the end script field holds a real path.
            string endScript = WriteScript("ende.sh", "true");
            Open();
            Call("toolStripMenuItemSettings_Click", null, EventArgs.Empty);
            FormSettings form = OpenForm<FormSettings>();

            Get<CheckBox>("checkBoxAdvancedFeatures", form).Checked = true;
            // An unchecked auto save is stored as -1.
            Get<CheckBox>("checkBoxAutoSave", form).Checked = false;
            Type(form, "textBoxEndScript", endScript);
            Click(form, "buttonOK");

            Assert.True(Settings.AdvancedFeatures);
            Assert.Equal(-1, Settings.AutoSave);
            Assert.Equal(endScript, Settings.EndScript);
            // The value is read back from the INI file itself, which shows it was written and not
            // only kept in memory.
            Assert.Equal("true", new INIFile(Settings.SettingsFile).GetValue("general", "advancedFeatures"));
        }

        [Fact]
        public void About_ShowsNameVersionAndBuild()
        {
            Open();
            Call("toolStripMenuItemAbout_Click", null, EventArgs.Empty);
            Assert.Equal("Version " + Info.ApplicationVersion + " (final), Build " + Info.BuildString, Get<Label>("labelVersion", OpenForm<FormAbout>()).Text);
        }
    }
}
