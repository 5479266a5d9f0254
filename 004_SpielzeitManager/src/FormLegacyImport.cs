/*
 * Dialog that turns an older XML statistics file into a new database file. When the form is first
 * shown, it starts a worker thread that loads the legacy games and creates the database at the
 * target path. The worker points Settings.GamestatsFile at the new file and imports the games one
 * at a time, sending label and progress-bar updates back to the UI thread. The Weiter button stays
 * disabled until the import finishes; clicking it then returns OK.
 */
using Valdalix.ErrorHandling;
using System;
using System.ComponentModel;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace SpielzeitManager
{
	public class FormLegacyImport : Form
	{
		#region Member Variables

		private string _LegacyGamestatsFile;
		private string _GamestatsFile;

		private Button button1;

		private ProgressBar progressBar1;
		private Label labelStatus;

		private IContainer components = null;

		#endregion // Member Variables

		#region Constructor

		// Initialisieren ***************************************************************
		public FormLegacyImport(string legacyGamestatsFile, string gamestatsFile)
		{
			InitializeComponent();
			Text = "Importiere Daten aus älterer SpielzeitManager Statistikdatei (XML)";

			_LegacyGamestatsFile = legacyGamestatsFile;
			_GamestatsFile = gamestatsFile;
		}

		#endregion // Constructor

		#region Events

		private void FormLegacyImport_Shown(object sender, EventArgs e)
		{
			try
			{
				// The catch here only covers starting the thread; errors inside ImportGames are
				// handled in that method.
				var importThread = new Thread(ImportGames);
				importThread.Start();
			}
			catch (Exception ex)
			{
				ErrorHandling.ToErrorForm(ex, 
					"Fehler beim Datenimport", true);
			}
		}

		private void button1_Click(object sender, EventArgs e)
		{
			// On a modal dialog, setting DialogResult closes the form with that result.
			DialogResult = DialogResult.OK;
		}

		#endregion // Events

		#region Methods

		private void ImportGames()
		{
			try
			{
				// Every control access from the worker thread goes through Invoke, which runs the
				// delegate on the UI thread and waits for it to finish.
				this.Invoke(new MethodInvoker(delegate 
				{
					labelStatus.Text = "Lade Spiele aus alter Statistikdatei (XML)";
				}));
				LegacyGames games = new LegacyGames();
				
				var legacyGamesList = games.LoadLegacyGames(_LegacyGamestatsFile);

				this.Invoke(new MethodInvoker(delegate
				{
					labelStatus.Text = "Erstelle neue Statistikdatei";
				}));
				DatabaseEngine.CreateDatabase(_GamestatsFile);
				// This is set before the loop, so it already names the new file even if a later
				// import throws.
				Settings.GamestatsFile = _GamestatsFile;

				for(int i = 0; i < legacyGamesList.Count; i++)
				{
					// Invoke blocks until the delegate has run, so the captured i still holds this
					// iteration's value.
					this.Invoke(new MethodInvoker(delegate
					{
						labelStatus.Text = string.Format("Importiere Spiel {0} von {1}...", i + 1, legacyGamesList.Count);
					}));
					games.ImportGame(legacyGamesList[i]);
					progressBar1.Invoke(new MethodInvoker(delegate 
					{
						// Integer percentage, e.g. with 3 games: 1*100/3 = 33, then 66, then 100.
						progressBar1.Value = (i + 1) * 100 / legacyGamesList.Count;
					}));
				}

				// The second step to 100 also fills the bar when the list is empty and the loop
				// never runs.
				progressBar1.Invoke(new MethodInvoker(delegate
				{
					progressBar1.Value = 100;
				}));

				button1.Invoke(new MethodInvoker(delegate
				{
					// Reached only when the import succeeds; after an exception the button stays
					// disabled.
					button1.Enabled = true;
				}));
			}
			catch (Exception ex)
			{
				ErrorHandling.ToErrorForm(ex, 
					"Fehler beim Datenimport", true);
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
			this.button1 = new System.Windows.Forms.Button();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.labelStatus = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// button1
			// 
			this.button1.Enabled = false;
			this.button1.Location = new System.Drawing.Point(347, 59);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(75, 23);
			this.button1.TabIndex = 5;
			this.button1.Text = "Weiter";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// progressBar1
			// 
			this.progressBar1.Location = new System.Drawing.Point(12, 29);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(410, 23);
			this.progressBar1.TabIndex = 4;
			// 
			// labelStatus
			// 
			this.labelStatus.AutoSize = true;
			this.labelStatus.Location = new System.Drawing.Point(13, 13);
			this.labelStatus.Name = "labelStatus";
			this.labelStatus.Size = new System.Drawing.Size(70, 13);
			this.labelStatus.TabIndex = 3;
			this.labelStatus.Text = "Vorbereiten...";
			// 
			// FormLegacyImport
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(434, 94);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.progressBar1);
			this.Controls.Add(this.labelStatus);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormLegacyImport";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "FormLegacyImport";
			this.Shown += new System.EventHandler(this.FormLegacyImport_Shown);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion // Module Generated Code
	}

	
}
