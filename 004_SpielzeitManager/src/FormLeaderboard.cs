/*
 * Fills a details ListView once, from the Load handler, with every game of Games.GameList ranked
 * by descending TimeTotal, one row of rank, title and formatted time per game. An exception while
 * filling goes to ErrorHandling.ToErrorForm, so the form still opens, possibly with fewer rows.
 * The close button and Escape, through CancelButton, both end it.
 */
using Valdalix.ErrorHandling;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace SpielzeitManager
{
	/// <summary>
	/// Shows all games (hidden ones too) ranked by their total playing time.
	/// </summary>
	public class FormLeaderboard : Form
	{
		#region Member Variables

		private ListView listViewLeaderboard;
		private ColumnHeader columnHeaderRank;
		private ColumnHeader columnHeaderTitle;
		private ColumnHeader columnHeaderTime;
		private Button buttonClose;

		private IContainer components = null;

		#endregion // Member Variables

		#region Constructor

		// Initialisieren ***************************************************************
		public FormLeaderboard()
		{
			InitializeComponent();
			// Set after InitializeComponent, which would otherwise leave the designer caption.
			Text = "Rangliste";
		}

		#endregion // Constructor

		#region Events

		private void FormLeaderboard_Load(object sender, EventArgs e)
		{
			try
			{
				LoadLeaderboard();
			}
			catch (Exception ex)
			{
				ErrorHandling.ToErrorForm(ex);
			}
		}

		private void buttonClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		#endregion // Events

		#region Methods

		private void LoadLeaderboard()
		{
			// "N0" groups digits without decimals, so 12345 shows as 12,345 in an English culture,
			// while the empty format prints 12345.
			string format = Settings.ThousandsSeparator ? "N0" : "";
			int rank = 1;

			// OrderByDescending is stable, so games with the same time keep their order by title.
			foreach (Game game in Games.GameList.OrderByDescending(g => g.TimeTotal))
			{
				// Same display as FormMain: whole hours from 60 minutes on, otherwise minutes.
				string time = game.TimeTotal >= 60 ?
					(game.TimeTotal / 60).ToString(format) + " Stunden" :
					game.TimeTotal.ToString(format) + " Minuten";

				listViewLeaderboard.Items.Add(new ListViewItem(new string[] { rank.ToString(), game.Title, time }));
				// Ranks are plain positions, so two games with equal time still get ranks 1 and 2.
				rank++;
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
			this.listViewLeaderboard = new System.Windows.Forms.ListView();
			this.columnHeaderRank = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderTitle = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderTime = new System.Windows.Forms.ColumnHeader();
			this.buttonClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// listViewLeaderboard
			// 
			this.listViewLeaderboard.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.listViewLeaderboard.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnHeaderRank,
			this.columnHeaderTitle,
			this.columnHeaderTime});
			this.listViewLeaderboard.FullRowSelect = true;
			this.listViewLeaderboard.GridLines = true;
			this.listViewLeaderboard.HideSelection = false;
			this.listViewLeaderboard.Location = new System.Drawing.Point(12, 12);
			this.listViewLeaderboard.MultiSelect = false;
			this.listViewLeaderboard.Name = "listViewLeaderboard";
			this.listViewLeaderboard.Size = new System.Drawing.Size(410, 308);
			this.listViewLeaderboard.TabIndex = 0;
			this.listViewLeaderboard.UseCompatibleStateImageBehavior = false;
			this.listViewLeaderboard.View = System.Windows.Forms.View.Details;
			// 
			// columnHeaderRank
			// 
			this.columnHeaderRank.Text = "Platz";
			this.columnHeaderRank.Width = 50;
			// 
			// columnHeaderTitle
			// 
			this.columnHeaderTitle.Text = "Titel";
			this.columnHeaderTitle.Width = 235;
			// 
			// columnHeaderTime
			// 
			this.columnHeaderTime.Text = "Spielzeit";
			this.columnHeaderTime.Width = 100;
			// 
			// buttonClose
			// 
			this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonClose.Location = new System.Drawing.Point(347, 326);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(75, 23);
			this.buttonClose.TabIndex = 1;
			this.buttonClose.Text = "Schließen";
			this.buttonClose.UseVisualStyleBackColor = true;
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
			// 
			// FormLeaderboard
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonClose;
			this.ClientSize = new System.Drawing.Size(434, 361);
			this.Controls.Add(this.listViewLeaderboard);
			this.Controls.Add(this.buttonClose);
			this.MinimizeBox = false;
			this.Name = "FormLeaderboard";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "FormLeaderboard";
			this.Load += new System.EventHandler(this.FormLeaderboard_Load);
			this.ResumeLayout(false);

		}

		#endregion // Module Generated Code
	}
}
