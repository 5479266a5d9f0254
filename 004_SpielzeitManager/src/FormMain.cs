using Valdalix.ErrorHandling;
using Valdalix.IO.ConfigFiles;
using Valdalix.IO.Files;
using Valdalix.UI.Controls;
using Valdalix.UpdateModule;
using System;
using System.IO;
using System.Windows.Forms;

namespace SpielzeitManager
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Command-line arguments from the constructor; only the first element is read, by
        /// CheckForArgs.
        /// </summary>
        private string[] _Args;
        /// <summary>
        /// Result code of the background update check: written by the worker and read in
        /// RunWorkerCompleted, where 1 means an update is offered, 0 means up to date, and any
        /// other value means the lookup failed.
        /// </summary>
        private int _UpdateStatus;

        /// <summary>
        /// Set when a command-line argument started a game; AutoClosingAfterSession needs it when
        /// auto-exit is restricted to such starts.
        /// </summary>
        private bool _ArgsStart = false;
        private AppUpdate _appUpdate = new AppUpdate();
        private Processes _process = new Processes();
        /// <summary>
        /// Both context menus are emptied and refilled on every right-click, so their items and
        /// click handlers are not carried over between openings.
        /// </summary>
        private ContextMenuStrip _ContextMenuListBox = new ContextMenuStrip();
        private ContextMenuStrip _ContextMenuPictureBoxCover = new ContextMenuStrip();
        /// <summary>
        /// While false, games flagged Hidden are skipped by LoadGames and SearchGames; it is
        /// toggled from the list's context menu, which then reloads the list.
        /// </summary>
        private bool _ShowHiddenGames = false;
        /// <summary>
        /// Tells SearchGames to swallow exactly one TextChanged, the one caused by swapping the
        /// search placeholder in or out; while true, LoadGames also ignores the search text.
        /// </summary>
        private bool _DoNotSearch = true;
        /// <summary>
        /// Index last reached by typed-letter navigation; reset to -1 whenever the list is rebuilt.
        /// </summary>
        private int _ListBoxGamesLastKeypressedIndex = -1;
        /// <summary>
        /// Index into Games.GameList, not into the sorted list box, or -1 when nothing is selected;
        /// almost every handler indexes GameList with it.
        /// </summary>
        private int _SelectedGameIndex = -1;
        /// <summary>
        /// Seconds a begun minute needs before it counts as a whole one: Save rounds up remainders
        /// of 54 or more, and timer1_Tick runs no closure check or autosave until the session is
        /// this many seconds old.
        /// </summary>
        private int _Threshold = 54;
        /// <summary>
        /// Seconds counted since the last save; Save adds its whole minutes to TimeTotal and then
        /// resets it to 0, so consecutive autosaves do not count the same seconds twice.
        /// </summary>
        private long _PlayingTimeSessionInSeconds = 0;
        /// <summary>
        /// Seconds counted since the session began; it drives the session display and TimeInRow and
        /// is reset only when a game is selected or GameClosed runs.
        /// </summary>
        private long _PlayingTimeSessionInSecondsFrontend = 0;
        /// <summary>
        /// False from StartGame until a save that is not an autosave succeeds; opening another
        /// database, reloading stats and closing the form all check it.
        /// </summary>
        private bool _GameSaved = true;
        /// <summary>
        /// Set by the pause button: ticks still run but add no seconds, and StartGame then resumes
        /// counting without launching anything or reporting the game as already running.
        /// </summary>
        private bool _GamePaused = false;
        /// <summary>
        /// Becomes true on the first tick that counts, which for a watched process is after that
        /// process was found, and false in GameClosed; the auto-close countdown stops while it is
        /// true.
        /// </summary>
        private bool _GameRunning = false;
        /// <summary>
        /// Set only around the list removal after a delete, so the selection handler does not write
        /// notes to an index whose game is gone.
        /// </summary>
        private bool _GameDeleted = false;
        /// <summary>
        /// Set around reselection after opening another database or reloading, so the selection
        /// handler does not store the old notes text under the previous index, which may now belong
        /// to another game.
        /// </summary>
        private bool _NewDbOpened= false;
        /// <summary>
        /// StartGame sets it to stop a running auto-close countdown; the countdown clears it when
        /// it begins, so only a start during the countdown has this effect.
        /// </summary>
        private bool _AbortAutoClosing = false;
        /// <summary>
        /// Tells the worker threads that the form is closing so they stop touching controls or
        /// invoking on it; reset when the close is cancelled.
        /// </summary>
        private bool _FormClosing = false;

        /// <summary>
        /// Keeps the arguments for CheckForArgs, which runs only after the games are loaded in
        /// FormMain_Load, builds the controls, and appends the version, a release tag when the
        /// release is "beta", and a marker when Wine.DETECTED is set to the window title.
        /// </summary>
        public FormMain(string[] args)
        {
            _Args = args;
            InitializeComponent();
            SetToolTipCoverImage();
            Text += " - Version: " + Info.ApplicationVersion;
            if (Info.CurrentRelease == "beta") Text += " (" + Info.CurrentRelease + ")";
            if (Wine.DETECTED) Text += " (Wine)";
        }

        /// <summary>
        /// One tooltip serves both cover boxes; it appears after 1200 ms over a box, stays 4900 ms,
        /// and ShowAlways lets it show while the window is inactive.
        /// </summary>
        private void SetToolTipCoverImage()
        {
            System.Windows.Forms.ToolTip toolTip = new System.Windows.Forms.ToolTip();
            toolTip.AutoPopDelay = 4900;
            toolTip.InitialDelay = 1200;
            toolTip.ReshowDelay = 500;
            toolTip.ShowAlways = true;
            toolTip.SetToolTip(pictureBoxCover, "Rechtsklicken um Cover auszuwählen.");
            toolTip.SetToolTip(pictureBoxBrowseCover, "Cover auswählen.");
        }

        /// <summary>
        /// Startup order matters: LoadGames fills the list that SelectTitleOnStartup and
        /// CheckForArgs search, and CheckForArgs runs last so an argument's selection replaces the
        /// remembered title. Any exception goes to the error form and skips the remaining steps.
        /// </summary>
        private void FormMain_Load(object sender, EventArgs e)
        {
            try
            {
                // Icon and toolbar images are read from the resources folder beside the
                // executable, replacing the images the designer took from embedded resources.
                Icon = new System.Drawing.Icon(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "resources", "spielzeitmanager.ico"));

                toolStripButtonSave.Image = System.Drawing.Image.FromFile(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "resources", "game_save.png"));
                toolStripButtonStart.Image = System.Drawing.Image.FromFile(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "resources", "game_play.png"));
                toolStripButtonPause.Image = System.Drawing.Image.FromFile(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "resources", "game_pause.png"));
                pictureBoxBrowseCover.Image = System.Drawing.Image.FromFile(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "resources", "browse.png"));

                //Load Games
                LoadGames();

                UpdateLayout();

                CheckAdvancedFeatures();

                // The check runs on backgroundWorker1 so the window stays responsive; its result
                // arrives in backgroundWorker1_RunWorkerCompleted.
                if (Settings.AutoUpdateSearch) backgroundWorker1.RunWorkerAsync();
                else labelUpdateStatus.Text = "Automatische Updatesuche ist deaktiviert.";

                SelectTitleOnStartup();

                CheckForArgs();

                listBoxGames.Select();
            }
            catch (Exception ex)
            {
                ErrorHandling.ToErrorForm(ex);
            }
        }

        /// <summary>
        /// Selects the title saved at the last close, matched without regard to letter case against
        /// the list text minus its leading space; e.g. a saved "titel x" matches the entry " Titel
        /// X". With no saved title, or when it is not found, the first entry is selected; an empty
        /// list gets no selection.
        /// </summary>
        private void SelectTitleOnStartup()
        {
            if (string.IsNullOrWhiteSpace(Settings.TitleOnStartup))
            {
                if (listBoxGames.Items.Count > 0) listBoxGames.SetSelected(0, true);
                return;
            }

            int titleNewIndex = -1;

            foreach (var gameItem in listBoxGames.Items)
            {
                if (GetExtractedTitleFromListBox(gameItem).ToLower() == Settings.TitleOnStartup.ToLower()) //Titles in file may differ in case letter
                {
                    // IndexOf looks the entry up by its text, giving the position of the first
                    // entry with that text.
                    titleNewIndex = listBoxGames.Items.IndexOf(gameItem.ToString());
                    break;
                }
            }

            if (titleNewIndex < listBoxGames.Items.Count && titleNewIndex >= 0)
                listBoxGames.SetSelected(titleNewIndex, true);
            else if (listBoxGames.Items.Count > 0)
                listBoxGames.SetSelected(0, true);
        }

        /// <summary>
        /// Lets a shortcut start a game directly: the first argument, trimmed, is taken as a game
        /// ID when it parses as an integer and as a title otherwise. Example: argument "12" is
        /// turned into a title by GetGameTitleByGameId, prefixed with a space to match the list
        /// text, selected, and started by clicking the start button in code.
        /// </summary>
        private void CheckForArgs()
        {
            try
            {
                if (_Args.Length < 1) return;

                _Args[0] = _Args[0].Trim();
                int gameId = -1;
                string gameTitle = string.Empty;

                if (int.TryParse(_Args[0], out gameId)) gameTitle = Games.GetGameTitleByGameId(gameId);
                else gameTitle = _Args[0];

                gameTitle = GetFormattedTitleForListBox(gameTitle);

                if (!string.IsNullOrWhiteSpace(gameTitle) && Games.CheckIfGameExists(gameTitle))
                {
                    // Selecting comes first because the selection handler sets _SelectedGameIndex
                    // and enables the start button, both of which StartGame relies on.
                    listBoxGames.SelectedIndex = listBoxGames.FindStringExact(gameTitle);
                    toolStripButtonStart.PerformClick();
                    // Marks the session as argument-started for AutoClosingAfterSession.
                    _ArgsStart = true;
                }
            }
            catch (Exception ex)
            {
                ErrorHandling.ToErrorForm(ex);
            }
        }

        /// <summary>
        /// Restores the size, position and splitter positions written by SaveFormLayout. A stored
        /// maximized state wins over size and position; otherwise each stored number is applied
        /// only when positive, so a missing or zero value leaves the designer default in place.
        /// </summary>
        private void UpdateLayout()
        {
            INIFile layoutINI = new INIFile(Settings.SettingsFile);
            string windowState = layoutINI.GetValue("layoutFormMain", "WindowState", true);

            if (windowState == "maximized")
            {
                WindowState = FormWindowState.Maximized;
            }
            else
            {
                int formWidth = Convert.ToInt32(layoutINI.GetValue("layoutFormMain", "width"));
                int formHeight = Convert.ToInt32(layoutINI.GetValue("layoutFormMain", "height"));
                int locationX = Convert.ToInt32(layoutINI.GetValue("layoutFormMain", "x"));
                int locationY = Convert.ToInt32(layoutINI.GetValue("layoutFormMain", "y"));

                if (formWidth > 0) Width = formWidth;
                if (formHeight > 0) Height = formHeight;
                // Location needs both coordinates positive; e.g. x = 0 with y = 200 keeps the
                // default position.
                if (locationX > 0 && locationY > 0) Location = new System.Drawing.Point(locationX, locationY);
            }

            int splitterDistanceV = Convert.ToInt32(layoutINI.GetValue("layoutFormMain", "SplitterDistanceV"));
            if (splitterDistanceV > 0) splitContainerV.SplitterDistance = splitterDistanceV;

            int splitterDistanceH = Convert.ToInt32(layoutINI.GetValue("layoutFormMain", "SplitterDistanceH"));
            if (splitterDistanceH > 0) splitContainerH.SplitterDistance = splitterDistanceH;
        }

        /// <summary>
        /// Shows or hides the advanced menu entries and bolds the settings entry according to
        /// Settings.AdvancedFeatures. It is called on load and each time the game or extras menu is
        /// clicked, so a changed setting shows up without restarting.
        /// </summary>
        private void CheckAdvancedFeatures()
        {
            toolStripMenuItemScript.Visible = Settings.AdvancedFeatures;
            toolStripSeparator5.Visible = Settings.AdvancedFeatures;
            toolStripMenuItemCopyGameId.Visible = Settings.AdvancedFeatures;

            if (Settings.AdvancedFeatures)
            {
                toolStripMenuItemSettings.Font = new System.Drawing.Font(toolStripMenuItemSettings.Font, System.Drawing.FontStyle.Bold);
            }
            else
            {
                toolStripMenuItemSettings.Font = new System.Drawing.Font(toolStripMenuItemSettings.Font, System.Drawing.FontStyle.Regular);
            }

            toolStripSeparator2.Visible = Settings.AdvancedFeatures;

            toolStripMenuItemOpenConfigFile.Visible = Settings.AdvancedFeatures;
            toolStripMenuItemReloadConfigFile.Visible = Settings.AdvancedFeatures;
            toolStripMenuItemOpenStatsFile.Visible = Settings.AdvancedFeatures;
            toolStripMenuItemReloadStatsFile.Visible = Settings.AdvancedFeatures;
        }

        /// <summary>
        /// Runs on a worker thread and touches no controls; the result is read only in the
        /// completed handler on the UI thread.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            _UpdateStatus = _appUpdate.CheckForUpdatesAutomatically();
        }

        /// <summary>
        /// Runs on the UI thread after the check; code 1 also reveals the install button, whose
        /// click hands over to AppUpdate.InstallUpdate.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if (_UpdateStatus == 1)
            {
                labelUpdateStatus.Text = "Es ist ein Update auf Version " + _appUpdate.VersionStringServer + " verfügbar.";
                buttonInstall.Visible = true;
            }
            else if (_UpdateStatus == 0) labelUpdateStatus.Text = Info.ApplicationName + " ist auf dem neuesten Stand.";
            else labelUpdateStatus.Text = "Es konnten keine Versionsinformationen abgerufen werden.";
        }

        private void buttonInstall_Click(object sender, EventArgs e)
        {
            _appUpdate.InstallUpdate();
        }

        // Activate formmain when double clicking one of the list entries
        protected override void WndProc(ref Message m)
        {
            // For message 528 while the form is unfocused, the low 16 bits of WParam hold a
            // message code; on the listed button and pointer press codes the form is activated,
            // and every message still goes on to base.WndProc. Example: a WParam of 0x00010201
            // masks to 0x0201, which is 513.
            if (!this.Focused && m.Msg == 528)
            {
                int loWord = (int)(long)m.WParam & 0xffff;

                switch (loWord)
                {
                    case 513:	// WM_LBUTTONDOWN
                    case 516:	// WM_RBUTTONDOWN
                    case 519:	// WM_MBUTTONDOWN
                    case 523:	// WM_XBUTTONDOWN
                    case 582:	// WM_POINTERDOWN
                        this.Activate();
                        break;
                    case 1:		// WM_CREATE
                    case 2:		// WM_DESTROY
                        break;
                    default:
                        break;
                }
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// Clearing the placeholder changes the text, so _DoNotSearch is set first to keep that
        /// change from rebuilding the list.
        /// </summary>
        private void textBoxSearch_Enter(object sender, EventArgs e)
        {
            if (textBoxSearch.Text == "Suchen...")
            {
                _DoNotSearch = true;
                textBoxSearch.Text = string.Empty;
            }
        }

        /// <summary>
        /// Refilling an empty box with the placeholder is flagged the same way, so SearchGames
        /// skips that change too.
        /// </summary>
        private void textBoxSearch_Leave(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(textBoxSearch.Text))
            {
                _DoNotSearch = true;
                textBoxSearch.Text = "Suchen...";
            }
        }

        private void textBoxSearch_TextChanged(object sender, EventArgs e)
        {
            try
            {
                SearchGames();
            }
            catch (Exception ex)
            {
                ErrorHandling.ToErrorForm(ex);
            }
        }

        /// <summary>
        /// Rebuilds the list from Games.GameList: a game is kept when its lower-cased title
        /// contains the lower-cased query (an empty query keeps all) and it is not hidden, unless
        /// hidden games are shown. Example: the query "ar" keeps "Far" and "Card". The selection is
        /// then cleared and the handler is called directly, so notes are stored and the detail pane
        /// and menus fall back to the no-selection state, whether or not the assignment raised the
        /// event itself.
        /// </summary>
        private void SearchGames()
        {
            if (_DoNotSearch)
            {
                _DoNotSearch = false;
                return;
            }

            string searchQuery = textBoxSearch.Text.ToLower();
            // Guards against the placeholder text arriving without the flag set.
            if (searchQuery == "suchen...") return;

            listBoxGames.Items.Clear();

            for (int i = 0; i < Games.GameList.Count; i++)
            {
                if ((searchQuery.Length > 0) && (!Games.GameList[i].Title.ToLower().Contains(searchQuery))) continue;
                else if (!_ShowHiddenGames && Games.GameList[i].Hidden)
                {
                    Logging.LogGeneral(Logging.Debug, Games.GameList[i].Title + " ist ausgeblendet und wird nicht der ListBox hinzugefügt.");
                    continue;
                }

                listBoxGames.Items.Add(GetFormattedTitleForListBox(Games.GameList[i].Title));
            }

            _ListBoxGamesLastKeypressedIndex = -1;

            listBoxGames.SelectedIndex = -1;
            listBoxGames_SelectedIndexChanged(listBoxGames, EventArgs.Empty);
        }

        /// <summary>
        /// Typed-letter navigation: searches forward from the entry after the selection for one
        /// whose text, without the leading space, starts with the key, ignoring case, then wraps
        /// around from the top up to and including the current entry. Example: with entries "
        /// Alpha", " Axe", " Beta" and " Alpha" selected, "a" selects " Axe" and a second "a" wraps
        /// back to " Alpha". With no selection, the first loop scans the whole list and the second
        /// loop scans nothing.
        /// </summary>
        private void listBoxGames_KeyPress(object sender, KeyPressEventArgs e)
        {
            char keyPressed = e.KeyChar;
            bool entryFound = false;
            int selectedIndex = listBoxGames.SelectedIndex >= 0 ? listBoxGames.SelectedIndex : -1;

            for (int i = selectedIndex + 1; i < listBoxGames.Items.Count; i++)
            {
                var itemName = listBoxGames.Items[i].ToString().TrimStart();
                if (!itemName.StartsWith(keyPressed.ToString(), StringComparison.OrdinalIgnoreCase)) continue;

                listBoxGames.SelectedIndex = i;
                _ListBoxGamesLastKeypressedIndex = i;
                entryFound = true;
                break;
            }

            if (entryFound) return;

            for (int i = 0; i <= selectedIndex; i++)
            {
                var itemName = listBoxGames.Items[i].ToString().TrimStart();
                if (!itemName.StartsWith(keyPressed.ToString(), StringComparison.OrdinalIgnoreCase)) continue;

                listBoxGames.SelectedIndex = i;
                _ListBoxGamesLastKeypressedIndex = i;
                break;
            }
        }

        /// <summary>
        /// Keeps the edit, hide and delete items in step with the list, which the status-label
        /// handler disables while a session is unsaved.
        /// </summary>
        private void listBoxGames_EnabledChanged(object sender, EventArgs e)
        {
            toolStripMenuItemEditGame.Enabled = listBoxGames.Enabled;
            toolStripMenuItemHideGame.Enabled = listBoxGames.Enabled;
            toolStripMenuItemDelete.Enabled = listBoxGames.Enabled;
        }

        private void pictureBoxBrowseCover_MouseEnter(object sender, EventArgs e)
        {
            pictureBoxBrowseCover.BackColor = System.Drawing.Color.WhiteSmoke;
        }

        private void pictureBoxBrowseCover_MouseLeave(object sender, EventArgs e)
        {
            pictureBoxBrowseCover.BackColor = System.Drawing.Color.White;
        }

        /// <summary>
        /// Removes the placeholder on focus so typing starts in an empty box; on leaving an empty
        /// box the placeholder returns, and the selection handler shows it for games without notes.
        /// </summary>
        private void richTextBoxNotes_Enter(object sender, EventArgs e)
        {
            if (richTextBoxNotes.Text == "Notizen...")
            {
                richTextBoxNotes.Text = string.Empty;
            }
        }

        private void richTextBoxNotes_Leave(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(richTextBoxNotes.Text))
            {
                richTextBoxNotes.Text = "Notizen...";
            }
        }

        /// <summary>
        /// A right-click first moves the selection to the entry under the pointer, or to -1 over
        /// empty space, so the menu and the items it triggers act on that entry.
        /// </summary>
        private void listBoxGames_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                listBoxGames.SelectedIndex = listBoxGames.IndexFromPoint(e.Location);
                AddContextMenuListBox(e);
                _ContextMenuListBox.Show(listBoxGames, e.Location);
            }
        }

        /// <summary>
        /// Builds the list menu for the clicked point: game-specific items appear only when an
        /// entry lies under the pointer, and the hide item reads hide or show from the selected
        /// game's Hidden flag, which relies on MouseDown having already updated _SelectedGameIndex
        /// through the selection. With a null MouseEventArgs only the add item and the hidden-games
        /// toggle appear. Every item, separators included, gets the shared click handler.
        /// </summary>
        private void AddContextMenuListBox(MouseEventArgs e, bool enforceFullContextMenu = false)
        {
            if (_ContextMenuListBox.Items.Count > 0) _ContextMenuListBox.Items.Clear();

            _ContextMenuListBox.Items.Add("Spiel hinzufügen");

            int itemAtIndex = e == null ? -1 : listBoxGames.IndexFromPoint(e.Location);

            if (itemAtIndex != -1)
            {
                _ContextMenuListBox.Items.Add(new ToolStripSeparator());

                _ContextMenuListBox.Items.Add("Verknüpfung erstellen");
                _ContextMenuListBox.Items.Add("Auf IGDB.com öffnen");

                _ContextMenuListBox.Items.Add(new ToolStripSeparator());

                _ContextMenuListBox.Items.Add("Spiel bearbeiten");
                if (Settings.AdvancedFeatures) _ContextMenuListBox.Items.Add("Skript bearbeiten");
                _ContextMenuListBox.Items.Add("Backups");
                if (!Games.GameList[_SelectedGameIndex].Hidden) _ContextMenuListBox.Items.Add("Spiel ausblenden");
                else _ContextMenuListBox.Items.Add("Spiel einblenden");
                _ContextMenuListBox.Items.Add("Spiel zusammenführen");
                _ContextMenuListBox.Items.Add("Spiel löschen");

                if (Settings.AdvancedFeatures)
                {
                    _ContextMenuListBox.Items.Add(new ToolStripSeparator());
                    _ContextMenuListBox.Items.Add("Spiel-ID kopieren");
                }
            }

            _ContextMenuListBox.Items.Add(new ToolStripSeparator());

            if (!_ShowHiddenGames) _ContextMenuListBox.Items.Add("Ausgeblendete Spiele anzeigen");
            else _ContextMenuListBox.Items.Add("Ausgeblendete Spiele ausblenden");

            foreach (ToolStripItem item in _ContextMenuListBox.Items) { item.Click += new EventHandler(_ContextMenuListBox_Click); }
        }

        /// <summary>
        /// Dispatches by the clicked item's text, so each case label must match the text added in
        /// AddContextMenuListBox exactly; most cases forward to the matching menu-bar item, so both
        /// paths share one handler. Separators carry no text and match no case.
        /// </summary>
        private void _ContextMenuListBox_Click(object sender, EventArgs e)
        {
            string itemClicked = sender.ToString();

            switch (itemClicked)
            {
                case "Spiel hinzufügen": toolStripMenuItemAddGame.PerformClick(); break;
                case "Verknüpfung erstellen": toolStripMenuItemCreateShortcut.PerformClick(); break;
                case "Auf IGDB.com öffnen": toolStripMenuItemOpenIGDBcom.PerformClick(); break;
                case "Spiel bearbeiten": toolStripMenuItemEditGame.PerformClick(); break;
                case "Skript bearbeiten": toolStripMenuItemScript.PerformClick(); break;
                case "Backups": toolStripMenuItemBackups.PerformClick(); break;
                case "Spiel ausblenden": toolStripMenuItemHideGame.PerformClick(); break;
                case "Spiel einblenden": toolStripMenuItemHideGame.PerformClick(); break;
                case "Spiel zusammenführen": toolStripMenuItemMergeGame.PerformClick(); break;
                case "Spiel löschen": toolStripMenuItemDelete.PerformClick(); break;
                case "Spiel-ID kopieren": toolStripMenuItemCopyGameId.PerformClick(); break;
                // Toggling hidden games reloads from the database file through LoadGames, which
                // keeps the current search filter.
                case "Ausgeblendete Spiele anzeigen":
                    _ShowHiddenGames = true;
                    LoadGames();
                    break;
                case "Ausgeblendete Spiele ausblenden":
                    _ShowHiddenGames = false;
                    LoadGames();
                    break;
            }
        }

        private void pictureBoxCover_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                AddContextMenuPictureBoxCover();
                _ContextMenuPictureBoxCover.Show(pictureBoxCover, e.Location);
            }
        }

        /// <summary>
        /// Both cover menu items are disabled when no game is selected; otherwise they get the
        /// click handler, which dispatches on their text.
        /// </summary>
        private void AddContextMenuPictureBoxCover()
        {
            if (_ContextMenuPictureBoxCover.Items.Count > 0) _ContextMenuPictureBoxCover.Items.Clear();

            _ContextMenuPictureBoxCover.Items.Add("Online nach Cover suchen");
            _ContextMenuPictureBoxCover.Items.Add("Cover ändern");

            foreach (ToolStripItem item in _ContextMenuPictureBoxCover.Items)
            {
                if (_SelectedGameIndex == -1) item.Enabled = false;
                else item.Click += new EventHandler(_ContextMenuPictureBoxCover_Click);
            }
        }

        private void _ContextMenuPictureBoxCover_Click(object sender, EventArgs e)
        {
            string itemClicked = sender.ToString();

            switch (itemClicked)
            {
                case "Online nach Cover suchen": toolStripMenuItemOpenIGDBcom.PerformClick(); break;
                case "Cover ändern": UpdateCover(); break;
            }
        }

        /// <summary>
        /// Every list entry is the title with one leading space; GetExtractedTitleFromListBox
        /// removes exactly one character, so the two must change together. Example: "Titel" is
        /// shown as " Titel" and read back as "Titel".
        /// </summary>
        private string GetFormattedTitleForListBox(string title)
        {
            return " " + title;
        }

        /// <summary>
        /// Without an argument it reads the selected item, so callers need a selection.
        /// </summary>
        private string GetExtractedTitleFromListBox(object listboxItem = null)
        {
            string itemText = listboxItem == null ? listBoxGames.SelectedItem.ToString() : listboxItem.ToString();
            return itemText.Substring(1);
        }

        /// <summary>
        /// Shows the database path, then, if the file exists, reloads Games from it and refills the
        /// list with the same filter as SearchGames, applying the search text only when it is real
        /// input rather than the placeholder or a pending swap. A missing file leaves the list as
        /// it was, and the selection is not restored here; callers reselect.
        /// </summary>
        private void LoadGames()
        {
            toolStripStatusLabelDatabasePath.Text = Settings.GamestatsFile;

            if (!File.Exists(Settings.GamestatsFile)) return;

            string searchQuery = textBoxSearch.Text.ToLower();
            Games.Load();

            listBoxGames.Items.Clear();

            for (int i = 0; i < Games.GameList.Count; i++)
            {
                if (!_DoNotSearch && searchQuery != "suchen..." && (searchQuery.Length > 0) && (!Games.GameList[i].Title.ToLower().Contains(searchQuery))) continue;
                else if (!_ShowHiddenGames && Games.GameList[i].Hidden)
                {
                    Logging.LogGeneral(Logging.Debug, Games.GameList[i].Title + " ist ausgeblendet und wird nicht der ListBox hinzugefügt.");
                    continue;
                }

                listBoxGames.Items.Add(GetFormattedTitleForListBox(Games.GameList[i].Title));
            }

            _ListBoxGamesLastKeypressedIndex = -1;
        }

        /// <summary>
        /// Before anything else, the notes box is written to the game selected until now, since
        /// _SelectedGameIndex still holds the former index; the deletion and database-switch flags
        /// skip this step. A new selection then resolves the GameList index by title, resets both
        /// second counters, fills the detail pane and enables the per-game items; clearing the
        /// selection sets the index to -1 and disables them.
        /// </summary>
        private void listBoxGames_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_GameDeleted && !_NewDbOpened)
                Games.UpdateNotes(_SelectedGameIndex, richTextBoxNotes.Text);

            if (listBoxGames.SelectedIndex != -1)
            {
                _SelectedGameIndex = Games.GetIndexOfGameListByGameTitle(GetExtractedTitleFromListBox());
                // Switching games drops any seconds not yet saved, and the timer is stopped
                // further down.
                _PlayingTimeSessionInSeconds = 0;
                _PlayingTimeSessionInSecondsFrontend = 0;
                toolStripButtonStart.Enabled = true;

                labelTitle.Text = Games.GameList[_SelectedGameIndex].Title;
                UpdatePlayingTimeTotal();
                labelPlayingTimeSession.Text = _PlayingTimeSessionInSeconds.ToString() + " Minuten";
                labelGameAdded.Text = Games.GameList[_SelectedGameIndex].DateAdded.ToString();
                labelGameLastPlayed.Text = Games.GameList[_SelectedGameIndex].DateLastPlayed.ToString();

                // The former cover is released once the new one is shown.
                System.Drawing.Image formerCover = pictureBoxCover.Image;
                // Image.FromFile keeps the image file open until the image is disposed, which is
                // why the former image is kept in hand until its replacement is set. A game
                // without an existing cover file gets the placeholder picture and the browse
                // button.
                if ((!string.IsNullOrWhiteSpace(Games.GameList[_SelectedGameIndex].Cover)) && (File.Exists(Games.GameList[_SelectedGameIndex].Cover)))
                {
                    pictureBoxCover.Image = System.Drawing.Image.FromFile(Games.GameList[_SelectedGameIndex].Cover);
                    pictureBoxBrowseCover.Visible = false;
                }
                else
                {
                    pictureBoxCover.Image = System.Drawing.Image.FromFile(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "resources", "cover_placeholder.jpg"));
                    pictureBoxBrowseCover.Visible = true;
                }
                formerCover?.Dispose();

                richTextBoxNotes.Text = !string.IsNullOrWhiteSpace(Games.GameList[_SelectedGameIndex].Notes) ? Games.GameList[_SelectedGameIndex].Notes : "Notizen...";

                timer1.Stop();

                toolStripMenuItemCreateShortcut.Enabled = true;
                toolStripMenuItemOpenIGDBcom.Enabled = true;
                toolStripMenuItemScript.Enabled = true;
                toolStripMenuItemBackups.Enabled = true;
                toolStripMenuItemEditGame.Enabled = true;

                toolStripMenuItemHideGame.Enabled = true;
                toolStripMenuItemHideGame.Text = !Games.GameList[_SelectedGameIndex].Hidden ? "Spiel ausblenden" : "Spiel einblenden";

                toolStripMenuItemDelete.Enabled = true;

                toolStripMenuItemMergeGame.Enabled = true;

                toolStripMenuItemCopyGameId.Enabled = true;
                // The current game's ID goes into the item text, e.g. "Spiel-ID kopieren (12)".
                toolStripMenuItemCopyGameId.Text = string.Format("Spiel-ID kopieren ({0})", Games.GameList[_SelectedGameIndex].ID);

                pictureBoxBrowseCover.Enabled = true;
            }
            else
            {
                _SelectedGameIndex = -1;

                toolStripButtonStart.Enabled = false;

                toolStripMenuItemCreateShortcut.Enabled = false;
                toolStripMenuItemOpenIGDBcom.Enabled = false;
                toolStripMenuItemScript.Enabled = false;
                toolStripMenuItemBackups.Enabled = false;
                toolStripMenuItemEditGame.Enabled = false;

                toolStripMenuItemHideGame.Enabled = false;
                toolStripMenuItemDelete.Enabled = false;

                toolStripMenuItemMergeGame.Enabled = false;

                toolStripMenuItemCopyGameId.Enabled = false;
                toolStripMenuItemCopyGameId.Text = "Spiel-ID kopieren";

                pictureBoxBrowseCover.Enabled = false;
            }
        }

        /// <summary>
        /// TimeTotal counts minutes: 60 or more are shown as whole hours by integer division, fewer
        /// as minutes. Example: 150 gives "2 Stunden" and 45 gives "45 Minuten"; with the thousands
        /// separator on, 90000 minutes show as 1500 hours with the current culture's group
        /// separator.
        /// </summary>
        private void UpdatePlayingTimeTotal()
        {
            string format = Settings.ThousandsSeparator ? "N0" : "";

            string timeTotal = Games.GameList[_SelectedGameIndex].TimeTotal >= 60 ?
                (Games.GameList[_SelectedGameIndex].TimeTotal / 60).ToString(format) + " Stunden" :
                (Games.GameList[_SelectedGameIndex].TimeTotal % 60).ToString(format) + " Minuten";

            labelPlayingTime.Text = timeTotal;
        }

        private void pictureBoxBrowseCover_Click(object sender, EventArgs e)
        {
            UpdateCover();
        }

        /// <summary>
        /// Stores the chosen file through Games.UpdateCover, then loads the path back from GameList
        /// so the box shows what Games recorded. A cancelled dialog changes nothing.
        /// </summary>
        private void UpdateCover()
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "Bilder|*.png;*.jpg;*.jpeg";
            dlg.Multiselect = false;

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                Games.UpdateCover(_SelectedGameIndex, dlg.FileName);
                System.Drawing.Image formerCover = pictureBoxCover.Image;
                pictureBoxCover.Image = System.Drawing.Image.FromFile(Games.GameList[_SelectedGameIndex].Cover);
                formerCover?.Dispose();
                pictureBoxBrowseCover.Visible = false;
            }
        }

        /// <summary>
        /// Hands the clicked link text to the shell, which opens it with the default handler.
        /// </summary>
        private void richTextBoxNotes_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start(e.LinkText);
        }

        /// <summary>
        /// Starts a session for the selected game; setting _AbortAutoClosing first stops any
        /// countdown still running from the previous session. Nothing is launched when the watched
        /// process is already running, when the session is paused (a start then only resumes
        /// counting), or when no application path is stored, in which case only the start script
        /// runs. An existing file is launched from its own folder with the stored arguments, and a
        /// launcher URI is handed to the shell.
        /// </summary>
        private void StartGame()
        {
            if (_SelectedGameIndex == -1 || listBoxGames.SelectedIndex == -1) return;
            _AbortAutoClosing = true;

            bool cancel = false;

            bool gameIsRunning = _process.CheckIfProcessIsRunningByName(Games.GameList[_SelectedGameIndex].ProcessName);
            string gameApplicationPath = Games.GameList[_SelectedGameIndex].ApplicationPath;

            if (!gameIsRunning && !string.IsNullOrWhiteSpace(gameApplicationPath) && !_GamePaused)
            {
                if (File.Exists(gameApplicationPath))
                {
                    RunGameStartScript();

                    System.Diagnostics.Process gameProcess = new System.Diagnostics.Process();
                    gameProcess.StartInfo.FileName = gameApplicationPath;
                    gameProcess.StartInfo.WorkingDirectory = Path.GetDirectoryName(gameApplicationPath);
                    gameProcess.StartInfo.Arguments = Games.GameList[_SelectedGameIndex].Arguments;
                    gameProcess.Start();
                }
                else if (gameApplicationPath.StartsWith("steam://rungameid/") || gameApplicationPath.StartsWith("uplay://launch/") || gameApplicationPath.StartsWith("com.epicgames.launcher://apps/"))
                {
                    RunGameStartScript();
                    System.Diagnostics.Process.Start(gameApplicationPath);
                }
                else if (!File.Exists(gameApplicationPath))
                {
                    MessageBox.Show(GetExtractedTitleFromListBox() + " konnte nicht gestartet werden.",
                                    "Pfad existiert nicht",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Exclamation);
                    cancel = true;
                }
            }
            else if (!cancel && !gameIsRunning && string.IsNullOrWhiteSpace(gameApplicationPath) && !_GamePaused)
            {
                RunGameStartScript();
            }

            // A game already running and not paused gets a message and no counting starts.
            if (gameIsRunning && !_GamePaused)
            {
                MessageBox.Show(GetExtractedTitleFromListBox() + " wird bereits ausgeführt.",
                                "Spiel läuft bereits",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Exclamation);
                cancel = true;
            }

            // Counting starts here; the new status text also locks the list and search box through
            // toolStripStatusLabelStatus_TextChanged, so the game cannot be switched until it is
            // saved.
            if (!cancel)
            {
                timer1.Start();
                _GamePaused = false;
                _GameSaved = false;
                toolStripButtonSave.Enabled = true;
                toolStripButtonStart.Enabled = false;
                toolStripButtonPause.Enabled = true;
                toolStripStatusLabelStatus.Text = "Spielzeit noch nicht gespeichert.";
            }
        }

        /// <summary>
        /// When ScriptWaitForExit is set, the UI thread blocks on the script under a wait cursor
        /// before the game launches; otherwise the script runs alongside it. A missing script file
        /// means nothing happens, and a start failure reported as Win32Exception becomes a message
        /// box while the game still launches.
        /// </summary>
        private void RunGameStartScript()
        {
            if (!File.Exists(Games.GameList[_SelectedGameIndex].ScriptStart)) return;

            try
            {
                string scriptPath = Games.GameList[_SelectedGameIndex].ScriptStart;
                System.Diagnostics.Process scriptProcess = new System.Diagnostics.Process();
                scriptProcess.StartInfo.FileName = scriptPath;
                scriptProcess.StartInfo.WorkingDirectory = Path.GetDirectoryName(scriptPath);
                scriptProcess.Start();

                if (!Games.GameList[_SelectedGameIndex].ScriptWaitForExit) return;

                toolStripStatusLabelStatus.Text = "Skript wird momentan ausgeführt...";
                Cursor.Current = Cursors.WaitCursor;
                scriptProcess.WaitForExit();
                Cursor.Current = Cursors.Default;
            }
            catch (System.ComponentModel.Win32Exception)
            {
                System.Windows.Forms.MessageBox.Show("Das Skript konnte nicht gestartet werden. Wahrscheinlich enthält dieses schwerwiegende Fehler.",
                                    "Fehler bei Skriptausführung",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Works like the start script but never waits, since it runs after the session.
        /// </summary>
        private void RunGameEndScript()
        {
            if (!File.Exists(Games.GameList[_SelectedGameIndex].ScriptEnd)) return;

            try
            {
                string scriptPath = Games.GameList[_SelectedGameIndex].ScriptEnd;
                System.Diagnostics.Process scriptProcess = new System.Diagnostics.Process();
                scriptProcess.StartInfo.FileName = scriptPath;
                scriptProcess.StartInfo.WorkingDirectory = Path.GetDirectoryName(scriptPath);
                scriptProcess.Start();
            }
            catch (System.ComponentModel.Win32Exception)
            {
                System.Windows.Forms.MessageBox.Show("Das Skript konnte nicht gestartet werden. Wahrscheinlich enthält dieses schwerwiegende Fehler.",
                                    "Fehler bei Skriptausführung",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Runs every second. For a game whose process name contains ".exe" and which has an
        /// application path, nothing is counted until that process is found; once _GameRunning is
        /// set, the check is skipped. Paused ticks add no seconds. Once the session is _Threshold
        /// seconds old, each tick either ends the session when the watched process is gone or tries
        /// an autosave.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if ((Games.GameList[_SelectedGameIndex].ProcessName != null && Games.GameList[_SelectedGameIndex].ProcessName.Contains(".exe")) &&
            Games.GameList[_SelectedGameIndex].ApplicationPath != null && !_GameRunning)
            {
                // Is the game we are looking for running?
                bool validProcess = _process.CheckIfProcessIsRunningByName(Games.GameList[_SelectedGameIndex].ProcessName);
                if (!validProcess) return;
            }

            _GameRunning = true;

            if (!_GamePaused)
            {
                _PlayingTimeSessionInSeconds++;
                _PlayingTimeSessionInSecondsFrontend++;

                // The display shows minutes and seconds of the whole session; e.g. 125 seconds
                // show "2:05 Minuten".
                int remainingSeconds = (int)(_PlayingTimeSessionInSecondsFrontend % 60);
                if (remainingSeconds > 59) remainingSeconds = 0;

                labelPlayingTimeSession.Text = (_PlayingTimeSessionInSecondsFrontend / 60) + ":" + remainingSeconds.ToString("00") + " Minuten";
            }

            // Before the session is _Threshold seconds old, neither the closure check nor an
            // autosave runs.
            if (_PlayingTimeSessionInSecondsFrontend < _Threshold) return;

            if (Games.GameList[_SelectedGameIndex].ProcessName != null &&
                !_process.CheckIfProcessIsRunningByName(Games.GameList[_SelectedGameIndex].ProcessName) &&
                Games.GameList[_SelectedGameIndex].ProcessName.Contains(".exe"))
            {
                //Game has been closed
                Save(false, true);
            }
            else if (Settings.AutoSave != -1
                && _PlayingTimeSessionInSeconds / 60d % Settings.AutoSave == 0d)
            {
                // The autosave fires when the seconds since the last save are an exact multiple of
                // AutoSave minutes, and -1 turns it off. Example: with AutoSave 5 it saves at 300
                // seconds, after which the count restarts from 0.
                Save(true);
            }
        }

        /// <summary>
        /// Adds the unsaved seconds to the selected game and writes them with Games.SaveGameStats.
        /// Whole minutes are added, and a remainder of at least _Threshold seconds rounds up:
        /// TimeTotal 100 and 174 seconds give 100 + 2 + 1 = 103. TimeInRow keeps the longest
        /// session and is replaced only by a longer one. With nothing selected it returns true and
        /// does no work. On failure the in-memory values are restored, the seconds stay pending,
        /// only saves that are not autosaves show a dialog, and false is returned.
        /// </summary>
        private bool Save(bool autosave = false, bool gameClosed = false)
        {
            if (listBoxGames.SelectedIndex == -1) return true;
            // An ending save stops counting; the timer stays stopped until StartGame runs again.
            if (gameClosed) timer1.Stop();

            long backupTotal = Games.GameList[_SelectedGameIndex].TimeTotal;
            long backupTimeInRow = Games.GameList[_SelectedGameIndex].TimeInRow;
            DateTime backupTimeLastPlayed = Games.GameList[_SelectedGameIndex].DateLastPlayed;

            try
            {
                long newTimeTotal = Games.GameList[_SelectedGameIndex].TimeTotal + (_PlayingTimeSessionInSeconds / 60);
                long newTimeInRow = _PlayingTimeSessionInSecondsFrontend / 60;

                if (_PlayingTimeSessionInSeconds % 60 >= _Threshold) newTimeTotal++; //+1 minute for every begun minute
                if (_PlayingTimeSessionInSecondsFrontend % 60 >= _Threshold) newTimeInRow++;

                if (newTimeInRow > Games.GameList[_SelectedGameIndex].TimeInRow) Games.GameList[_SelectedGameIndex].TimeInRow = newTimeInRow;

                //Update with actual data
                Games.GameList[_SelectedGameIndex].TimeTotal = newTimeTotal;
                Games.GameList[_SelectedGameIndex].DateLastPlayed = DateTime.Now;

                Games.SaveGameStats(Games.GameList[_SelectedGameIndex].ID);
                UpdatePlayingTimeTotal();
                labelGameLastPlayed.Text = Games.GameList[_SelectedGameIndex].DateLastPlayed.ToString();

                // Only the since-last-save counter resets; the session counter keeps running for
                // the display and TimeInRow.
                _PlayingTimeSessionInSeconds = 0;

                // Autosaves leave _GameSaved false and the status text unchanged, so the list
                // stays locked during play.
                if (!autosave)
                {
                    toolStripStatusLabelStatus.Text = "Spielzeit erfolgreich gespeichert.";
                    _GameSaved = true;
                }

                // GameClosed receives the rounded session length for the session record.
                if (gameClosed) GameClosed(newTimeInRow);

                return true;
            }
            catch (Exception ex)
            {
                Logging.LogGeneral(Logging.Error, "Spielzeit konnte nicht gespeichert werden.");
                Logging.LogGeneral(Logging.Error, ex.ToString());

                // A lock is recognised by the exception message text and gets a specific hint;
                // other errors go to the error form.
                if (!autosave && ex.Message.Contains("database is locked"))
                {
                    MessageBox.Show("Die Datenbankdatei ist gesperrt. Bitte gebe die Datenbankdatei frei und speichere die Spielzeit über die Speichern-Schaltfläche.",
                        "Fehler beim Speichern",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Hand);
                }
                else if (!autosave && !ex.Message.Contains("database is locked"))
                {
                    ErrorHandling.ToErrorForm(ex);
                }

                //Set former data values
                Games.GameList[_SelectedGameIndex].TimeTotal = backupTotal;
                Games.GameList[_SelectedGameIndex].TimeInRow = backupTimeInRow;
                Games.GameList[_SelectedGameIndex].DateLastPlayed = backupTimeLastPlayed;

                return false;
            }
        }

        /// <summary>
        /// Ends a session after its final save: resets the session counter and buttons, records a
        /// session row when at least one minute was counted, runs the game's end script and stores
        /// the notes. The backup and the auto-close countdown run on a new thread; with a savegame
        /// configuration, the backup thread calls AutoClosingAfterSession itself when it is done,
        /// so only one of the two paths reaches it.
        /// </summary>
        private void GameClosed(long timeInRow)
        {
            _PlayingTimeSessionInSecondsFrontend = 0;

            toolStripButtonSave.Enabled = false;
            toolStripButtonStart.Enabled = true;
            toolStripButtonPause.Enabled = false;

            _GamePaused = false;
            _GameRunning = false;

            if (timeInRow > 0) SaveSession(timeInRow);

            RunGameEndScript();
            Games.UpdateNotes(_SelectedGameIndex, richTextBoxNotes.Text);

            //Create savegame backup
            if (Games.GameList[_SelectedGameIndex].SavegameConfig != null)
            {
                System.Threading.Thread backupThread = new System.Threading.Thread(CreateSavegameBackup);
                backupThread.Start();
                return;
            }

            System.Threading.Thread autoClosingThread = new System.Threading.Thread(AutoClosingAfterSession);
            autoClosingThread.Start();
        }

        /// <summary>
        /// One row per session holding the game ID, the current time and the minutes passed in.
        /// </summary>
        private void SaveSession(long time)
        {
            Session session = new Session();
            session.GameId = Games.GameList[_SelectedGameIndex].ID;
            session.Date = DateTime.Now;
            session.Time = time;
            Sessions.SaveSession(session);
        }

        /// <summary>
        /// Runs on a worker thread, so cursor changes go through Invoke. The result string selects
        /// the status message, and "NOCONFIG" puts back the saved message. When the form is closing
        /// or has no handle, it stops before touching the form again.
        /// </summary>
        private void CreateSavegameBackup()
        {
            if (!_FormClosing)
            {
                this.Invoke((MethodInvoker)delegate
                {
                    Cursor = Cursors.WaitCursor;
                });

                toolStripStatusLabelStatus.Text = "Erstelle Savegame-Backup...";
            }
            string backupResult = Savegames.CreateBackup(_SelectedGameIndex);

            if (!this.IsHandleCreated || _FormClosing) return;

            this.Invoke((MethodInvoker)delegate
            {
                Cursor = Cursors.Default;
            });

            if (backupResult == "SUCCESS") toolStripStatusLabelStatus.Text = "Savegame-Backup erfolgreich erstellt.";
            else if (backupResult == "ERROR") toolStripStatusLabelStatus.Text = "Savegame-Backup konnte nicht erstellt werden.";
            else if (backupResult == "NOCONFIG") toolStripStatusLabelStatus.Text = "Spielzeit erfolgreich gespeichert.";

            // Auto-close follows only after the backup, so the countdown does not start while a
            // backup is being made.
            AutoClosingAfterSession();
        }

        /// <summary>
        /// Switches to another database file chosen by the user and refuses while play time is
        /// unsaved. Current notes are stored in the old file first; then the path is written to the
        /// settings file and to Settings, and the new file's version is compared with
        /// Info.DatabaseVersion. With the check enabled, a mismatch exits the application; without
        /// it, only a warning is logged.
        /// </summary>
        private void toolStripMenuItemOpenDatabase_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = Info.ApplicationName + " Statistikdatei (*.db3)|*.db3";

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                if (!_GameSaved)
                {
                    MessageBox.Show("Du hast ungespeicherte Spielzeit. Speichere zuvor deine Spielzeit.", "Ungespeicherte Statistiken", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                Games.UpdateNotes(_SelectedGameIndex, richTextBoxNotes.Text);

                string newDbPath = dialog.FileName;
                INIFile settingsINI = new INIFile(Settings.SettingsFile);
                settingsINI.SetValue("general", "database", newDbPath);
                Settings.GamestatsFile = newDbPath;
                long newDbVersion = DatabaseEngine.GetDatabaseVersion();

                // Check db version
                if (Settings.CheckDbVersion && newDbVersion != Info.DatabaseVersion)
                {
                    System.Windows.Forms.MessageBox.Show("Die Datenbankversion entspricht nicht der erwarteten Datenbankversion. Ein Neustart von " + Info.ApplicationName + " könnte das Problem beheben.", "Falsche Datenbankversion", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    System.Windows.Forms.Application.Exit();
                }
                else if (!Settings.CheckDbVersion && newDbVersion != Info.DatabaseVersion)
                {
                    Logging.LogGeneral(Logging.Warn, string.Format(Info.ApplicationName + " wird mit einer inkompatiblen Datenbankversion verwendet. Die Datenbank hat Version {0}, es wird aber Version {1} erwartet.", newDbVersion, Info.DatabaseVersion));
                }

                int formerIndex = listBoxGames.SelectedIndex;

                listBoxGames.Items.Clear();
                LoadGames();

                // Index shouldn't be higher than game count, happens after merging games and opening a different database
                // A file without games gets no selection.
                if (formerIndex >= listBoxGames.Items.Count) formerIndex = listBoxGames.Items.Count > 0 ? 0 : -1;

                // _NewDbOpened keeps the selection handler from writing the old notes into the new
                // file's game at the former index.
                _NewDbOpened = true;
                listBoxGames.SelectedIndex = formerIndex;
                _NewDbOpened = false;
            }
        }

        private void toolStripMenuItemExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void toolStripMenuItemGame_Click(object sender, EventArgs e)
        {
            CheckAdvancedFeatures();
        }

        /// <summary>
        /// The new entry is added with the leading space, and the sorted list places it
        /// alphabetically.
        /// </summary>
        private void toolStripMenuItemAddGame_Click(object sender, EventArgs e)
        {
            FormAddGame formAddGame = new FormAddGame();

            if (formAddGame.ShowDialog() == DialogResult.OK)
            {
                string title = GetFormattedTitleForListBox(formAddGame.Title);
                listBoxGames.Items.Add(title);

                MessageBox.Show(title + " wurde erfolgreich hinzugefügt.", "Spiel wurde hinzugefügt", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Puts a desktop shortcut to this application whose argument is the game ID, which
        /// CheckForArgs reads on start. When the game's executable exists, its icon is saved to the
        /// path from Games.GetIconPath and used; otherwise the icon path stays null.
        /// </summary>
        private void toolStripMenuItemCreateShortcut_Click(object sender, EventArgs e)
        {
            try
            {
                // The current user's desktop folder is asked for, because it can differ from a path built from the user name.
                int gameId = Games.GameList[_SelectedGameIndex].ID;
                string desktop = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                string name = Games.GetGameTitleByGameId(gameId);
                string executablePath = Games.GameList[_SelectedGameIndex].ApplicationPath;

                System.Drawing.Icon executableIcon = File.Exists(executablePath) ? System.Drawing.Icon.ExtractAssociatedIcon(executablePath) : null;
                string iconPath = null;

                if (File.Exists(executablePath))
                {
                    iconPath = Games.GetIconPath(gameId);
                    using (FileStream fs = new FileStream(iconPath, FileMode.Create))
                    {
                        executableIcon.Save(fs);
                    }
                }

                var specialFiles = new SpecialFiles();
                specialFiles.CreateShortcut(desktop, name, Application.ExecutablePath, gameId.ToString(),
                                                     AppDomain.CurrentDomain.BaseDirectory,
                                                     iconPath);
            }
            catch (Exception ex)
            {
                ErrorHandling.ToErrorForm(ex);
            }
        }

        /// <summary>
        /// The title is taken from the list entry without its leading space.
        /// </summary>
        private void toolStripMenuItemOpenIGDBcom_Click(object sender, EventArgs e)
        {
            Games.OpenOnIGDB(GetExtractedTitleFromListBox());
        }

        private void toolStripMenuItemScript_Click(object sender, EventArgs e)
        {
            FormScripts formScripts = new FormScripts(_SelectedGameIndex);
            formScripts.ShowDialog();
        }

        private void toolStripMenuItemBackups_Click(object sender, EventArgs e)
        {
            FormBackupSavegame form = new FormBackupSavegame(_SelectedGameIndex);
            form.ShowDialog();
        }

        /// <summary>
        /// After a successful edit, a running count is stopped and saved without ending the
        /// session, and the list is rebuilt from the file. The entry is found again by the title
        /// returned from the dialog, since the title may have changed.
        /// </summary>
        private void toolStripMenuItemEditGame_Click(object sender, EventArgs e)
        {
            FormAddGame formEditGame = new FormAddGame(true, _SelectedGameIndex);

            if (formEditGame.ShowDialog() == DialogResult.OK)
            {
                if (timer1.Enabled)
                {
                    timer1.Stop();
                    Save(false);
                    toolStripButtonSave.Enabled = false;
                    toolStripButtonPause.Enabled = false;
                }

                string title = formEditGame.Title;

                LoadGames();
                int titleNewIndex = listBoxGames.Items.IndexOf(GetFormattedTitleForListBox(title));
                listBoxGames.SetSelected(titleNewIndex, true);

                MessageBox.Show(title + " wurde erfolgreich bearbeitet.", "Spiel wurde bearbeitet", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Hiding asks first and removes the entry when hidden games are not shown; showing a
        /// hidden game again happens at once and the entry stays.
        /// </summary>
        private void toolStripMenuItemHideGame_Click(object sender, EventArgs e)
        {
            if (!Games.GameList[_SelectedGameIndex].Hidden)
            {
                string gameName = Games.GameList[_SelectedGameIndex].Title;

                var result = MessageBox.Show("Möchtest du " + gameName + " wirklich ausblenden?" + Environment.NewLine + "Du kannst das Spiel später wieder einblenden.", "Spiel ausblenden?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {
                    Games.UpdateHiddenState(_SelectedGameIndex, true);
                    if (!_ShowHiddenGames) listBoxGames.Items.RemoveAt(listBoxGames.SelectedIndex);
                }
            }
            else
            {
                Games.UpdateHiddenState(_SelectedGameIndex, false);
            }
        }

        /// <summary>
        /// After confirmation the game is removed from the database, then its entry is removed with
        /// _GameDeleted set, so any selection handler run during the removal does not store notes
        /// for the deleted index.
        /// </summary>
        private void toolStripMenuItemDelete_Click(object sender, EventArgs e)
        {
            string gameName = Games.GameList[_SelectedGameIndex].Title;

            var result = MessageBox.Show("Möchtest du " +
                                            gameName +
                                            " mit allen dazugehörigen Statistiken wirklich löschen?" + Environment.NewLine +
                                            "Dies kann nicht rückgängig gemacht werden.",
                                            "Spiel löschen?",
                                            MessageBoxButtons.YesNo,
                                            MessageBoxIcon.Question);

            if (result == DialogResult.Yes)
            {
                Games.DeleteGame(_SelectedGameIndex);

                _GameDeleted = true;
                listBoxGames.Items.RemoveAt(listBoxGames.SelectedIndex);
                _GameDeleted = false;

                MessageBox.Show(gameName + " wurde erfolgreich gelöscht.", "Spiel wurde gelöscht", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// The title is read before LoadGames because the reload can reorder GameList, so
        /// _SelectedGameIndex may name another game afterwards; the merged game is reselected by
        /// that title.
        /// </summary>
        private void toolStripMenuItemMergeGame_Click(object sender, EventArgs e)
        {
            FormMergeGame formMergeGame = new FormMergeGame(_SelectedGameIndex);

            if (formMergeGame.ShowDialog() == DialogResult.OK)
            {
                string gameTitle = Games.GameList[_SelectedGameIndex].Title;

                LoadGames();
                int titleNewIndex = listBoxGames.Items.IndexOf(GetFormattedTitleForListBox(gameTitle));
                listBoxGames.SetSelected(titleNewIndex, true);

                MessageBox.Show(gameTitle + " wurde erfolgreich zusammengeführt.", "Spiele wurden zusammengeführt", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Copies the numeric ID that the shortcut argument and CheckForArgs use.
        /// </summary>
        private void toolStripMenuItemCopyGameId_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.Clipboard.SetText(Games.GameList[_SelectedGameIndex].ID.ToString());
        }

        private void toolStripMenuItemLeaderboard_Click(object sender, EventArgs e)
        {
            FormLeaderboard formLeaderboard = new FormLeaderboard();
            formLeaderboard.Show();
        }

        private void toolStripMenuItemGameHistory_Click(object sender, EventArgs e)
        {
            FormGameHistory formGameHistory = new FormGameHistory();
            formGameHistory.Show();
        }

        private void toolStripMenuItemExtras_Click(object sender, EventArgs e)
        {
            CheckAdvancedFeatures();
        }

        /// <summary>
        /// Modifier keys pick the action: exactly Ctrl opens the settings file as text, exactly
        /// Shift reloads the settings, and anything else, Ctrl+Shift included, opens the settings
        /// window.
        /// </summary>
        private void toolStripMenuItemSettings_Click(object sender, EventArgs e)
        {
            Opening opening = new Opening();
            if (ModifierKeys == Keys.Control) opening.OpenTextFile(Settings.SettingsFile);
            else if (ModifierKeys == Keys.Shift) Settings.LoadSettings();
            else new FormSettings().Show();
        }

        private void toolStripMenuItemOpenConfigFile_Click(object sender, EventArgs e)
        {
            Opening opening = new Opening();
            opening.OpenTextFile(Settings.SettingsFile);
        }

        private void toolStripMenuItemReloadConfigFile_Click(object sender, EventArgs e)
        {
            Settings.LoadSettings();
        }

        /// <summary>
        /// Opens the database in the external viewer set in Settings.SQLiteBrowser, passing the
        /// path in quotes so that spaces in it survive.
        /// </summary>
        private void toolStripMenuItemOpenStatsFile_Click(object sender, EventArgs e)
        {
            if (!File.Exists(Settings.SQLiteBrowser))
            {
                MessageBox.Show("DB Browser for SQLite ist nicht installiert.");
                return;
            }

            var startInfo = new System.Diagnostics.ProcessStartInfo();
            startInfo.FileName = Settings.SQLiteBrowser;
            startInfo.Arguments = "\"" + Settings.GamestatsFile + "\"";
            startInfo.WorkingDirectory = Path.GetDirectoryName(Settings.SQLiteBrowser);
            System.Diagnostics.Process.Start(startInfo);
        }

        private void toolStripMenuItemReloadStatsFile_Click(object sender, EventArgs e)
        {
            ReloadStats();
        }

        /// <summary>
        /// Refuses while play time is unsaved, stores the notes, reloads from the file and
        /// reselects the former position, clamped as in toolStripMenuItemOpenDatabase_Click.
        /// Example: former index 7 with 3 games left selects 0.
        /// </summary>
        private void ReloadStats()
        {
            if (!_GameSaved)
            {
                MessageBox.Show("Du hast ungespeicherte Spielzeit. Speichere zuvor deine Spielzeit.", "Ungespeicherte Statistiken", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            Games.UpdateNotes(_SelectedGameIndex, richTextBoxNotes.Text);

            int formerIndex = listBoxGames.SelectedIndex;

            // This suppresses the note save in the selection handler, since the previous index
            // may belong to another game after the reload.
            _NewDbOpened = true;
            LoadGames();

            // Index shouldn't be higher than game count, happens after games were deleted outside
            // A file without games gets no selection.
            if (formerIndex >= listBoxGames.Items.Count) formerIndex = listBoxGames.Items.Count > 0 ? 0 : -1;

            listBoxGames.SelectedIndex = formerIndex;
            _NewDbOpened = false;
        }

        /// <summary>
        /// The help and contact items each hand a fixed web address to the shell, which opens it in
        /// the default browser.
        /// </summary>
        private void toolStripMenuItemChangelog_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("https://vendor-site.example/?source=spielzeitmanager&target=changelog");
        }

        private void toolStripMenuItemManual_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("https://vendor-site.example/?source=spielzeitmanager&target=manual");
        }

        private void toolStripMenuItemSupport_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("https://vendor-site.example/?source=spielzeitmanager&target=support");
        }

        private void toolStripMenuItemHomepage_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("https://vendor-site.example/?source=spielzeitmanager&target=homepage");
        }

        private void toolStripMenuItemYouTube_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("https://vendor-site.example/?source=spielzeitmanager&target=youtube");
        }

        private void toolStripMenuItemAbout_Click(object sender, EventArgs e)
        {
            FormAbout formAbout = new FormAbout();
            formAbout.Show();
        }

        /// <summary>
        /// The save button ends the session: Save with gameClosed stops the timer and runs
        /// GameClosed, so it also records the session, runs the end script and may start a backup
        /// or the auto-close.
        /// </summary>
        private void toolStripButtonSave_Click(object sender, EventArgs e)
        {
            Save(false, true);
        }

        private void toolStripButtonStart_Click(object sender, EventArgs e)
        {
            StartGame();
        }

        /// <summary>
        /// Pausing only flips the flag and the buttons; the timer keeps ticking, so once the
        /// session is past _Threshold seconds, a closed game is still detected.
        /// </summary>
        private void toolStripButtonPause_Click(object sender, EventArgs e)
        {
            toolStripButtonStart.Enabled = true;
            toolStripButtonPause.Enabled = false;
            _GamePaused = true;
        }

        /// <summary>
        /// The status text also steers the lock. The saved and backup-success messages are matched
        /// by prefix, so a countdown suffix like " (3)" keeps them; they turn the label green and
        /// enable the list. Backup failure turns it red and backup in progress orange, both with
        /// the list enabled. Any other text turns red and disables the list and search box.
        /// </summary>
        private void toolStripStatusLabelStatus_TextChanged(object sender, EventArgs e)
        {
            this.Invoke((MethodInvoker)delegate
            {
                if (toolStripStatusLabelStatus.Text.StartsWith("Spielzeit erfolgreich gespeichert.") ||
                    toolStripStatusLabelStatus.Text.StartsWith("Savegame-Backup erfolgreich erstellt."))
                {
                    toolStripStatusLabelStatus.ForeColor = System.Drawing.Color.Green;
                    textBoxSearch.Enabled = true;
                    listBoxGames.Enabled = true;
                }
                else if (toolStripStatusLabelStatus.Text.StartsWith("Savegame-Backup konnte nicht erstellt werden."))
                {
                    toolStripStatusLabelStatus.ForeColor = System.Drawing.Color.Red;
                    textBoxSearch.Enabled = true;
                    listBoxGames.Enabled = true;
                }
                else if (toolStripStatusLabelStatus.Text == "Erstelle Savegame-Backup...")
                {
                    toolStripStatusLabelStatus.ForeColor = System.Drawing.Color.Orange;
                    textBoxSearch.Enabled = true;
                    listBoxGames.Enabled = true;
                }
                else
                {
                    toolStripStatusLabelStatus.ForeColor = System.Drawing.Color.Red;
                    textBoxSearch.Enabled = false;
                    listBoxGames.Enabled = false;
                }
            });
        }

        /// <summary>
        /// Closes the form after a session when ExitAppAfterSession is on, either for any session
        /// or, with ExitAppAfterSessionOnlyArgsStart, only for one started from an argument. With a
        /// positive counter it shows the former status text with a falling count once a second;
        /// e.g. a counter of 3 shows "(3)", "(2)", "(1)". A new start, a running game or a closing
        /// form ends the countdown without closing. It runs off the UI thread, so updates and Close
        /// go through Invoke.
        /// </summary>
        private void AutoClosingAfterSession()
        {
            bool exitApp = false;
            if (Settings.ExitAppAfterSession && !Settings.ExitAppAfterSessionOnlyArgsStart) exitApp = true;
            else if (Settings.ExitAppAfterSession && Settings.ExitAppAfterSessionOnlyArgsStart && _ArgsStart) exitApp = true;
            if (!exitApp) return;

            _AbortAutoClosing = false;
            // Captured once, so each step appends the count to the original text instead of the
            // previous one.
            string status = toolStripStatusLabelStatus.Text;

            if (Settings.ExitAppAfterSessionCounter > 0)
            {
                int counter = Settings.ExitAppAfterSessionCounter;
                do
                {
                    if (_AbortAutoClosing || _GameRunning) return;
                    if (_FormClosing) return;

                    this.Invoke((MethodInvoker)delegate
                    {
                        toolStripStatusLabelStatus.Text = string.Format("{0} ({1})", status, counter);
                    });

                    System.Threading.Thread.Sleep(1000);
                    --counter;
                }
                while (counter > 0);
            }

            if (_FormClosing) return;

            Logging.LogGeneral(Logging.Debug, Info.ApplicationName + " wird aufgrund von getroffenen Einstellungen automatisch nach der Spielsession beendet.");
            this.Invoke((MethodInvoker)delegate
            {
                Close();
            });
        }

        /// <summary>
        /// Sets _FormClosing before the question so worker threads stop touching the form. After a
        /// confirmed close it stores the notes, the current title as the startup title and the
        /// layout, then runs the application-wide end script. A FileNotFoundException is ignored;
        /// other errors go to the error form.
        /// </summary>
        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                _FormClosing = true;
                // A Cancel answer, or a failed save, sets e.Cancel: the form stays open and
                // nothing below runs.
                SecurityQuestion(e);
                if (e.Cancel)
                {
                    _FormClosing = false;
                    return;
                }
                Games.UpdateNotes(_SelectedGameIndex, richTextBoxNotes.Text);

                INIFile settingsFile = new INIFile(Settings.SettingsFile);
                // labelTitle holds the selected game's title, which SelectTitleOnStartup matches
                // on the next start.
                settingsFile.SetValue("startup", "titleOnStartup", labelTitle.Text);

                SaveFormLayout();

                RunEndScript();
            }
            catch (FileNotFoundException) { } //FileNotFoundException can be thrown when INI file cannot be found
            catch (Exception ex)
            {
                ErrorHandling.ToErrorForm(ex);
            }
        }

        /// <summary>
        /// Asks only while play time is unsaved: Yes saves and ends the session, No closes without
        /// saving, and Cancel keeps the form open.
        /// </summary>
        private void SecurityQuestion(FormClosingEventArgs e)
        {
            if (!_GameSaved)
            {
                var answer = MessageBox.Show("Du hast die Spielzeit noch nicht gespeichert" + Environment.NewLine +
                    "Möchtest du dies jetzt tun?", "Ungespeicherte Spielzeit!",
                    MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning,
                    MessageBoxDefaultButton.Button1);

                if (answer == DialogResult.Yes)
                {
                    if (!Save(false, true)) e.Cancel = true;
                }
                else if (answer == DialogResult.Cancel)
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Splitter positions are always written, but size and location only outside the maximized
        /// state, so the normal bounds survive a maximized close. WindowState is written by its
        /// enum name for UpdateLayout to read.
        /// </summary>
        private void SaveFormLayout()
        {
            INIFile formLayoutFile = new INIFile(Settings.SettingsFile);

            formLayoutFile.SetValue("layoutFormMain", "SplitterDistanceV", splitContainerV.SplitterDistance.ToString());
            formLayoutFile.SetValue("layoutFormMain", "SplitterDistanceH", splitContainerH.SplitterDistance.ToString());

            if (WindowState != FormWindowState.Maximized)
            {
                string formWidth = this.Width.ToString();
                string formHeight = this.Height.ToString();
                string locationX = Location.X.ToString();
                string locationY = Location.Y.ToString();

                formLayoutFile.SetValue("layoutFormMain", "width", formWidth);
                formLayoutFile.SetValue("layoutFormMain", "height", formHeight);
                formLayoutFile.SetValue("layoutFormMain", "x", locationX);
                formLayoutFile.SetValue("layoutFormMain", "y", locationY);
            }

            formLayoutFile.SetValue("layoutFormMain", "WindowState", WindowState.ToString());
        }

        /// <summary>
        /// Starts the optional Settings.EndScript through the shell when the form closes; unlike
        /// RunGameEndScript, it is not tied to a game.
        /// </summary>
        private void RunEndScript()
        {
            if (string.IsNullOrWhiteSpace(Settings.EndScript)) return;

            try
            {
                System.Diagnostics.Process.Start(Settings.EndScript);
            }
            catch (Exception ex)
            {
                ErrorHandling.ToErrorForm(ex);
            }
        }
    }
}
