/*
 * Fills the static Settings paths and update server address from the application's appSettings
 * section. Any configured value has its environment variables expanded before it is stored. A
 * missing key falls back to a built-in default: a path under the user's roaming application-data
 * folder, a fixed SQLite browser install path, or a fixed server address.
 */
using System;
using System.Configuration;

namespace SpielzeitManager
{
	public class AppConfig
	{
		#region Methods

		public void LoadConfig()
		{
			// Defaults are built by joining strings with backslashes, so they are Windows paths,
			// for example <AppData>\...\SpielzeitManager\settings.ini.
			string AppDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
			string AppDataLogFile = AppDataFolder + @"\Examplesoft\SpielzeitManager\SpielzeitManager.log";
			string AppDataSettingsFile = AppDataFolder + @"\Examplesoft\SpielzeitManager\settings.ini";
			string ProgramFilesSQLiteBrowser = @"C:\Program Files\DB Browser for SQLite\DB Browser for SQLite.exe";
			string UpdateServer = "https://updates.example";
			System.Collections.Specialized.NameValueCollection appSettings = ConfigurationManager.AppSettings;
			string value = appSettings["LogFileGeneral"];
			// A key that is absent (null) or set to an empty string counts as unset and selects
			// the default. Only configured values are expanded; defaults are stored unchanged.
			if (!string.IsNullOrEmpty(value))
				Settings.LogFileGeneral = Env.ReplaceEnvironmentVariables(value);
			else
				Settings.LogFileGeneral = AppDataLogFile;
			string settingsFileValue = appSettings["SettingsFile"];
			if (!string.IsNullOrEmpty(settingsFileValue))
				Settings.SettingsFile = Env.ReplaceEnvironmentVariables(settingsFileValue);
			else
				Settings.SettingsFile = AppDataSettingsFile;
			string SQLiteBrowserValue = appSettings["SQLiteBrowser"];
			if (!string.IsNullOrEmpty(SQLiteBrowserValue))
				Settings.SQLiteBrowser = Env.ReplaceEnvironmentVariables(SQLiteBrowserValue);
			else
				Settings.SQLiteBrowser = ProgramFilesSQLiteBrowser;
			string updateServerValue = appSettings["UpdateServer"];
			if (!string.IsNullOrEmpty(updateServerValue))
				Settings.UpdateServer = Env.ReplaceEnvironmentVariables(updateServerValue);
			else
				Settings.UpdateServer = UpdateServer;
		}

		#endregion // Methods
	}
}
