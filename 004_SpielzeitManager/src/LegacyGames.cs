/*
 * Reads the old XML statistics file into a list of LegacyGame objects and passes each game to the
 * database engine for import. LegacyGame gives the XML shape of one entry.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace SpielzeitManager
{
	internal class LegacyGames
	{
		#region Methods

		internal List<LegacyGame> LoadLegacyGames(string legacyGamestatsFile)
		{
			XmlSerializer serializer =
			new XmlSerializer(typeof(List<LegacyGame>));

			// FileMode.Open throws if the file is missing. The finally block closes the stream
			// whether deserializing succeeds or fails.
			FileStream fs = new FileStream(legacyGamestatsFile, FileMode.Open);

			try
			{
				var legacyGamesList = (List<LegacyGame>)serializer.Deserialize(fs);

				// Writes the loaded list back out as XML to standard output before returning it.
				serializer.Serialize(System.Console.Out, legacyGamesList);

				return legacyGamesList;
			}
			finally
			{
				fs.Close();
			}
		}

		internal void ImportGame(LegacyGame legacyGame)
		{
			DatabaseEngine.ImportLegacyGame(legacyGame);
		}

		#endregion // Methods
	}

	/// <summary>
	/// XmlType makes each list item appear as a Game element, not LegacyGame.
	/// </summary>
	[XmlType("Game")]
	public sealed class LegacyGame
	{		
		#region Properties

		public string Title { get; set; }

		public long Time { get; set; }

		public long LongestTimeInRow { get; set; }
		
		public System.DateTime DateAdded { get; set; }

		public System.DateTime DateLastPlayed { get; set; }

		public string ApplicationPath { get; set; }

		public string Arguments { get; set; }

		public string ProcessName { get; set; }
		public string Script { get; set; }

		#endregion // Properties
	}
}
