/*
 * Edits the savegame and backup folders of one GameList entry and triggers backups through
 * Savegames. The constructor fills both boxes from an existing config and lists the backups found
 * so far. Both the backup button and Speichern call SaveConfig first, which writes the boxes to
 * the game and stores it by ID, so a backup always uses the folders currently typed in. After each
 * backup attempt the status line shows the result and the list is reloaded.
 */
using Valdalix.ErrorHandling;
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace SpielzeitManager
{
	/// <summary>
	/// Dialog for the savegame backup of the game at an index of Games.GameList: where its
	/// savegames lie, where the backups go, the backups made so far, and a backup on demand.
	/// </summary>
	public class FormBackupSavegame : Form
	{
		#region Member Variables

		/// <summary>
		/// Index into Games.GameList, fixed for the dialog's lifetime.
		/// </summary>
		private int _Index;

		private Label labelSavegameFolder;
		private Label labelBackupFolder;
		private Label labelBackups;
		private Label labelStatus;
		private TextBox textBoxSavegameFolder;
		private TextBox textBoxBackupFolder;
		private Button buttonBrowseSavegameFolder;
		private Button buttonBrowseBackupFolder;
		private ListBox listBoxBackups;
		private Button buttonCreateBackup;
		private Button buttonSave;
		private Button buttonCancel;

		private IContainer components = null;

		#endregion // Member Variables

		#region Constructor

		// Initialisieren ***************************************************************
		public FormBackupSavegame(int index)
		{
			InitializeComponent();
			_Index = index;

			Game game = Games.GameList[_Index];
			Text = "Savegame-Backups für " + game.Title;
			// Without a config both boxes stay empty, and SaveConfig turns that back into no
			// config.
			if (game.SavegameConfig != null)
			{
				textBoxSavegameFolder.Text = game.SavegameConfig.SavegameFolder;
				textBoxBackupFolder.Text = game.SavegameConfig.BackupFolder;
			}
			LoadBackups();
		}

		#endregion // Constructor

		#region Events

		private void buttonBrowseSavegameFolder_Click(object sender, EventArgs e)
		{
			BrowseFolder(textBoxSavegameFolder, "Ordner mit den Savegames auswählen");
		}

		private void buttonBrowseBackupFolder_Click(object sender, EventArgs e)
		{
			BrowseFolder(textBoxBackupFolder, "Ordner für die Backups auswählen");
		}

		private void buttonCreateBackup_Click(object sender, EventArgs e)
		{
			try
			{
				SaveConfig();
				// A result string other than the three listed leaves the status label unchanged.
				switch (Savegames.CreateBackup(_Index))
				{
					case "SUCCESS":
						labelStatus.Text = "Savegame-Backup erfolgreich erstellt.";
						break;
					case "ERROR":
						labelStatus.Text = "Savegame-Backup konnte nicht erstellt werden.";
						break;
					case "NOCONFIG":
						labelStatus.Text = "Bitte zuerst Savegame- und Backup-Ordner angeben.";
						break;
				}
				// Reloaded after every attempt, so a new backup shows up at once.
				LoadBackups();
			}
			catch (Exception ex)
			{
				ErrorHandling.ToErrorForm(ex);
			}
		}

		private void buttonSave_Click(object sender, EventArgs e)
		{
			try
			{
				SaveConfig();
				DialogResult = DialogResult.OK;
			}
			catch (Exception ex)
			{
				ErrorHandling.ToErrorForm(ex);
			}
		}

		#endregion // Events

		#region Methods

		private void BrowseFolder(TextBox textBox, string description)
		{
			using (FolderBrowserDialog dialog = new FolderBrowserDialog())
			{
				dialog.Description = description;
				// The browser starts at the path already typed; on cancel the box keeps its text.
				dialog.SelectedPath = textBox.Text;
				if (dialog.ShowDialog() == DialogResult.OK) textBox.Text = dialog.SelectedPath;
			}
		}

		/// <summary>
		/// Both folders empty means no savegame configuration.
		/// </summary>
		private void SaveConfig()
		{
			Game game = Games.GameList[_Index];
			// With only one box filled, a config with one empty folder is stored. On reload,
			// DatabaseEngine.LoadGames rebuilds the config only when the savegame folder is not
			// blank.
			if (textBoxSavegameFolder.Text == string.Empty && textBoxBackupFolder.Text == string.Empty)
				game.SavegameConfig = null;
			else
				game.SavegameConfig = new SavegameConfig { SavegameFolder = textBoxSavegameFolder.Text, BackupFolder = textBoxBackupFolder.Text };
			Games.SaveGameStats(game.ID);
		}

		private void LoadBackups()
		{
			listBoxBackups.Items.Clear();
			foreach (string backup in Savegames.GetBackups(_Index))
				listBoxBackups.Items.Add(Path.GetFileName(backup));
		}

		#endregion // Methods

		#region Module Generated Code

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.labelSavegameFolder = new System.Windows.Forms.Label();
			this.labelBackupFolder = new System.Windows.Forms.Label();
			this.labelBackups = new System.Windows.Forms.Label();
			this.labelStatus = new System.Windows.Forms.Label();
			this.textBoxSavegameFolder = new System.Windows.Forms.TextBox();
			this.textBoxBackupFolder = new System.Windows.Forms.TextBox();
			this.buttonBrowseSavegameFolder = new System.Windows.Forms.Button();
			this.buttonBrowseBackupFolder = new System.Windows.Forms.Button();
			this.listBoxBackups = new System.Windows.Forms.ListBox();
			this.buttonCreateBackup = new System.Windows.Forms.Button();
			this.buttonSave = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelSavegameFolder
			// 
			this.labelSavegameFolder.AutoSize = true;
			this.labelSavegameFolder.Location = new System.Drawing.Point(12, 15);
			this.labelSavegameFolder.Name = "labelSavegameFolder";
			this.labelSavegameFolder.Size = new System.Drawing.Size(90, 13);
			this.labelSavegameFolder.TabIndex = 0;
			this.labelSavegameFolder.Text = "Savegame-Ordner:";
			// 
			// textBoxSavegameFolder
			// 
			this.textBoxSavegameFolder.Location = new System.Drawing.Point(120, 12);
			this.textBoxSavegameFolder.Name = "textBoxSavegameFolder";
			this.textBoxSavegameFolder.Size = new System.Drawing.Size(256, 20);
			this.textBoxSavegameFolder.TabIndex = 1;
			// 
			// buttonBrowseSavegameFolder
			// 
			this.buttonBrowseSavegameFolder.Location = new System.Drawing.Point(382, 10);
			this.buttonBrowseSavegameFolder.Name = "buttonBrowseSavegameFolder";
			this.buttonBrowseSavegameFolder.Size = new System.Drawing.Size(90, 23);
			this.buttonBrowseSavegameFolder.TabIndex = 2;
			this.buttonBrowseSavegameFolder.Text = "Durchsuchen...";
			this.buttonBrowseSavegameFolder.UseVisualStyleBackColor = true;
			this.buttonBrowseSavegameFolder.Click += new System.EventHandler(this.buttonBrowseSavegameFolder_Click);
			// 
			// labelBackupFolder
			// 
			this.labelBackupFolder.AutoSize = true;
			this.labelBackupFolder.Location = new System.Drawing.Point(12, 41);
			this.labelBackupFolder.Name = "labelBackupFolder";
			this.labelBackupFolder.Size = new System.Drawing.Size(78, 13);
			this.labelBackupFolder.TabIndex = 3;
			this.labelBackupFolder.Text = "Backup-Ordner:";
			// 
			// textBoxBackupFolder
			// 
			this.textBoxBackupFolder.Location = new System.Drawing.Point(120, 38);
			this.textBoxBackupFolder.Name = "textBoxBackupFolder";
			this.textBoxBackupFolder.Size = new System.Drawing.Size(256, 20);
			this.textBoxBackupFolder.TabIndex = 4;
			// 
			// buttonBrowseBackupFolder
			// 
			this.buttonBrowseBackupFolder.Location = new System.Drawing.Point(382, 36);
			this.buttonBrowseBackupFolder.Name = "buttonBrowseBackupFolder";
			this.buttonBrowseBackupFolder.Size = new System.Drawing.Size(90, 23);
			this.buttonBrowseBackupFolder.TabIndex = 5;
			this.buttonBrowseBackupFolder.Text = "Durchsuchen...";
			this.buttonBrowseBackupFolder.UseVisualStyleBackColor = true;
			this.buttonBrowseBackupFolder.Click += new System.EventHandler(this.buttonBrowseBackupFolder_Click);
			// 
			// labelBackups
			// 
			this.labelBackups.AutoSize = true;
			this.labelBackups.Location = new System.Drawing.Point(12, 70);
			this.labelBackups.Name = "labelBackups";
			this.labelBackups.Size = new System.Drawing.Size(96, 13);
			this.labelBackups.TabIndex = 6;
			this.labelBackups.Text = "Bisherige Backups:";
			// 
			// listBoxBackups
			// 
			this.listBoxBackups.FormattingEnabled = true;
			this.listBoxBackups.Location = new System.Drawing.Point(12, 86);
			this.listBoxBackups.Name = "listBoxBackups";
			this.listBoxBackups.Size = new System.Drawing.Size(460, 121);
			this.listBoxBackups.TabIndex = 7;
			// 
			// buttonCreateBackup
			// 
			this.buttonCreateBackup.Location = new System.Drawing.Point(12, 215);
			this.buttonCreateBackup.Name = "buttonCreateBackup";
			this.buttonCreateBackup.Size = new System.Drawing.Size(140, 23);
			this.buttonCreateBackup.TabIndex = 8;
			this.buttonCreateBackup.Text = "Backup jetzt erstellen";
			this.buttonCreateBackup.UseVisualStyleBackColor = true;
			this.buttonCreateBackup.Click += new System.EventHandler(this.buttonCreateBackup_Click);
			// 
			// labelStatus
			// 
			this.labelStatus.AutoSize = true;
			this.labelStatus.Location = new System.Drawing.Point(158, 220);
			this.labelStatus.Name = "labelStatus";
			this.labelStatus.Size = new System.Drawing.Size(0, 13);
			this.labelStatus.TabIndex = 9;
			// 
			// buttonSave
			// 
			this.buttonSave.Location = new System.Drawing.Point(301, 250);
			this.buttonSave.Name = "buttonSave";
			this.buttonSave.Size = new System.Drawing.Size(75, 23);
			this.buttonSave.TabIndex = 10;
			this.buttonSave.Text = "Speichern";
			this.buttonSave.UseVisualStyleBackColor = true;
			this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(382, 250);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(90, 23);
			this.buttonCancel.TabIndex = 11;
			this.buttonCancel.Text = "Abbrechen";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// FormBackupSavegame
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(484, 285);
			this.Controls.Add(this.labelSavegameFolder);
			this.Controls.Add(this.textBoxSavegameFolder);
			this.Controls.Add(this.buttonBrowseSavegameFolder);
			this.Controls.Add(this.labelBackupFolder);
			this.Controls.Add(this.textBoxBackupFolder);
			this.Controls.Add(this.buttonBrowseBackupFolder);
			this.Controls.Add(this.labelBackups);
			this.Controls.Add(this.listBoxBackups);
			this.Controls.Add(this.buttonCreateBackup);
			this.Controls.Add(this.labelStatus);
			this.Controls.Add(this.buttonSave);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormBackupSavegame";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "FormBackupSavegame";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion // Module Generated Code
	}
}
