using System;
using System.IO;

namespace SpielzeitManager
{
	static class Logging
	{
		#region Properties

		internal const string Debug = "DEBUG";

		internal const string Info = "INFO";

		internal const string Warn = "WARN";

		internal const string Error = "ERROR";

		#endregion // Properties

		#region Methods

		/// <summary>
		/// Appends a dated line to Settings.LogFileGeneral.
		/// </summary>
		internal static void LogGeneral(string level, string text)
		{
			try
			{
				File.AppendAllText(Settings.LogFileGeneral, string.Format("{0:yyyy-MM-dd HH:mm:ss} [{1}] {2}{3}", DateTime.Now, level, text, Environment.NewLine));
			}
			catch (Exception) { } // Logging must never stop the program.
		}

		#endregion // Methods
	}
}
