using System;
using System.IO;
using System.Windows.Forms;

namespace SpielzeitManager
{
	static class Program
	{
		#region Methods

		/// <summary>
		/// The start: reads the configuration and settings, makes sure there is a statistics file
		/// and opens the main window. args[0] may name a game's ID or title to start.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);

			new AppConfig().LoadConfig();
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(Settings.LogFileGeneral)));
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(Settings.SettingsFile)));
			Settings.LoadSettings();
			Wine.CheckForWineEnvironment();

			string dataFolder = Path.GetDirectoryName(Path.GetFullPath(Settings.GamestatsFile));
			Directory.CreateDirectory(dataFolder);

			if (!File.Exists(Settings.GamestatsFile))
			{
				// An old XML statistics file in the data folder is moved into the new database.
				string legacyFile = Path.Combine(dataFolder, "gamestats.xml");
				if (File.Exists(legacyFile)) new FormLegacyImport(legacyFile, Settings.GamestatsFile).ShowDialog();
				else DatabaseEngine.CreateDatabase(Settings.GamestatsFile);
			}

			Application.Run(new FormMain(args));
		}

		#endregion // Methods
	}
}
