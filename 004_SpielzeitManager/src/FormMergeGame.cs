/*
 * Dialog for one game, given by its index in Games.GameList, whose combo box lists the titles of
 * all other games. On merge the chosen title is looked up back to an index and passed, after the
 * fixed index, to Games.MergeGames, and setting DialogResult.OK then closes the dialog. Abbrechen
 * carries DialogResult.Cancel and closes without merging.
 */
using Valdalix.ErrorHandling;
using Valdalix.UI.Controls;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace SpielzeitManager
{
	/// <summary>
	/// Dialog that merges another game into the game at an index of Games.GameList.
	/// Zusammenführen merges and closes it with DialogResult.OK.
	/// </summary>
	public class FormMergeGame : Form
	{
		#region Member Variables

		private int _Index;

		private Label labelGame;
		private Label labelGameTitle;
		private Label labelOtherGame;
		private Label labelHint;
		private AdvancedComboBox comboBoxOtherGame;
		private Button buttonMerge;
		private Button buttonCancel;

		private IContainer components = null;

		#endregion // Member Variables

		#region Constructor

		// Initialisieren ***************************************************************
		public FormMergeGame(int index)
		{
			InitializeComponent();
			Text = "Spiel zusammenführen";
			_Index = index;

			// The index is used on the list directly, so it must be in range when the dialog is
			// built.
			labelGameTitle.Text = Games.GameList[_Index].Title;
			for (int i = 0; i < Games.GameList.Count; i++)
			{
				if (i != _Index) comboBoxOtherGame.Items.Add(Games.GameList[i].Title);
			}
		}

		#endregion // Constructor

		#region Events

		private void buttonMerge_Click(object sender, EventArgs e)
		{
			try
			{
				if (comboBoxOtherGame.SelectedItem == null)
				{
					MessageBox.Show("Bitte ein Spiel zum Zusammenführen auswählen.", "Kein Spiel ausgewählt", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}

				// Combo positions differ from list positions once past the skipped game (with
				// _Index 1, item 1 is game 2), hence the lookup by title.
				int otherIndex = Games.GetIndexOfGameListByGameTitle(comboBoxOtherGame.SelectedItem.ToString());
				Games.MergeGames(_Index, otherIndex);
				// Not reached if MergeGames throws, so the dialog then stays open.
				DialogResult = DialogResult.OK;
			}
			catch (Exception ex)
			{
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
			this.labelGame = new System.Windows.Forms.Label();
			this.labelGameTitle = new System.Windows.Forms.Label();
			this.labelOtherGame = new System.Windows.Forms.Label();
			this.labelHint = new System.Windows.Forms.Label();
			this.comboBoxOtherGame = new Valdalix.UI.Controls.AdvancedComboBox();
			this.buttonMerge = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelGame
			// 
			this.labelGame.AutoSize = true;
			this.labelGame.Location = new System.Drawing.Point(12, 15);
			this.labelGame.Name = "labelGame";
			this.labelGame.Size = new System.Drawing.Size(34, 13);
			this.labelGame.TabIndex = 0;
			this.labelGame.Text = "Spiel:";
			// 
			// labelGameTitle
			// 
			this.labelGameTitle.AutoSize = true;
			this.labelGameTitle.Font = new System.Drawing.Font(this.Font, System.Drawing.FontStyle.Bold);
			this.labelGameTitle.Location = new System.Drawing.Point(135, 15);
			this.labelGameTitle.Name = "labelGameTitle";
			this.labelGameTitle.Size = new System.Drawing.Size(0, 13);
			this.labelGameTitle.TabIndex = 1;
			// 
			// labelOtherGame
			// 
			this.labelOtherGame.AutoSize = true;
			this.labelOtherGame.Location = new System.Drawing.Point(12, 43);
			this.labelOtherGame.Name = "labelOtherGame";
			this.labelOtherGame.Size = new System.Drawing.Size(102, 13);
			this.labelOtherGame.TabIndex = 2;
			this.labelOtherGame.Text = "Zusammenführen mit:";
			// 
			// comboBoxOtherGame
			// 
			this.comboBoxOtherGame.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxOtherGame.Location = new System.Drawing.Point(135, 40);
			this.comboBoxOtherGame.Name = "comboBoxOtherGame";
			this.comboBoxOtherGame.Size = new System.Drawing.Size(337, 21);
			this.comboBoxOtherGame.TabIndex = 3;
			// 
			// labelHint
			// 
			this.labelHint.Location = new System.Drawing.Point(12, 72);
			this.labelHint.Name = "labelHint";
			this.labelHint.Size = new System.Drawing.Size(460, 30);
			this.labelHint.TabIndex = 4;
			this.labelHint.Text = "Spielzeit und Sitzungen des zweiten Spiels werden übernommen, danach wird es gelöscht.";
			// 
			// buttonMerge
			// 
			this.buttonMerge.Location = new System.Drawing.Point(276, 108);
			this.buttonMerge.Name = "buttonMerge";
			this.buttonMerge.Size = new System.Drawing.Size(100, 23);
			this.buttonMerge.TabIndex = 5;
			this.buttonMerge.Text = "Zusammenführen";
			this.buttonMerge.UseVisualStyleBackColor = true;
			this.buttonMerge.Click += new System.EventHandler(this.buttonMerge_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(382, 108);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(90, 23);
			this.buttonCancel.TabIndex = 6;
			this.buttonCancel.Text = "Abbrechen";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// FormMergeGame
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(484, 143);
			this.Controls.Add(this.labelGame);
			this.Controls.Add(this.labelGameTitle);
			this.Controls.Add(this.labelOtherGame);
			this.Controls.Add(this.comboBoxOtherGame);
			this.Controls.Add(this.labelHint);
			this.Controls.Add(this.buttonMerge);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormMergeGame";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "FormMergeGame";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion // Module Generated Code
	}
}
