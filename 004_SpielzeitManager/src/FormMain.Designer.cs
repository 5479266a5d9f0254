namespace SpielzeitManager
{
    partial class FormMain
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.toolStripMenuItemFile = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemOpenDatabase = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemExit = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemGame = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemAddGame = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemCreateShortcut = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemOpenIGDBcom = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemEditGame = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemScript = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemBackups = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemHideGame = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemCopyGameId = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemStats = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemLeaderboard = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemGameHistory = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemExtras = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemOpenConfigFile = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemReloadConfigFile = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemOpenStatsFile = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemReloadStatsFile = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemChangelog = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemManual = new System.Windows.Forms.ToolStripMenuItem();
            this.kontaktToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemSupport = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemHomepage = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemYouTube = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.buttonInstall = new System.Windows.Forms.Button();
            this.labelUpdateStatus = new System.Windows.Forms.Label();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonSave = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonStart = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonPause = new System.Windows.Forms.ToolStripButton();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabelDatabasePath = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.splitContainerV = new System.Windows.Forms.SplitContainer();
            this.textBoxSearch = new System.Windows.Forms.TextBox();
            this.listBoxGames = new System.Windows.Forms.ListBox();
            this.splitContainerH = new System.Windows.Forms.SplitContainer();
            this.labelTitle = new System.Windows.Forms.Label();
            this.labelPlayingTimeLabel = new System.Windows.Forms.Label();
            this.labelPlayingTime = new System.Windows.Forms.Label();
            this.labelPlayingTimeThisGameLabel = new System.Windows.Forms.Label();
            this.labelPlayingTimeSession = new System.Windows.Forms.Label();
            this.labelGameAddedLabel = new System.Windows.Forms.Label();
            this.labelGameAdded = new System.Windows.Forms.Label();
            this.labelGameLastPlayedLabel = new System.Windows.Forms.Label();
            this.labelGameLastPlayed = new System.Windows.Forms.Label();
            this.pictureBoxBrowseCover = new System.Windows.Forms.PictureBox();
            this.pictureBoxCover = new System.Windows.Forms.PictureBox();
            this.panelNotes = new System.Windows.Forms.Panel();
            this.richTextBoxNotes = new System.Windows.Forms.RichTextBox();
            this.toolStripMenuItemMergeGame = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerV)).BeginInit();
            this.splitContainerV.Panel1.SuspendLayout();
            this.splitContainerV.Panel2.SuspendLayout();
            this.splitContainerV.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerH)).BeginInit();
            this.splitContainerH.Panel1.SuspendLayout();
            this.splitContainerH.Panel2.SuspendLayout();
            this.splitContainerH.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBrowseCover)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCover)).BeginInit();
            this.panelNotes.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemFile,
            this.toolStripMenuItemGame,
            this.toolStripMenuItemStats,
            this.toolStripMenuItemExtras,
            this.toolStripMenuItemHelp});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(624, 24);
            this.menuStrip1.TabIndex = 1;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // toolStripMenuItemFile
            // 
            this.toolStripMenuItemFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemOpenDatabase,
            this.toolStripMenuItemExit});
            this.toolStripMenuItemFile.Name = "toolStripMenuItemFile";
            this.toolStripMenuItemFile.Size = new System.Drawing.Size(46, 20);
            this.toolStripMenuItemFile.Text = "Datei";
            // 
            // toolStripMenuItemOpenDatabase
            // 
            this.toolStripMenuItemOpenDatabase.Name = "toolStripMenuItemOpenDatabase";
            this.toolStripMenuItemOpenDatabase.Size = new System.Drawing.Size(179, 22);
            this.toolStripMenuItemOpenDatabase.Text = "Statistikdatei öffnen";
            this.toolStripMenuItemOpenDatabase.Click += new System.EventHandler(this.toolStripMenuItemOpenDatabase_Click);
            // 
            // toolStripMenuItemExit
            // 
            this.toolStripMenuItemExit.Name = "toolStripMenuItemExit";
            this.toolStripMenuItemExit.Size = new System.Drawing.Size(179, 22);
            this.toolStripMenuItemExit.Text = "Beenden";
            this.toolStripMenuItemExit.Click += new System.EventHandler(this.toolStripMenuItemExit_Click);
            // 
            // toolStripMenuItemGame
            // 
            this.toolStripMenuItemGame.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemAddGame,
            this.toolStripSeparator4,
            this.toolStripMenuItemCreateShortcut,
            this.toolStripMenuItemOpenIGDBcom,
            this.toolStripSeparator1,
            this.toolStripMenuItemEditGame,
            this.toolStripMenuItemScript,
            this.toolStripMenuItemBackups,
            this.toolStripMenuItemHideGame,
            this.toolStripMenuItemMergeGame,
            this.toolStripMenuItemDelete,
            this.toolStripSeparator5,
            this.toolStripMenuItemCopyGameId});
            this.toolStripMenuItemGame.Name = "toolStripMenuItemGame";
            this.toolStripMenuItemGame.Size = new System.Drawing.Size(44, 20);
            this.toolStripMenuItemGame.Text = "Spiel";
            this.toolStripMenuItemGame.Click += new System.EventHandler(this.toolStripMenuItemGame_Click);
            // 
            // toolStripMenuItemAddGame
            // 
            this.toolStripMenuItemAddGame.Name = "toolStripMenuItemAddGame";
            this.toolStripMenuItemAddGame.Size = new System.Drawing.Size(195, 22);
            this.toolStripMenuItemAddGame.Text = "Hinzufügen";
            this.toolStripMenuItemAddGame.Click += new System.EventHandler(this.toolStripMenuItemAddGame_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(192, 6);
            // 
            // toolStripMenuItemCreateShortcut
            // 
            this.toolStripMenuItemCreateShortcut.Enabled = false;
            this.toolStripMenuItemCreateShortcut.Name = "toolStripMenuItemCreateShortcut";
            this.toolStripMenuItemCreateShortcut.Size = new System.Drawing.Size(195, 22);
            this.toolStripMenuItemCreateShortcut.Text = "Verknüpfung erstellen";
            this.toolStripMenuItemCreateShortcut.Click += new System.EventHandler(this.toolStripMenuItemCreateShortcut_Click);
            // 
            // toolStripMenuItemOpenIGDBcom
            // 
            this.toolStripMenuItemOpenIGDBcom.Enabled = false;
            this.toolStripMenuItemOpenIGDBcom.Name = "toolStripMenuItemOpenIGDBcom";
            this.toolStripMenuItemOpenIGDBcom.Size = new System.Drawing.Size(195, 22);
            this.toolStripMenuItemOpenIGDBcom.Text = "Auf IGDB.com öffnen";
            this.toolStripMenuItemOpenIGDBcom.Click += new System.EventHandler(this.toolStripMenuItemOpenIGDBcom_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(192, 6);
            // 
            // toolStripMenuItemEditGame
            // 
            this.toolStripMenuItemEditGame.Enabled = false;
            this.toolStripMenuItemEditGame.Name = "toolStripMenuItemEditGame";
            this.toolStripMenuItemEditGame.Size = new System.Drawing.Size(195, 22);
            this.toolStripMenuItemEditGame.Text = "Bearbeiten";
            this.toolStripMenuItemEditGame.Click += new System.EventHandler(this.toolStripMenuItemEditGame_Click);
            // 
            // toolStripMenuItemScript
            // 
            this.toolStripMenuItemScript.Enabled = false;
            this.toolStripMenuItemScript.Name = "toolStripMenuItemScript";
            this.toolStripMenuItemScript.Size = new System.Drawing.Size(195, 22);
            this.toolStripMenuItemScript.Text = "Skript";
            this.toolStripMenuItemScript.Visible = false;
            this.toolStripMenuItemScript.Click += new System.EventHandler(this.toolStripMenuItemScript_Click);
            // 
            // toolStripMenuItemBackups
            // 
            this.toolStripMenuItemBackups.Enabled = false;
            this.toolStripMenuItemBackups.Name = "toolStripMenuItemBackups";
            this.toolStripMenuItemBackups.Size = new System.Drawing.Size(195, 22);
            this.toolStripMenuItemBackups.Text = "Backups";
            this.toolStripMenuItemBackups.Click += new System.EventHandler(this.toolStripMenuItemBackups_Click);
            // 
            // toolStripMenuItemHideGame
            // 
            this.toolStripMenuItemHideGame.Enabled = false;
            this.toolStripMenuItemHideGame.Name = "toolStripMenuItemHideGame";
            this.toolStripMenuItemHideGame.Size = new System.Drawing.Size(195, 22);
            this.toolStripMenuItemHideGame.Text = "Spiel ausblenden";
            this.toolStripMenuItemHideGame.Click += new System.EventHandler(this.toolStripMenuItemHideGame_Click);
            // 
            // toolStripMenuItemDelete
            // 
            this.toolStripMenuItemDelete.Enabled = false;
            this.toolStripMenuItemDelete.Name = "toolStripMenuItemDelete";
            this.toolStripMenuItemDelete.Size = new System.Drawing.Size(195, 22);
            this.toolStripMenuItemDelete.Text = "Löschen";
            this.toolStripMenuItemDelete.Click += new System.EventHandler(this.toolStripMenuItemDelete_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(192, 6);
            // 
            // toolStripMenuItemCopyGameId
            // 
            this.toolStripMenuItemCopyGameId.Enabled = false;
            this.toolStripMenuItemCopyGameId.Name = "toolStripMenuItemCopyGameId";
            this.toolStripMenuItemCopyGameId.Size = new System.Drawing.Size(195, 22);
            this.toolStripMenuItemCopyGameId.Text = "Spiel-ID kopieren";
            this.toolStripMenuItemCopyGameId.Click += new System.EventHandler(this.toolStripMenuItemCopyGameId_Click);
            // 
            // toolStripMenuItemStats
            // 
            this.toolStripMenuItemStats.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemLeaderboard,
            this.toolStripMenuItemGameHistory});
            this.toolStripMenuItemStats.Name = "toolStripMenuItemStats";
            this.toolStripMenuItemStats.Size = new System.Drawing.Size(73, 20);
            this.toolStripMenuItemStats.Text = "Statistiken";
            // 
            // toolStripMenuItemLeaderboard
            // 
            this.toolStripMenuItemLeaderboard.Name = "toolStripMenuItemLeaderboard";
            this.toolStripMenuItemLeaderboard.Size = new System.Drawing.Size(135, 22);
            this.toolStripMenuItemLeaderboard.Text = "Rangliste";
            this.toolStripMenuItemLeaderboard.Click += new System.EventHandler(this.toolStripMenuItemLeaderboard_Click);
            // 
            // toolStripMenuItemGameHistory
            // 
            this.toolStripMenuItemGameHistory.Name = "toolStripMenuItemGameHistory";
            this.toolStripMenuItemGameHistory.Size = new System.Drawing.Size(135, 22);
            this.toolStripMenuItemGameHistory.Text = "Spielverlauf";
            this.toolStripMenuItemGameHistory.Click += new System.EventHandler(this.toolStripMenuItemGameHistory_Click);
            // 
            // toolStripMenuItemExtras
            // 
            this.toolStripMenuItemExtras.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemSettings,
            this.toolStripSeparator2,
            this.toolStripMenuItemOpenConfigFile,
            this.toolStripMenuItemReloadConfigFile,
            this.toolStripMenuItemOpenStatsFile,
            this.toolStripMenuItemReloadStatsFile});
            this.toolStripMenuItemExtras.Name = "toolStripMenuItemExtras";
            this.toolStripMenuItemExtras.Size = new System.Drawing.Size(49, 20);
            this.toolStripMenuItemExtras.Text = "Extras";
            this.toolStripMenuItemExtras.Click += new System.EventHandler(this.toolStripMenuItemExtras_Click);
            // 
            // toolStripMenuItemSettings
            // 
            this.toolStripMenuItemSettings.Name = "toolStripMenuItemSettings";
            this.toolStripMenuItemSettings.Size = new System.Drawing.Size(233, 22);
            this.toolStripMenuItemSettings.Text = "Einstellungen";
            this.toolStripMenuItemSettings.Click += new System.EventHandler(this.toolStripMenuItemSettings_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(230, 6);
            // 
            // toolStripMenuItemOpenConfigFile
            // 
            this.toolStripMenuItemOpenConfigFile.Name = "toolStripMenuItemOpenConfigFile";
            this.toolStripMenuItemOpenConfigFile.Size = new System.Drawing.Size(233, 22);
            this.toolStripMenuItemOpenConfigFile.Text = "Konfigurationsdatei öffnen";
            this.toolStripMenuItemOpenConfigFile.Visible = false;
            this.toolStripMenuItemOpenConfigFile.Click += new System.EventHandler(this.toolStripMenuItemOpenConfigFile_Click);
            // 
            // toolStripMenuItemReloadConfigFile
            // 
            this.toolStripMenuItemReloadConfigFile.Name = "toolStripMenuItemReloadConfigFile";
            this.toolStripMenuItemReloadConfigFile.Size = new System.Drawing.Size(233, 22);
            this.toolStripMenuItemReloadConfigFile.Text = "Konfigurationsdatei neu laden";
            this.toolStripMenuItemReloadConfigFile.Visible = false;
            this.toolStripMenuItemReloadConfigFile.Click += new System.EventHandler(this.toolStripMenuItemReloadConfigFile_Click);
            // 
            // toolStripMenuItemOpenStatsFile
            // 
            this.toolStripMenuItemOpenStatsFile.Name = "toolStripMenuItemOpenStatsFile";
            this.toolStripMenuItemOpenStatsFile.Size = new System.Drawing.Size(233, 22);
            this.toolStripMenuItemOpenStatsFile.Text = "Statistikdatei öffnen";
            this.toolStripMenuItemOpenStatsFile.Visible = false;
            this.toolStripMenuItemOpenStatsFile.Click += new System.EventHandler(this.toolStripMenuItemOpenStatsFile_Click);
            // 
            // toolStripMenuItemReloadStatsFile
            // 
            this.toolStripMenuItemReloadStatsFile.Name = "toolStripMenuItemReloadStatsFile";
            this.toolStripMenuItemReloadStatsFile.Size = new System.Drawing.Size(233, 22);
            this.toolStripMenuItemReloadStatsFile.Text = "Statistikdatei neu laden";
            this.toolStripMenuItemReloadStatsFile.Visible = false;
            this.toolStripMenuItemReloadStatsFile.Click += new System.EventHandler(this.toolStripMenuItemReloadStatsFile_Click);
            // 
            // toolStripMenuItemHelp
            // 
            this.toolStripMenuItemHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemChangelog,
            this.toolStripMenuItemManual,
            this.kontaktToolStripMenuItem,
            this.toolStripMenuItemAbout});
            this.toolStripMenuItemHelp.Name = "toolStripMenuItemHelp";
            this.toolStripMenuItemHelp.Size = new System.Drawing.Size(44, 20);
            this.toolStripMenuItemHelp.Text = "Hilfe";
            // 
            // toolStripMenuItemChangelog
            // 
            this.toolStripMenuItemChangelog.Name = "toolStripMenuItemChangelog";
            this.toolStripMenuItemChangelog.Size = new System.Drawing.Size(192, 22);
            this.toolStripMenuItemChangelog.Text = "Neuerungen";
            this.toolStripMenuItemChangelog.Click += new System.EventHandler(this.toolStripMenuItemChangelog_Click);
            // 
            // toolStripMenuItemManual
            // 
            this.toolStripMenuItemManual.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.toolStripMenuItemManual.Name = "toolStripMenuItemManual";
            this.toolStripMenuItemManual.Size = new System.Drawing.Size(192, 22);
            this.toolStripMenuItemManual.Text = "Handbuch";
            this.toolStripMenuItemManual.Click += new System.EventHandler(this.toolStripMenuItemManual_Click);
            // 
            // kontaktToolStripMenuItem
            // 
            this.kontaktToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemSupport,
            this.toolStripSeparator3,
            this.toolStripMenuItemHomepage,
            this.toolStripMenuItemYouTube});
            this.kontaktToolStripMenuItem.Name = "kontaktToolStripMenuItem";
            this.kontaktToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.kontaktToolStripMenuItem.Text = "Kontakt";
            // 
            // toolStripMenuItemSupport
            // 
            this.toolStripMenuItemSupport.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.toolStripMenuItemSupport.Name = "toolStripMenuItemSupport";
            this.toolStripMenuItemSupport.Size = new System.Drawing.Size(133, 22);
            this.toolStripMenuItemSupport.Text = "Support";
            this.toolStripMenuItemSupport.Click += new System.EventHandler(this.toolStripMenuItemSupport_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(130, 6);
            // 
            // toolStripMenuItemHomepage
            // 
            this.toolStripMenuItemHomepage.Name = "toolStripMenuItemHomepage";
            this.toolStripMenuItemHomepage.Size = new System.Drawing.Size(133, 22);
            this.toolStripMenuItemHomepage.Text = "Homepage";
            this.toolStripMenuItemHomepage.Click += new System.EventHandler(this.toolStripMenuItemHomepage_Click);
            // 
            // toolStripMenuItemYouTube
            // 
            this.toolStripMenuItemYouTube.Name = "toolStripMenuItemYouTube";
            this.toolStripMenuItemYouTube.Size = new System.Drawing.Size(133, 22);
            this.toolStripMenuItemYouTube.Text = "YouTube";
            this.toolStripMenuItemYouTube.Click += new System.EventHandler(this.toolStripMenuItemYouTube_Click);
            // 
            // toolStripMenuItemAbout
            // 
            this.toolStripMenuItemAbout.Name = "toolStripMenuItemAbout";
            this.toolStripMenuItemAbout.Size = new System.Drawing.Size(192, 22);
            this.toolStripMenuItemAbout.Text = "Über SpielzeitManager";
            this.toolStripMenuItemAbout.Click += new System.EventHandler(this.toolStripMenuItemAbout_Click);
            // 
            // buttonInstall
            // 
            this.buttonInstall.Location = new System.Drawing.Point(285, 64);
            this.buttonInstall.Name = "buttonInstall";
            this.buttonInstall.Size = new System.Drawing.Size(65, 23);
            this.buttonInstall.TabIndex = 14;
            this.buttonInstall.Text = "Installieren";
            this.buttonInstall.UseVisualStyleBackColor = true;
            this.buttonInstall.Visible = false;
            this.buttonInstall.Click += new System.EventHandler(this.buttonInstall_Click);
            // 
            // labelUpdateStatus
            // 
            this.labelUpdateStatus.AutoSize = true;
            this.labelUpdateStatus.BackColor = System.Drawing.Color.Transparent;
            this.labelUpdateStatus.Location = new System.Drawing.Point(12, 69);
            this.labelUpdateStatus.Name = "labelUpdateStatus";
            this.labelUpdateStatus.Size = new System.Drawing.Size(161, 13);
            this.labelUpdateStatus.TabIndex = 13;
            this.labelUpdateStatus.Text = "Es wird nach Updates gesucht...";
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // toolStrip1
            // 
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(25, 25);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonSave,
            this.toolStripButtonStart,
            this.toolStripButtonPause});
            this.toolStrip1.Location = new System.Drawing.Point(0, 24);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(624, 32);
            this.toolStrip1.TabIndex = 20;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButtonSave
            // 
            this.toolStripButtonSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonSave.Enabled = false;
            this.toolStripButtonSave.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonSave.Image")));
            this.toolStripButtonSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSave.Name = "toolStripButtonSave";
            this.toolStripButtonSave.Size = new System.Drawing.Size(29, 29);
            this.toolStripButtonSave.Text = "Speichern";
            this.toolStripButtonSave.ToolTipText = "Speichern";
            this.toolStripButtonSave.Click += new System.EventHandler(this.toolStripButtonSave_Click);
            // 
            // toolStripButtonStart
            // 
            this.toolStripButtonStart.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonStart.Enabled = false;
            this.toolStripButtonStart.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonStart.Image")));
            this.toolStripButtonStart.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonStart.Name = "toolStripButtonStart";
            this.toolStripButtonStart.Size = new System.Drawing.Size(29, 29);
            this.toolStripButtonStart.Text = "Starten";
            this.toolStripButtonStart.ToolTipText = "Starten";
            this.toolStripButtonStart.Click += new System.EventHandler(this.toolStripButtonStart_Click);
            // 
            // toolStripButtonPause
            // 
            this.toolStripButtonPause.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonPause.Enabled = false;
            this.toolStripButtonPause.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonPause.Image")));
            this.toolStripButtonPause.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonPause.Name = "toolStripButtonPause";
            this.toolStripButtonPause.Size = new System.Drawing.Size(29, 29);
            this.toolStripButtonPause.Text = "Pause";
            this.toolStripButtonPause.Click += new System.EventHandler(this.toolStripButtonPause_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabelDatabasePath,
            this.toolStripStatusLabelStatus});
            this.statusStrip1.Location = new System.Drawing.Point(0, 419);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(624, 22);
            this.statusStrip1.SizingGrip = false;
            this.statusStrip1.TabIndex = 52;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabelDatabasePath
            // 
            this.toolStripStatusLabelDatabasePath.BackColor = System.Drawing.Color.Transparent;
            this.toolStripStatusLabelDatabasePath.Name = "toolStripStatusLabelDatabasePath";
            this.toolStripStatusLabelDatabasePath.Size = new System.Drawing.Size(599, 17);
            this.toolStripStatusLabelDatabasePath.Spring = true;
            this.toolStripStatusLabelDatabasePath.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripStatusLabelStatus
            // 
            this.toolStripStatusLabelStatus.Name = "toolStripStatusLabelStatus";
            this.toolStripStatusLabelStatus.Size = new System.Drawing.Size(10, 17);
            this.toolStripStatusLabelStatus.Text = " ";
            this.toolStripStatusLabelStatus.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolStripStatusLabelStatus.TextChanged += new System.EventHandler(this.toolStripStatusLabelStatus_TextChanged);
            // 
            // splitContainerV
            // 
            this.splitContainerV.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainerV.Location = new System.Drawing.Point(0, 98);
            this.splitContainerV.Name = "splitContainerV";
            // 
            // splitContainerV.Panel1
            // 
            this.splitContainerV.Panel1.Controls.Add(this.textBoxSearch);
            this.splitContainerV.Panel1.Controls.Add(this.listBoxGames);
            this.splitContainerV.Panel1MinSize = 150;
            // 
            // splitContainerV.Panel2
            // 
            this.splitContainerV.Panel2.Controls.Add(this.splitContainerH);
            this.splitContainerV.Panel2MinSize = 450;
            this.splitContainerV.Size = new System.Drawing.Size(624, 318);
            this.splitContainerV.SplitterDistance = 170;
            this.splitContainerV.TabIndex = 54;
            this.splitContainerV.TabStop = false;
            // 
            // textBoxSearch
            // 
            this.textBoxSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxSearch.Location = new System.Drawing.Point(0, 3);
            this.textBoxSearch.Name = "textBoxSearch";
            this.textBoxSearch.Size = new System.Drawing.Size(171, 20);
            this.textBoxSearch.TabIndex = 55;
            this.textBoxSearch.Text = "Suchen...";
            this.textBoxSearch.TextChanged += new System.EventHandler(this.textBoxSearch_TextChanged);
            this.textBoxSearch.Enter += new System.EventHandler(this.textBoxSearch_Enter);
            this.textBoxSearch.Leave += new System.EventHandler(this.textBoxSearch_Leave);
            // 
            // listBoxGames
            // 
            this.listBoxGames.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listBoxGames.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listBoxGames.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listBoxGames.FormattingEnabled = true;
            this.listBoxGames.IntegralHeight = false;
            this.listBoxGames.ItemHeight = 16;
            this.listBoxGames.Location = new System.Drawing.Point(0, 22);
            this.listBoxGames.Name = "listBoxGames";
            this.listBoxGames.Size = new System.Drawing.Size(170, 296);
            this.listBoxGames.Sorted = true;
            this.listBoxGames.TabIndex = 54;
            this.listBoxGames.SelectedIndexChanged += new System.EventHandler(this.listBoxGames_SelectedIndexChanged);
            this.listBoxGames.EnabledChanged += new System.EventHandler(this.listBoxGames_EnabledChanged);
            this.listBoxGames.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.listBoxGames_KeyPress);
            this.listBoxGames.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listBoxGames_MouseDown);
            // 
            // splitContainerH
            // 
            this.splitContainerH.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerH.Location = new System.Drawing.Point(0, 0);
            this.splitContainerH.Name = "splitContainerH";
            this.splitContainerH.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerH.Panel1
            // 
            this.splitContainerH.Panel1.Controls.Add(this.labelTitle);
            this.splitContainerH.Panel1.Controls.Add(this.labelPlayingTimeLabel);
            this.splitContainerH.Panel1.Controls.Add(this.labelPlayingTime);
            this.splitContainerH.Panel1.Controls.Add(this.labelPlayingTimeThisGameLabel);
            this.splitContainerH.Panel1.Controls.Add(this.labelPlayingTimeSession);
            this.splitContainerH.Panel1.Controls.Add(this.labelGameAddedLabel);
            this.splitContainerH.Panel1.Controls.Add(this.labelGameAdded);
            this.splitContainerH.Panel1.Controls.Add(this.labelGameLastPlayedLabel);
            this.splitContainerH.Panel1.Controls.Add(this.labelGameLastPlayed);
            this.splitContainerH.Panel1.Controls.Add(this.pictureBoxBrowseCover);
            this.splitContainerH.Panel1.Controls.Add(this.pictureBoxCover);
            this.splitContainerH.Panel1MinSize = 40;
            // 
            // splitContainerH.Panel2
            // 
            this.splitContainerH.Panel2.Controls.Add(this.panelNotes);
            this.splitContainerH.Panel2MinSize = 30;
            this.splitContainerH.Size = new System.Drawing.Size(450, 318);
            this.splitContainerH.SplitterDistance = 243;
            this.splitContainerH.TabIndex = 31;
            this.splitContainerH.TabStop = false;
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTitle.Location = new System.Drawing.Point(3, 12);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(35, 17);
            this.labelTitle.TabIndex = 0;
            this.labelTitle.Text = "Titel";
            // 
            // labelPlayingTimeLabel
            // 
            this.labelPlayingTimeLabel.AutoSize = true;
            this.labelPlayingTimeLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelPlayingTimeLabel.Location = new System.Drawing.Point(149, 64);
            this.labelPlayingTimeLabel.Name = "labelPlayingTimeLabel";
            this.labelPlayingTimeLabel.Size = new System.Drawing.Size(82, 22);
            this.labelPlayingTimeLabel.TabIndex = 10;
            this.labelPlayingTimeLabel.Text = "Spielzeit:";
            // 
            // labelPlayingTime
            // 
            this.labelPlayingTime.AutoSize = true;
            this.labelPlayingTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelPlayingTime.Location = new System.Drawing.Point(292, 64);
            this.labelPlayingTime.Name = "labelPlayingTime";
            this.labelPlayingTime.Size = new System.Drawing.Size(20, 22);
            this.labelPlayingTime.TabIndex = 11;
            this.labelPlayingTime.Text = "0";
            // 
            // labelPlayingTimeThisGameLabel
            // 
            this.labelPlayingTimeThisGameLabel.AutoSize = true;
            this.labelPlayingTimeThisGameLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelPlayingTimeThisGameLabel.Location = new System.Drawing.Point(150, 91);
            this.labelPlayingTimeThisGameLabel.Name = "labelPlayingTimeThisGameLabel";
            this.labelPlayingTimeThisGameLabel.Size = new System.Drawing.Size(113, 17);
            this.labelPlayingTimeThisGameLabel.TabIndex = 24;
            this.labelPlayingTimeThisGameLabel.Text = "Aktuelle Sitzung:";
            // 
            // labelPlayingTimeSession
            // 
            this.labelPlayingTimeSession.AutoSize = true;
            this.labelPlayingTimeSession.Location = new System.Drawing.Point(293, 91);
            this.labelPlayingTimeSession.Name = "labelPlayingTimeSession";
            this.labelPlayingTimeSession.Size = new System.Drawing.Size(28, 13);
            this.labelPlayingTimeSession.TabIndex = 25;
            this.labelPlayingTimeSession.Text = "0:00";
            // 
            // labelGameAddedLabel
            // 
            this.labelGameAddedLabel.AutoSize = true;
            this.labelGameAddedLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelGameAddedLabel.Location = new System.Drawing.Point(149, 118);
            this.labelGameAddedLabel.Name = "labelGameAddedLabel";
            this.labelGameAddedLabel.Size = new System.Drawing.Size(100, 20);
            this.labelGameAddedLabel.TabIndex = 16;
            this.labelGameAddedLabel.Text = "Hinzugefügt:";
            // 
            // labelGameAdded
            // 
            this.labelGameAdded.AutoSize = true;
            this.labelGameAdded.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelGameAdded.Location = new System.Drawing.Point(292, 118);
            this.labelGameAdded.Name = "labelGameAdded";
            this.labelGameAdded.Size = new System.Drawing.Size(155, 20);
            this.labelGameAdded.TabIndex = 17;
            this.labelGameAdded.Text = "00.00.0000 00:00:00";
            // 
            // labelGameLastPlayedLabel
            // 
            this.labelGameLastPlayedLabel.AutoSize = true;
            this.labelGameLastPlayedLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelGameLastPlayedLabel.Location = new System.Drawing.Point(149, 143);
            this.labelGameLastPlayedLabel.Name = "labelGameLastPlayedLabel";
            this.labelGameLastPlayedLabel.Size = new System.Drawing.Size(121, 20);
            this.labelGameLastPlayedLabel.TabIndex = 12;
            this.labelGameLastPlayedLabel.Text = "Zuletzt gespielt:";
            // 
            // labelGameLastPlayed
            // 
            this.labelGameLastPlayed.AutoSize = true;
            this.labelGameLastPlayed.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelGameLastPlayed.Location = new System.Drawing.Point(292, 143);
            this.labelGameLastPlayed.Name = "labelGameLastPlayed";
            this.labelGameLastPlayed.Size = new System.Drawing.Size(155, 20);
            this.labelGameLastPlayed.TabIndex = 13;
            this.labelGameLastPlayed.Text = "00.00.0000 00:00:00";
            // 
            // pictureBoxBrowseCover
            // 
            this.pictureBoxBrowseCover.BackColor = System.Drawing.Color.White;
            this.pictureBoxBrowseCover.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxBrowseCover.Location = new System.Drawing.Point(108, 194);
            this.pictureBoxBrowseCover.Name = "pictureBoxBrowseCover";
            this.pictureBoxBrowseCover.Size = new System.Drawing.Size(24, 24);
            this.pictureBoxBrowseCover.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxBrowseCover.TabIndex = 30;
            this.pictureBoxBrowseCover.TabStop = false;
            this.pictureBoxBrowseCover.Click += new System.EventHandler(this.pictureBoxBrowseCover_Click);
            this.pictureBoxBrowseCover.MouseEnter += new System.EventHandler(this.pictureBoxBrowseCover_MouseEnter);
            this.pictureBoxBrowseCover.MouseLeave += new System.EventHandler(this.pictureBoxBrowseCover_MouseLeave);
            // 
            // pictureBoxCover
            // 
            this.pictureBoxCover.Location = new System.Drawing.Point(3, 42);
            this.pictureBoxCover.MaximumSize = new System.Drawing.Size(264, 352);
            this.pictureBoxCover.Name = "pictureBoxCover";
            this.pictureBoxCover.Size = new System.Drawing.Size(135, 180);
            this.pictureBoxCover.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxCover.TabIndex = 29;
            this.pictureBoxCover.TabStop = false;
            this.pictureBoxCover.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxCover_MouseDown);
            // 
            // panelNotes
            // 
            this.panelNotes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelNotes.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelNotes.Controls.Add(this.richTextBoxNotes);
            this.panelNotes.Location = new System.Drawing.Point(3, 1);
            this.panelNotes.Name = "panelNotes";
            this.panelNotes.Size = new System.Drawing.Size(435, 70);
            this.panelNotes.TabIndex = 28;
            // 
            // richTextBoxNotes
            // 
            this.richTextBoxNotes.AcceptsTab = true;
            this.richTextBoxNotes.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBoxNotes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBoxNotes.Location = new System.Drawing.Point(0, 0);
            this.richTextBoxNotes.Name = "richTextBoxNotes";
            this.richTextBoxNotes.Size = new System.Drawing.Size(433, 68);
            this.richTextBoxNotes.TabIndex = 0;
            this.richTextBoxNotes.Text = "Notizen...";
            this.richTextBoxNotes.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.richTextBoxNotes_LinkClicked);
            this.richTextBoxNotes.Enter += new System.EventHandler(this.richTextBoxNotes_Enter);
            this.richTextBoxNotes.Leave += new System.EventHandler(this.richTextBoxNotes_Leave);
            // 
            // toolStripMenuItemMergeGame
            // 
            this.toolStripMenuItemMergeGame.Enabled = false;
            this.toolStripMenuItemMergeGame.Name = "toolStripMenuItemMergeGame";
            this.toolStripMenuItemMergeGame.Size = new System.Drawing.Size(195, 22);
            this.toolStripMenuItemMergeGame.Text = "Spiel zusammenführen";
            this.toolStripMenuItemMergeGame.Click += new System.EventHandler(this.toolStripMenuItemMergeGame_Click);
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(624, 441);
            this.Controls.Add(this.splitContainerV);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.buttonInstall);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.labelUpdateStatus);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(1000, 700);
            this.MinimumSize = new System.Drawing.Size(630, 450);
            this.Name = "FormMain";
            this.Text = "SpielzeitManager";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.splitContainerV.Panel1.ResumeLayout(false);
            this.splitContainerV.Panel1.PerformLayout();
            this.splitContainerV.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerV)).EndInit();
            this.splitContainerV.ResumeLayout(false);
            this.splitContainerH.Panel1.ResumeLayout(false);
            this.splitContainerH.Panel1.PerformLayout();
            this.splitContainerH.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerH)).EndInit();
            this.splitContainerH.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBrowseCover)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCover)).EndInit();
            this.panelNotes.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemFile;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemExit;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemExtras;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSettings;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemHelp;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemAbout;
        private System.Windows.Forms.TextBox textBoxSearch;
        private System.Windows.Forms.Button buttonInstall;
        private System.Windows.Forms.Label labelUpdateStatus;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemChangelog;
        private System.Windows.Forms.ToolStripMenuItem kontaktToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSupport;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemHomepage;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemYouTube;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButtonSave;
        private System.Windows.Forms.ToolStripButton toolStripButtonStart;
        private System.Windows.Forms.ToolStripButton toolStripButtonPause;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemGame;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemEditGame;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemDelete;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelDatabasePath;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelStatus;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemAddGame;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemManual;
        private System.Windows.Forms.SplitContainer splitContainerV;
        private System.Windows.Forms.ListBox listBoxGames;
        private System.Windows.Forms.Label labelPlayingTimeSession;
        private System.Windows.Forms.Label labelPlayingTimeThisGameLabel;
        private System.Windows.Forms.Label labelGameAdded;
        private System.Windows.Forms.Label labelGameAddedLabel;
        private System.Windows.Forms.Label labelGameLastPlayed;
        private System.Windows.Forms.Label labelGameLastPlayedLabel;
        private System.Windows.Forms.Label labelPlayingTime;
        private System.Windows.Forms.Label labelPlayingTimeLabel;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemScript;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemOpenConfigFile;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemReloadConfigFile;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemOpenStatsFile;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemReloadStatsFile;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemOpenDatabase;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemStats;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemLeaderboard;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemGameHistory;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCreateShortcut;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemHideGame;
        private System.Windows.Forms.Panel panelNotes;
        private System.Windows.Forms.RichTextBox richTextBoxNotes;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.PictureBox pictureBoxCover;
        private System.Windows.Forms.PictureBox pictureBoxBrowseCover;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemOpenIGDBcom;
        private System.Windows.Forms.SplitContainer splitContainerH;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemBackups;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCopyGameId;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemMergeGame;
    }
}
