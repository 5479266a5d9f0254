/*
 * Session history window. Both the game combo box and the grouping check box call LoadHistory,
 * which asks Sessions.LoadSessions for the filtered list and rebuilds the list view. The combo
 * entries follow the order of Games.GameList, so a selected index maps back to a game ID.
 */
using Valdalix.ErrorHandling;
using Valdalix.UI.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace SpielzeitManager
{
	/// <summary>
	/// Lists the played sessions, newest first, for all games or one game, single or added up
	/// per game and day.
	/// </summary>
	public class FormGameHistory : Form
	{
		#region Member Variables

		private CheckBox checkBoxGrouped;
		private Label labelGame;
		private AdvancedComboBox comboBoxGame;
		private ListView listViewSessions;
		private ColumnHeader columnHeaderDate;
		private ColumnHeader columnHeaderGame;
		private ColumnHeader columnHeaderTime;
		private Button buttonClose;

		private IContainer components = null;

		#endregion // Member Variables

		#region Constructor

		// Initialisieren ***************************************************************
		public FormGameHistory()
		{
			InitializeComponent();
			Text = "Spielverlauf";

			// Entry 0 is "Alle Spiele", entry i is Games.GameList[i - 1].
			comboBoxGame.Items.Add("Alle Spiele");
			foreach (Game game in Games.GameList) comboBoxGame.Items.Add(game.Title);
			// Selecting the first entry raises SelectedIndexChanged and so loads the list.
			comboBoxGame.SelectedIndex = 0;
		}

		#endregion // Constructor

		#region Events

		private void Filter_Changed(object sender, EventArgs e)
		{
			LoadHistory();
		}

		private void buttonClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		#endregion // Events

		#region Methods

		private void LoadHistory()
		{
			try
			{
				// null asks for all games. Otherwise the list holds the selected game's ID; for
				// example, combo index 3 picks Games.GameList[2].
				List<int> allowedGames = null;
				if (comboBoxGame.SelectedIndex > 0)
					allowedGames = new List<int> { Games.GameList[comboBoxGame.SelectedIndex - 1].ID };

				List<Session> sessions = Sessions.LoadSessions(checkBoxGrouped.Checked, allowedGames);

				// BeginUpdate and EndUpdate keep the view from redrawing after each added row.
				listViewSessions.BeginUpdate();
				listViewSessions.Items.Clear();
				foreach (Session session in sessions)
				{
					// Grouped sessions carry only the day.
					string date = checkBoxGrouped.Checked ? session.Date.ToShortDateString() : session.Date.ToString("g");
					// The title is looked up for each row by its game ID, and the stored time is
					// shown with the unit Minuten.
					listViewSessions.Items.Add(new ListViewItem(new string[] {
						date,
						Games.GetGameTitleByGameId(session.GameId),
						session.Time.ToString() + " Minuten" }));
				}
				listViewSessions.EndUpdate();
			}
			catch (Exception ex)
			{
				// Load errors are shown in the error form, and the window stays open.
				ErrorHandling.ToErrorForm(ex);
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
			this.checkBoxGrouped = new System.Windows.Forms.CheckBox();
			this.labelGame = new System.Windows.Forms.Label();
			this.comboBoxGame = new Valdalix.UI.Controls.AdvancedComboBox();
			this.listViewSessions = new System.Windows.Forms.ListView();
			this.columnHeaderDate = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderGame = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderTime = new System.Windows.Forms.ColumnHeader();
			this.buttonClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelGame
			// 
			this.labelGame.AutoSize = true;
			this.labelGame.Location = new System.Drawing.Point(12, 16);
			this.labelGame.Name = "labelGame";
			this.labelGame.Size = new System.Drawing.Size(34, 13);
			this.labelGame.TabIndex = 0;
			this.labelGame.Text = "Spiel:";
			// 
			// comboBoxGame
			// 
			this.comboBoxGame.FormattingEnabled = true;
			this.comboBoxGame.Location = new System.Drawing.Point(56, 12);
			this.comboBoxGame.Name = "comboBoxGame";
			this.comboBoxGame.Size = new System.Drawing.Size(230, 21);
			this.comboBoxGame.TabIndex = 1;
			this.comboBoxGame.SelectedIndexChanged += new System.EventHandler(this.Filter_Changed);
			// 
			// checkBoxGrouped
			// 
			this.checkBoxGrouped.AutoSize = true;
			this.checkBoxGrouped.Location = new System.Drawing.Point(302, 14);
			this.checkBoxGrouped.Name = "checkBoxGrouped";
			this.checkBoxGrouped.Size = new System.Drawing.Size(150, 17);
			this.checkBoxGrouped.TabIndex = 2;
			this.checkBoxGrouped.Text = "Nach Tag zusammenfassen";
			this.checkBoxGrouped.UseVisualStyleBackColor = true;
			this.checkBoxGrouped.CheckedChanged += new System.EventHandler(this.Filter_Changed);
			// 
			// listViewSessions
			// 
			this.listViewSessions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.listViewSessions.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnHeaderDate,
			this.columnHeaderGame,
			this.columnHeaderTime});
			this.listViewSessions.FullRowSelect = true;
			this.listViewSessions.GridLines = true;
			this.listViewSessions.HideSelection = false;
			this.listViewSessions.Location = new System.Drawing.Point(12, 44);
			this.listViewSessions.MultiSelect = false;
			this.listViewSessions.Name = "listViewSessions";
			this.listViewSessions.Size = new System.Drawing.Size(470, 306);
			this.listViewSessions.TabIndex = 3;
			this.listViewSessions.UseCompatibleStateImageBehavior = false;
			this.listViewSessions.View = System.Windows.Forms.View.Details;
			// 
			// columnHeaderDate
			// 
			this.columnHeaderDate.Text = "Datum";
			this.columnHeaderDate.Width = 110;
			// 
			// columnHeaderGame
			// 
			this.columnHeaderGame.Text = "Spiel";
			this.columnHeaderGame.Width = 245;
			// 
			// columnHeaderTime
			// 
			this.columnHeaderTime.Text = "Spielzeit";
			this.columnHeaderTime.Width = 90;
			// 
			// buttonClose
			// 
			this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonClose.Location = new System.Drawing.Point(407, 356);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(75, 23);
			this.buttonClose.TabIndex = 4;
			this.buttonClose.Text = "Schließen";
			this.buttonClose.UseVisualStyleBackColor = true;
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
			// 
			// FormGameHistory
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonClose;
			this.ClientSize = new System.Drawing.Size(494, 391);
			this.Controls.Add(this.labelGame);
			this.Controls.Add(this.comboBoxGame);
			this.Controls.Add(this.checkBoxGrouped);
			this.Controls.Add(this.listViewSessions);
			this.Controls.Add(this.buttonClose);
			this.MinimizeBox = false;
			this.Name = "FormGameHistory";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "FormGameHistory";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion // Module Generated Code
	}
}
