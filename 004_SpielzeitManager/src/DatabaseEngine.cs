/*
 * Reads and writes the games and sessions tables of the SQLite statistics file. Every call opens
 * its own connection through Open and disposes it before returning, so no connection or
 * transaction is shared between calls. Execute runs any statement with named parameters and
 * returns its scalar result. LoadGames and LoadAllSessions use readers to build Game and Session
 * objects. AddGame inserts only the title and then relies on UpdateGame, which binds GetValues
 * against GameColumns, to fill every other column.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;

namespace SpielzeitManager
{
	/// <summary>
	/// Access to the statistics file (SQLite). Works on Settings.GamestatsFile; values go in as
	/// parameters.
	/// </summary>
	static class DatabaseEngine
	{
		#region Member Variables

		/// <summary>
		/// Two tables in one string, run as a single command by CreateDatabase. No foreign key ties
		/// sessions.game_id to games.id, so DeleteGame and MoveSessions keep the two tables in step
		/// themselves. Flags are stored as INTEGER 0 or 1.
		/// </summary>
		private const string Schema =
			"CREATE TABLE games (id INTEGER PRIMARY KEY AUTOINCREMENT, title TEXT NOT NULL, time_total INTEGER NOT NULL DEFAULT 0, " +
			"time_in_row INTEGER NOT NULL DEFAULT 0, date_added DATETIME, date_last_played DATETIME, application_path TEXT, arguments TEXT, " +
			"process_name TEXT, cover TEXT, notes TEXT, hidden INTEGER NOT NULL DEFAULT 0, script_start TEXT, script_end TEXT, " +
			"script_wait_for_exit INTEGER NOT NULL DEFAULT 0, savegame_folder TEXT, backup_folder TEXT);" +
			"CREATE TABLE sessions (id INTEGER PRIMARY KEY AUTOINCREMENT, game_id INTEGER NOT NULL, date DATETIME NOT NULL, time INTEGER NOT NULL);";

		private const string GameColumns =
			"title = @title, time_total = @time_total, time_in_row = @time_in_row, date_added = @date_added, date_last_played = @date_last_played, " +
			"application_path = @application_path, arguments = @arguments, process_name = @process_name, cover = @cover, notes = @notes, " +
			"hidden = @hidden, script_start = @script_start, script_end = @script_end, script_wait_for_exit = @script_wait_for_exit, " +
			"savegame_folder = @savegame_folder, backup_folder = @backup_folder";

		#endregion // Member Variables

		#region Methods

		private static SQLiteConnection Open(string path = null)
		{
			// A null path falls back to the configured statistics file. Opening a path that does
			// not exist creates an empty file, which is how CreateDatabase gets its file.
			var connection = new SQLiteConnection("Data Source=" + (path ?? Settings.GamestatsFile));
			connection.Open();
			return connection;
		}

		/// <summary>
		/// Each dictionary key is a parameter name including the @. A null value is bound as
		/// DBNull.Value so the column gets SQL NULL. Several statements separated by semicolons run
		/// together. ExecuteScalar returns the first column of the first row, or null when no row
		/// comes back; the UPDATE, INSERT and DELETE callers ignore it.
		/// </summary>
		private static object Execute(string sql, Dictionary<string, object> values = null, string path = null)
		{
			using (var connection = Open(path))
			using (var command = new SQLiteCommand(sql, connection))
			{
				if (values != null)
					foreach (var value in values) command.Parameters.AddWithValue(value.Key, value.Value ?? DBNull.Value);
				return command.ExecuteScalar();
			}
		}

		/// <summary>
		/// Creates a new statistics file with the schema of Info.DatabaseVersion.
		/// </summary>
		internal static void CreateDatabase(string path)
		{
			Execute(Schema + "PRAGMA user_version = " + Info.DatabaseVersion + ";", null, path);
		}

		internal static long GetDatabaseVersion()
		{
			return (long)Execute("PRAGMA user_version;");
		}

		internal static List<Game> LoadGames()
		{
			var games = new List<Game>();

			// COLLATE NOCASE sorts titles ignoring ASCII case, so "abc" comes before "Abd".
			using (var connection = Open())
			using (var command = new SQLiteCommand("SELECT * FROM games ORDER BY title COLLATE NOCASE;", connection))
			using (var reader = command.ExecuteReader())
			{
				while (reader.Read())
				{
					var game = new Game();
					game.ID = Convert.ToInt32(reader["id"]);
					game.Title = (string)reader["title"];
					game.TimeTotal = Convert.ToInt64(reader["time_total"]);
					game.TimeInRow = Convert.ToInt64(reader["time_in_row"]);
					// A NULL date becomes DateTime.MinValue; GetValues turns that back into NULL
					// for date_last_played.
					game.DateAdded = reader["date_added"] as DateTime? ?? DateTime.MinValue;
					game.DateLastPlayed = reader["date_last_played"] as DateTime? ?? DateTime.MinValue;
					game.ApplicationPath = reader["application_path"] as string;
					game.Arguments = reader["arguments"] as string;
					game.ProcessName = reader["process_name"] as string;
					game.Cover = reader["cover"] as string;
					game.Notes = reader["notes"] as string;
					// Any nonzero stored value reads as true.
					game.Hidden = Convert.ToInt64(reader["hidden"]) != 0;
					game.ScriptStart = reader["script_start"] as string;
					game.ScriptEnd = reader["script_end"] as string;
					game.ScriptWaitForExit = Convert.ToInt64(reader["script_wait_for_exit"]) != 0;
					// A config is built only when savegame_folder holds non-blank text; otherwise
					// backup_folder is not read at all.
					if (!string.IsNullOrWhiteSpace(reader["savegame_folder"] as string))
						game.SavegameConfig = new SavegameConfig { SavegameFolder = (string)reader["savegame_folder"], BackupFolder = reader["backup_folder"] as string };
					games.Add(game);
				}
			}

			return games;
		}

		private static Dictionary<string, object> GetValues(Game game)
		{
			return new Dictionary<string, object>
			{
				{ "@id", game.ID }, { "@title", game.Title }, { "@time_total", game.TimeTotal }, { "@time_in_row", game.TimeInRow },
				{ "@date_added", game.DateAdded }, { "@date_last_played", game.DateLastPlayed == DateTime.MinValue ? (object)null : game.DateLastPlayed },
				{ "@application_path", game.ApplicationPath }, { "@arguments", game.Arguments }, { "@process_name", game.ProcessName },
				{ "@cover", game.Cover }, { "@notes", game.Notes }, { "@hidden", game.Hidden }, { "@script_start", game.ScriptStart },
				{ "@script_end", game.ScriptEnd }, { "@script_wait_for_exit", game.ScriptWaitForExit },
				{ "@savegame_folder", game.SavegameConfig?.SavegameFolder }, { "@backup_folder", game.SavegameConfig?.BackupFolder },
			};
		}

		/// <summary>
		/// Inserts the game and sets its new ID.
		/// </summary>
		internal static void AddGame(Game game)
		{
			// title is the only NOT NULL column without a default, so the row can be created with
			// it alone.
			Execute("INSERT INTO games (title) VALUES (@title);", new Dictionary<string, object> { { "@title", game.Title } });
			// AUTOINCREMENT gives each new row an id larger than any used before, so the largest
			// id is taken as the row just inserted.
			game.ID = Convert.ToInt32(Execute("SELECT MAX(id) FROM games;"));
			// Writes all the remaining fields, now that game.ID matches the new row.
			UpdateGame(game);
		}

		internal static void UpdateGame(Game game)
		{
			Execute("UPDATE games SET " + GameColumns + " WHERE id = @id;", GetValues(game));
		}

		/// <summary>
		/// Removes the game and its sessions.
		/// </summary>
		internal static void DeleteGame(int gameId)
		{
			Execute("DELETE FROM sessions WHERE game_id = @id; DELETE FROM games WHERE id = @id;", new Dictionary<string, object> { { "@id", gameId } });
		}

		internal static void MoveSessions(int fromGameId, int toGameId)
		{
			// Only the sessions rows change; neither game's row, nor its time_total, is touched.
			Execute("UPDATE sessions SET game_id = @to WHERE game_id = @from;", new Dictionary<string, object> { { "@from", fromGameId }, { "@to", toGameId } });
		}

		internal static void ImportLegacyGame(LegacyGame legacyGame)
		{
			// Goes through AddGame, so the legacy game gets a fresh ID. Script becomes
			// ScriptStart, and fields the legacy type lacks keep their Game defaults.
			AddGame(new Game
			{
				Title = legacyGame.Title,
				TimeTotal = legacyGame.Time,
				TimeInRow = legacyGame.LongestTimeInRow,
				DateAdded = legacyGame.DateAdded,
				DateLastPlayed = legacyGame.DateLastPlayed,
				ApplicationPath = legacyGame.ApplicationPath,
				Arguments = legacyGame.Arguments,
				ProcessName = legacyGame.ProcessName,
				ScriptStart = legacyGame.Script,
			});
		}

		internal static void SaveSession(Session session)
		{
			Execute("INSERT INTO sessions (game_id, date, time) VALUES (@game_id, @date, @time);",
				new Dictionary<string, object> { { "@game_id", session.GameId }, { "@date", session.Date }, { "@time", session.Time } });
		}

		/// <summary>
		/// All sessions, newest first. grouped adds up each game's sessions of a day into one.
		/// </summary>
		internal static List<Session> LoadAllSessions(bool grouped)
		{
			// date(date) cuts each timestamp to its day. All rows of one game on one day collapse
			// into a single row with the summed time and the smallest id. Example: sessions 10
			// (time 30) and 12 (time 45) of game 3 on the same day give one row with id 10 and
			// time 75.
			string sql = grouped
				? "SELECT MIN(id) AS id, game_id, date(date) AS date, SUM(time) AS time FROM sessions GROUP BY game_id, date(date) ORDER BY date DESC, id DESC;"
				: "SELECT id, game_id, date, time FROM sessions ORDER BY date DESC, id DESC;";
			var sessions = new List<Session>();

			using (var connection = Open())
			using (var command = new SQLiteCommand(sql, connection))
			using (var reader = command.ExecuteReader())
			{
				while (reader.Read())
				{
					// The invariant culture parses both the day-only string of the grouped query
					// and the stored full dates.
					sessions.Add(new Session
					{
						ID = Convert.ToInt32(reader["id"]),
						GameId = Convert.ToInt32(reader["game_id"]),
						Date = Convert.ToDateTime(reader["date"], System.Globalization.CultureInfo.InvariantCulture),
						Time = Convert.ToInt64(reader["time"]),
					});
				}
			}

			return sessions;
		}

		#endregion // Methods
	}
}
