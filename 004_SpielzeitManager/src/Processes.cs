using System.Diagnostics;
using System.IO;

namespace SpielzeitManager
{
	class Processes
	{
		#region Methods

		/// <summary>
		/// Names come as "game.exe"; the process name is compared without ".exe".
		/// </summary>
		internal bool CheckIfProcessIsRunningByName(string name)
		{
			if (string.IsNullOrWhiteSpace(name)) return false;

			string processName = name.EndsWith(".exe", System.StringComparison.OrdinalIgnoreCase) ? Path.GetFileNameWithoutExtension(name) : name;
			return Process.GetProcessesByName(processName).Length > 0;
		}

		#endregion // Methods
	}
}
