using System;
using System.IO;

namespace SpielzeitManager
{
	static class Savegames
	{
		#region Methods

		/// <summary>
		/// Copies the game's savegame folder into a new dated folder in its backup folder.
		/// </summary>
		/// <returns>"SUCCESS", "ERROR", or "NOCONFIG" when the game has no savegame configuration.</returns>
		internal static string CreateBackup(int index)
		{
			SavegameConfig config = Games.GameList[index].SavegameConfig;
			if (config == null || string.IsNullOrWhiteSpace(config.SavegameFolder) || string.IsNullOrWhiteSpace(config.BackupFolder)) return "NOCONFIG";

			try
			{
				CopyFolder(config.SavegameFolder, Path.Combine(config.BackupFolder, DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss")));
				Logging.LogGeneral(Logging.Info, "Savegame-Backup von " + Games.GameList[index].Title + " erstellt.");
				return "SUCCESS";
			}
			catch (Exception ex)
			{
				Logging.LogGeneral(Logging.Error, "Savegame-Backup von " + Games.GameList[index].Title + " fehlgeschlagen: " + ex.Message);
				return "ERROR";
			}
		}

		/// <summary>
		/// The backups made so far, newest first.
		/// </summary>
		internal static string[] GetBackups(int index)
		{
			SavegameConfig config = Games.GameList[index].SavegameConfig;
			if (config == null || !Directory.Exists(config.BackupFolder)) return new string[0];

			string[] backups = Directory.GetDirectories(config.BackupFolder);
			Array.Sort(backups);
			Array.Reverse(backups);
			return backups;
		}

		private static void CopyFolder(string source, string target)
		{
			// A missing savegame folder throws DirectoryNotFoundException.
			foreach (string folder in Directory.GetDirectories(source, "*", SearchOption.AllDirectories))
				Directory.CreateDirectory(target + folder.Substring(source.Length));

			Directory.CreateDirectory(target);
			foreach (string file in Directory.GetFiles(source, "*", SearchOption.AllDirectories))
				File.Copy(file, target + file.Substring(source.Length), true);
		}

		#endregion // Methods
	}

	/// <summary>
	/// Where a game's savegames lie and where their backups go.
	/// </summary>
	sealed class SavegameConfig
	{
		#region Properties

		internal string SavegameFolder { get; set; }

		internal string BackupFolder { get; set; }

		#endregion // Properties
	}
}
