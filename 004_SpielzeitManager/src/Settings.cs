using System;
using System.IO;
using Valdalix.IO.ConfigFiles;

namespace SpielzeitManager
{
	/// <summary>
	/// The program's settings. The paths of the log, settings file and SQLite browser and the
	/// update server come from AppConfig, the rest from the settings file (LoadSettings).
	/// </summary>
	static class Settings
	{
		#region Properties

		internal static string LogFileGeneral { get; set; }

		internal static string SettingsFile { get; set; }

		internal static string SQLiteBrowser { get; set; }

		/// <summary>
		/// Address of the update server, which serves /downloads/spielzeitmanager/.
		/// </summary>
		internal static string UpdateServer { get; set; }

		internal static string GamestatsFile { get; set; }

		internal static string TitleOnStartup { get; set; }

		internal static bool AdvancedFeatures { get; set; }

		/// <summary>
		/// Minutes between automatic saves, -1 is off.
		/// </summary>
		internal static int AutoSave { get; set; }

		internal static bool AutoUpdateSearch { get; set; }

		internal static bool CheckDbVersion { get; set; }

		internal static string EndScript { get; set; }

		internal static bool ExitAppAfterSession { get; set; }

		internal static int ExitAppAfterSessionCounter { get; set; }

		internal static bool ExitAppAfterSessionOnlyArgsStart { get; set; }

		internal static bool ThousandsSeparator { get; set; }

		#endregion // Properties

		#region Methods

		/// <summary>
		/// Reads the settings from Settings.SettingsFile; missing values get their defaults.
		/// </summary>
		internal static void LoadSettings()
		{
			INIFile ini = new INIFile(SettingsFile);

			GamestatsFile = ini.GetValue("general", "database");
			if (string.IsNullOrWhiteSpace(GamestatsFile))
				GamestatsFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Examplesoft", "SpielzeitManager", "gamestats.db3");

			TitleOnStartup = ini.GetValue("startup", "titleOnStartup");
			AdvancedFeatures = GetBool(ini, "advancedFeatures", false);
			AutoSave = GetInt(ini, "autoSave", 10);
			AutoUpdateSearch = GetBool(ini, "autoUpdateSearch", true);
			CheckDbVersion = GetBool(ini, "checkDbVersion", true);
			EndScript = ini.GetValue("general", "endScript");
			ExitAppAfterSession = GetBool(ini, "exitAppAfterSession", false);
			ExitAppAfterSessionCounter = GetInt(ini, "exitAppAfterSessionCounter", 10);
			ExitAppAfterSessionOnlyArgsStart = GetBool(ini, "exitAppAfterSessionOnlyArgsStart", true);
			ThousandsSeparator = GetBool(ini, "thousandsSeparator", true);
		}

		private static bool GetBool(INIFile ini, string key, bool defaultValue)
		{
			string value = ini.GetValue("general", key, true);
			return value == null ? defaultValue : value == "true";
		}

		private static int GetInt(INIFile ini, string key, int defaultValue)
		{
			int value;
			return int.TryParse(ini.GetValue("general", key), out value) ? value : defaultValue;
		}

		#endregion // Methods
	}
}
