/*
 * Loads play sessions from the database, optionally keeping only those whose GameId is in a given
 * list, and passes single sessions to the database for saving.
 */
using System;
using System.Collections.Generic;

namespace SpielzeitManager
{
	static class Sessions
	{
		internal static List<Session> LoadSessions(bool grouped = false, List<int> allowedGames = null)
		{
			var loadedSessions = DatabaseEngine.LoadAllSessions(grouped);

			// Remove sessions not allowed
			if (allowedGames != null)
			{
				// A null list skips filtering, while an empty list removes every session. The
				// original order is kept; for example, allowed {2} keeps only sessions with GameId
				// 2.
				List<Session> allowedSessions = new List<Session>();

				foreach (var session in loadedSessions)
				{
					if (!allowedGames.Contains(session.GameId))
					{
						continue;
					}
					else
					{
						allowedSessions.Add(session);
					}
				}

				loadedSessions = allowedSessions;
			}

			return loadedSessions;
		}

		internal static void SaveSession(Session session)
		{
			DatabaseEngine.SaveSession(session);
		}
	}

	sealed class Session
	{
		#region Properties

		internal int ID { get; set; }

		internal int GameId { get; set; }

		internal DateTime Date { get; set; }

		internal long Time { get; set; }

		#endregion //Properties
	}
}
