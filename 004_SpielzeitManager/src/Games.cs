using System;
using System.Collections.Generic;
using System.IO;

namespace SpielzeitManager
{
	/// <summary>
	/// The games of the statistics file. GameList is kept in the order of the database (by title);
	/// every change is written to the database at once.
	/// </summary>
	static class Games
	{
		#region Properties

		internal static List<Game> GameList { get; private set; } = new List<Game>();

		#endregion // Properties

		#region Methods

		internal static void Load()
		{
			GameList = DatabaseEngine.LoadGames();
		}

		/// <summary>
		/// Titles are compared without case and surrounding spaces, so a title from the list box
		/// (with its leading space) is found as well.
		/// </summary>
		internal static bool CheckIfGameExists(string title)
		{
			return GameList.Exists(game => string.Equals(game.Title.Trim(), title.Trim(), StringComparison.OrdinalIgnoreCase));
		}

		internal static void AddGame(Game game)
		{
			DatabaseEngine.AddGame(game);
			GameList.Add(game);
		}

		/// <summary>
		/// Removes the game with all its sessions.
		/// </summary>
		internal static void DeleteGame(int index)
		{
			DatabaseEngine.DeleteGame(GameList[index].ID);
			GameList.RemoveAt(index);
		}

		/// <summary>
		/// The other game's playing time and sessions go into the game at index, which keeps the
		/// longest session, the earliest date added and the latest date played; the other game is
		/// removed from the database. GameList keeps both until the next Load, so the index of the
		/// game stays valid for the caller.
		/// </summary>
		internal static void MergeGames(int index, int otherIndex)
		{
			Game game = GameList[index];
			Game other = GameList[otherIndex];

			game.TimeTotal += other.TimeTotal;
			if (other.TimeInRow > game.TimeInRow) game.TimeInRow = other.TimeInRow;
			if (other.DateAdded < game.DateAdded) game.DateAdded = other.DateAdded;
			if (other.DateLastPlayed > game.DateLastPlayed) game.DateLastPlayed = other.DateLastPlayed;

			DatabaseEngine.MoveSessions(other.ID, game.ID);
			DatabaseEngine.UpdateGame(game);
			DatabaseEngine.DeleteGame(other.ID);
		}

		/// <returns>The title, or an empty string when no game has the ID.</returns>
		internal static string GetGameTitleByGameId(int gameId)
		{
			Game game = GameList.Find(g => g.ID == gameId);
			return game == null ? string.Empty : game.Title;
		}

		internal static int GetIndexOfGameListByGameTitle(string title)
		{
			return GameList.FindIndex(game => game.Title == title);
		}

		/// <summary>
		/// Path of the game's icon for shortcuts, in the folder "icons" beside the statistics file.
		/// </summary>
		internal static string GetIconPath(int gameId)
		{
			string iconFolder = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(Settings.GamestatsFile)), "icons");
			Directory.CreateDirectory(iconFolder);
			return Path.Combine(iconFolder, gameId + ".ico");
		}

		internal static void OpenOnIGDB(string title)
		{
			System.Diagnostics.Process.Start("https://www.igdb.com/search?type=1&q=" + Uri.EscapeDataString(title));
		}

		/// <summary>
		/// Writes the game's values from GameList to the database.
		/// </summary>
		internal static void SaveGameStats(int gameId)
		{
			DatabaseEngine.UpdateGame(GameList.Find(game => game.ID == gameId));
		}

		internal static void UpdateCover(int index, string coverPath)
		{
			GameList[index].Cover = coverPath;
			DatabaseEngine.UpdateGame(GameList[index]);
		}

		internal static void UpdateHiddenState(int index, bool hidden)
		{
			GameList[index].Hidden = hidden;
			DatabaseEngine.UpdateGame(GameList[index]);
		}

		/// <summary>
		/// Without a selected game (index -1) nothing is saved; the placeholder "Notizen..." is
		/// saved as no notes.
		/// </summary>
		internal static void UpdateNotes(int index, string notes)
		{
			if (index < 0 || index >= GameList.Count) return;
			if (notes == "Notizen...") notes = string.Empty;
			if (notes == (GameList[index].Notes ?? string.Empty)) return;

			GameList[index].Notes = notes;
			DatabaseEngine.UpdateGame(GameList[index]);
		}

		#endregion // Methods
	}

	sealed class Game
	{
		#region Properties

		internal int ID { get; set; }

		internal string Title { get; set; }

		/// <summary>
		/// Minutes
		/// </summary>
		internal long TimeTotal { get; set; }

		/// <summary>
		/// Longest session in minutes
		/// </summary>
		internal long TimeInRow { get; set; }

		internal DateTime DateAdded { get; set; }

		internal DateTime DateLastPlayed { get; set; }

		internal string ApplicationPath { get; set; }

		internal string Arguments { get; set; }

		internal string ProcessName { get; set; }

		internal string Cover { get; set; }

		internal string Notes { get; set; }

		internal bool Hidden { get; set; }

		internal string ScriptStart { get; set; }

		internal string ScriptEnd { get; set; }

		internal bool ScriptWaitForExit { get; set; }

		/// <summary>
		/// null when no savegame backup is configured
		/// </summary>
		internal SavegameConfig SavegameConfig { get; set; }

		#endregion // Properties
	}
}
