/*
 * Edits the start script, end script and wait flag of one game, given by its index in
 * Games.GameList. The constructor copies the game's values into the controls; OK writes them back
 * to the same Game object, stores them with Games.SaveGameStats by the game's ID and sets
 * DialogResult.OK. Abbrechen closes without touching the game. Both browse buttons share
 * BrowseScript, which fills whichever text box it is given.
 */
using Valdalix.ErrorHandling;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace SpielzeitManager
{
	/// <summary>
	/// Dialog for the start and end script of the game at an index of Games.GameList. OK saves
	/// them, Abbrechen closes without saving.
	/// </summary>
	public class FormScripts : Form
	{
		#region Member Variables

		private int _Index;

		private Label labelScriptStart;
		private Label labelScriptEnd;
		private TextBox textBoxScriptStart;
		private TextBox textBoxScriptEnd;
		private Button buttonBrowseScriptStart;
		private Button buttonBrowseScriptEnd;
		private CheckBox checkBoxWaitForExit;
		private Button buttonOK;
		private Button buttonCancel;

		private IContainer components = null;

		#endregion // Member Variables

		#region Constructor

		// Initialisieren ***************************************************************
		public FormScripts(int index)
		{
			InitializeComponent();
			_Index = index;

			Game game = Games.GameList[_Index];
			Text = "Skripte für " + game.Title;
			textBoxScriptStart.Text = game.ScriptStart;
			textBoxScriptEnd.Text = game.ScriptEnd;
			checkBoxWaitForExit.Checked = game.ScriptWaitForExit;
		}

		#endregion // Constructor

		#region Events

		private void buttonBrowseScriptStart_Click(object sender, EventArgs e)
		{
			BrowseScript(textBoxScriptStart);
		}

		private void buttonBrowseScriptEnd_Click(object sender, EventArgs e)
		{
			BrowseScript(textBoxScriptEnd);
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			try
			{
				Game game = Games.GameList[_Index];
				// Paths are stored as typed, untrimmed, and an empty box stores an empty string.
				game.ScriptStart = textBoxScriptStart.Text;
				game.ScriptEnd = textBoxScriptEnd.Text;
				game.ScriptWaitForExit = checkBoxWaitForExit.Checked;
				// All three properties are set before saving, so if the save throws, the dialog
				// stays open with the new values already on the Game object.
				Games.SaveGameStats(game.ID);
				DialogResult = DialogResult.OK;
			}
			catch (Exception ex)
			{
				ErrorHandling.ToErrorForm(ex);
			}
		}

		private void buttonCancel_Click(object sender, EventArgs e)
		{
			// Closing a modal dialog this way gives DialogResult.Cancel.
			Close();
		}

		#endregion // Events

		#region Methods

		private void BrowseScript(TextBox textBox)
		{
			using (OpenFileDialog dialog = new OpenFileDialog())
			{
				dialog.Title = "Skript auswählen";
				dialog.Filter = "Skripte (*.bat;*.cmd;*.ps1;*.exe)|*.bat;*.cmd;*.ps1;*.exe|Alle Dateien (*.*)|*.*";
				// A cancelled file dialog leaves the text box unchanged, and the using block
				// disposes the dialog either way.
				if (dialog.ShowDialog() == DialogResult.OK) textBox.Text = dialog.FileName;
			}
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
			this.labelScriptStart = new System.Windows.Forms.Label();
			this.labelScriptEnd = new System.Windows.Forms.Label();
			this.textBoxScriptStart = new System.Windows.Forms.TextBox();
			this.textBoxScriptEnd = new System.Windows.Forms.TextBox();
			this.buttonBrowseScriptStart = new System.Windows.Forms.Button();
			this.buttonBrowseScriptEnd = new System.Windows.Forms.Button();
			this.checkBoxWaitForExit = new System.Windows.Forms.CheckBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelScriptStart
			// 
			this.labelScriptStart.AutoSize = true;
			this.labelScriptStart.Location = new System.Drawing.Point(12, 15);
			this.labelScriptStart.Name = "labelScriptStart";
			this.labelScriptStart.Size = new System.Drawing.Size(64, 13);
			this.labelScriptStart.TabIndex = 0;
			this.labelScriptStart.Text = "Startskript:";
			// 
			// textBoxScriptStart
			// 
			this.textBoxScriptStart.Location = new System.Drawing.Point(100, 12);
			this.textBoxScriptStart.Name = "textBoxScriptStart";
			this.textBoxScriptStart.Size = new System.Drawing.Size(276, 20);
			this.textBoxScriptStart.TabIndex = 1;
			// 
			// buttonBrowseScriptStart
			// 
			this.buttonBrowseScriptStart.Location = new System.Drawing.Point(382, 10);
			this.buttonBrowseScriptStart.Name = "buttonBrowseScriptStart";
			this.buttonBrowseScriptStart.Size = new System.Drawing.Size(90, 23);
			this.buttonBrowseScriptStart.TabIndex = 2;
			this.buttonBrowseScriptStart.Text = "Durchsuchen...";
			this.buttonBrowseScriptStart.UseVisualStyleBackColor = true;
			this.buttonBrowseScriptStart.Click += new System.EventHandler(this.buttonBrowseScriptStart_Click);
			// 
			// labelScriptEnd
			// 
			this.labelScriptEnd.AutoSize = true;
			this.labelScriptEnd.Location = new System.Drawing.Point(12, 41);
			this.labelScriptEnd.Name = "labelScriptEnd";
			this.labelScriptEnd.Size = new System.Drawing.Size(60, 13);
			this.labelScriptEnd.TabIndex = 3;
			this.labelScriptEnd.Text = "Endskript:";
			// 
			// textBoxScriptEnd
			// 
			this.textBoxScriptEnd.Location = new System.Drawing.Point(100, 38);
			this.textBoxScriptEnd.Name = "textBoxScriptEnd";
			this.textBoxScriptEnd.Size = new System.Drawing.Size(276, 20);
			this.textBoxScriptEnd.TabIndex = 4;
			// 
			// buttonBrowseScriptEnd
			// 
			this.buttonBrowseScriptEnd.Location = new System.Drawing.Point(382, 36);
			this.buttonBrowseScriptEnd.Name = "buttonBrowseScriptEnd";
			this.buttonBrowseScriptEnd.Size = new System.Drawing.Size(90, 23);
			this.buttonBrowseScriptEnd.TabIndex = 5;
			this.buttonBrowseScriptEnd.Text = "Durchsuchen...";
			this.buttonBrowseScriptEnd.UseVisualStyleBackColor = true;
			this.buttonBrowseScriptEnd.Click += new System.EventHandler(this.buttonBrowseScriptEnd_Click);
			// 
			// checkBoxWaitForExit
			// 
			this.checkBoxWaitForExit.AutoSize = true;
			this.checkBoxWaitForExit.Location = new System.Drawing.Point(100, 66);
			this.checkBoxWaitForExit.Name = "checkBoxWaitForExit";
			this.checkBoxWaitForExit.Size = new System.Drawing.Size(220, 17);
			this.checkBoxWaitForExit.TabIndex = 6;
			this.checkBoxWaitForExit.Text = "Auf das Ende des Startskripts warten";
			this.checkBoxWaitForExit.UseVisualStyleBackColor = true;
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(301, 98);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 7;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Location = new System.Drawing.Point(382, 98);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(90, 23);
			this.buttonCancel.TabIndex = 8;
			this.buttonCancel.Text = "Abbrechen";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// FormScripts
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(484, 133);
			this.Controls.Add(this.labelScriptStart);
			this.Controls.Add(this.textBoxScriptStart);
			this.Controls.Add(this.buttonBrowseScriptStart);
			this.Controls.Add(this.labelScriptEnd);
			this.Controls.Add(this.textBoxScriptEnd);
			this.Controls.Add(this.buttonBrowseScriptEnd);
			this.Controls.Add(this.checkBoxWaitForExit);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormScripts";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "FormScripts";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion // Module Generated Code
	}
}
