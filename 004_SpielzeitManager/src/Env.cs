using System;

namespace SpielzeitManager
{
	static class Env
	{
		#region Methods

		/// <summary>
		/// Replaces environment variables such as %APPDATA% in a configured path.
		/// </summary>
		internal static string ReplaceEnvironmentVariables(string value)
		{
			return Environment.ExpandEnvironmentVariables(value);
		}

		#endregion // Methods
	}
}
