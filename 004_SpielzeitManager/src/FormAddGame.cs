/*
 * Add-or-edit dialog for one game. The two-argument constructor picks the mode and, when editing,
 * copies the game's fields into the text boxes. buttonOK_Click rejects an empty or already used
 * title. It then either changes the GameList entry in place and saves it by ID, or hands a new
 * Game to Games.AddGame. Only after that succeeds are Title and DialogResult set, which closes the
 * modal dialog.
 */
using Valdalix.ErrorHandling;
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace SpielzeitManager
{
	/// <summary>
	/// Dialog that adds a game, or edits the game at an index of Games.GameList. OK saves and
	/// closes it with DialogResult.OK; Title then holds the game's title.
	/// </summary>
	public class FormAddGame : Form
	{
		#region Member Variables

		/// <summary>
		/// Stays false with the parameterless constructor, which therefore always adds.
		/// </summary>
		private bool _Edit;
		/// <summary>
		/// Read only when _Edit is true; it must stay a valid GameList index while the dialog is
		/// open.
		/// </summary>
		private int _Index;

		private Label labelTitle;
		private Label labelApplicationPath;
		private Label labelArguments;
		private Label labelProcessName;
		private TextBox textBoxTitle;
		private TextBox textBoxApplicationPath;
		private TextBox textBoxArguments;
		private TextBox textBoxProcessName;
		private Button buttonBrowse;
		private Button buttonOK;
		private Button buttonCancel;

		private IContainer components = null;

		#endregion // Member Variables

		#region Properties

		/// <summary>
		/// The title of the added or edited game, read by FormMain after DialogResult.OK.
		/// </summary>
		public string Title { get; private set; } = string.Empty;

		#endregion // Properties

		#region Constructor

		// Initialisieren ***************************************************************
		public FormAddGame()
		{
			InitializeComponent();
			Text = "Spiel hinzufügen";
		}

		public FormAddGame(bool edit, int index) : this()
		{
			_Edit = edit;
			_Index = index;
			if (!_Edit) return;

			Text = "Spiel bearbeiten";
			Game game = Games.GameList[_Index];
			textBoxTitle.Text = game.Title;
			textBoxApplicationPath.Text = game.ApplicationPath;
			textBoxArguments.Text = game.Arguments;
			textBoxProcessName.Text = game.ProcessName;
		}

		#endregion // Constructor

		#region Events

		private void buttonBrowse_Click(object sender, EventArgs e)
		{
			using (OpenFileDialog dialog = new OpenFileDialog())
			{
				dialog.Title = "Anwendung auswählen";
				dialog.Filter = "Anwendungen (*.exe)|*.exe|Alle Dateien (*.*)|*.*";
				if (dialog.ShowDialog() != DialogResult.OK) return;

				textBoxApplicationPath.Text = dialog.FileName;
				// The name is filled only while the box is empty, so a name typed by hand is kept.
				// Example: C:\Games\x.exe gives x.exe.
				if (textBoxProcessName.Text == string.Empty)
					textBoxProcessName.Text = Path.GetFileName(dialog.FileName);
			}
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			try
			{
				// Trimmed before both checks and before being stored, so a title of only spaces
				// counts as empty.
				string title = textBoxTitle.Text.Trim();
				if (title == string.Empty)
				{
					MessageBox.Show("Bitte einen Titel eingeben.", "Titel fehlt", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
				// In edit mode the game's own title (also in other case) is no conflict.
				bool ownTitle = _Edit && string.Equals(Games.GameList[_Index].Title.Trim(), title, StringComparison.OrdinalIgnoreCase);
				// After a warning the dialog stays open with its input intact.
				if (!ownTitle && Games.CheckIfGameExists(title))
				{
					MessageBox.Show("Ein Spiel mit dem Titel \"" + title + "\" existiert bereits.", "Spiel existiert bereits", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}

				if (_Edit)
				{
					Game game = Games.GameList[_Index];
					game.Title = title;
					game.ApplicationPath = textBoxApplicationPath.Text;
					game.Arguments = textBoxArguments.Text;
					game.ProcessName = textBoxProcessName.Text;
					// The GameList entry has already been changed in memory; this call writes it
					// to the file by its ID.
					Games.SaveGameStats(game.ID);
				}
				else
				{
					// Only a new game gets DateAdded. Editing leaves it and every field not shown
					// in this dialog unchanged.
					Games.AddGame(new Game
					{
						Title = title,
						ApplicationPath = textBoxApplicationPath.Text,
						Arguments = textBoxArguments.Text,
						ProcessName = textBoxProcessName.Text,
						DateAdded = DateTime.Now,
					});
				}

				Title = title;
				// Setting DialogResult closes the modal form. Abbrechen gets the same effect
				// through its designer-set DialogResult.
				DialogResult = DialogResult.OK;
			}
			catch (Exception ex)
			{
				// A failed save shows the error form and leaves the dialog open, with Title and
				// DialogResult not set.
				ErrorHandling.ToErrorForm(ex);
			}
		}

		#endregion // Events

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
			this.labelTitle = new System.Windows.Forms.Label();
			this.labelApplicationPath = new System.Windows.Forms.Label();
			this.labelArguments = new System.Windows.Forms.Label();
			this.labelProcessName = new System.Windows.Forms.Label();
			this.textBoxTitle = new System.Windows.Forms.TextBox();
			this.textBoxApplicationPath = new System.Windows.Forms.TextBox();
			this.textBoxArguments = new System.Windows.Forms.TextBox();
			this.textBoxProcessName = new System.Windows.Forms.TextBox();
			this.buttonBrowse = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelTitle
			// 
			this.labelTitle.AutoSize = true;
			this.labelTitle.Location = new System.Drawing.Point(12, 15);
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.Size = new System.Drawing.Size(30, 13);
			this.labelTitle.TabIndex = 0;
			this.labelTitle.Text = "Titel:";
			// 
			// textBoxTitle
			// 
			this.textBoxTitle.Location = new System.Drawing.Point(100, 12);
			this.textBoxTitle.Name = "textBoxTitle";
			this.textBoxTitle.Size = new System.Drawing.Size(372, 20);
			this.textBoxTitle.TabIndex = 1;
			// 
			// labelApplicationPath
			// 
			this.labelApplicationPath.AutoSize = true;
			this.labelApplicationPath.Location = new System.Drawing.Point(12, 41);
			this.labelApplicationPath.Name = "labelApplicationPath";
			this.labelApplicationPath.Size = new System.Drawing.Size(62, 13);
			this.labelApplicationPath.TabIndex = 2;
			this.labelApplicationPath.Text = "Anwendung:";
			// 
			// textBoxApplicationPath
			// 
			this.textBoxApplicationPath.Location = new System.Drawing.Point(100, 38);
			this.textBoxApplicationPath.Name = "textBoxApplicationPath";
			this.textBoxApplicationPath.Size = new System.Drawing.Size(276, 20);
			this.textBoxApplicationPath.TabIndex = 3;
			// 
			// buttonBrowse
			// 
			this.buttonBrowse.Location = new System.Drawing.Point(382, 36);
			this.buttonBrowse.Name = "buttonBrowse";
			this.buttonBrowse.Size = new System.Drawing.Size(90, 23);
			this.buttonBrowse.TabIndex = 4;
			this.buttonBrowse.Text = "Durchsuchen...";
			this.buttonBrowse.UseVisualStyleBackColor = true;
			this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
			// 
			// labelArguments
			// 
			this.labelArguments.AutoSize = true;
			this.labelArguments.Location = new System.Drawing.Point(12, 67);
			this.labelArguments.Name = "labelArguments";
			this.labelArguments.Size = new System.Drawing.Size(60, 13);
			this.labelArguments.TabIndex = 5;
			this.labelArguments.Text = "Argumente:";
			// 
			// textBoxArguments
			// 
			this.textBoxArguments.Location = new System.Drawing.Point(100, 64);
			this.textBoxArguments.Name = "textBoxArguments";
			this.textBoxArguments.Size = new System.Drawing.Size(372, 20);
			this.textBoxArguments.TabIndex = 6;
			// 
			// labelProcessName
			// 
			this.labelProcessName.AutoSize = true;
			this.labelProcessName.Location = new System.Drawing.Point(12, 93);
			this.labelProcessName.Name = "labelProcessName";
			this.labelProcessName.Size = new System.Drawing.Size(71, 13);
			this.labelProcessName.TabIndex = 7;
			this.labelProcessName.Text = "Prozessname:";
			// 
			// textBoxProcessName
			// 
			this.textBoxProcessName.Location = new System.Drawing.Point(100, 90);
			this.textBoxProcessName.Name = "textBoxProcessName";
			this.textBoxProcessName.Size = new System.Drawing.Size(372, 20);
			this.textBoxProcessName.TabIndex = 8;
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(301, 126);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 9;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(382, 126);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(90, 23);
			this.buttonCancel.TabIndex = 10;
			this.buttonCancel.Text = "Abbrechen";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// FormAddGame
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(484, 161);
			this.Controls.Add(this.labelTitle);
			this.Controls.Add(this.textBoxTitle);
			this.Controls.Add(this.labelApplicationPath);
			this.Controls.Add(this.textBoxApplicationPath);
			this.Controls.Add(this.buttonBrowse);
			this.Controls.Add(this.labelArguments);
			this.Controls.Add(this.textBoxArguments);
			this.Controls.Add(this.labelProcessName);
			this.Controls.Add(this.textBoxProcessName);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormAddGame";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "FormAddGame";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion // Module Generated Code
	}
}
