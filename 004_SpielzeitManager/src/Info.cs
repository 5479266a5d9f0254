namespace SpielzeitManager
{
	/// <summary>
	/// Name, version and build of the program and the database version it expects.
	/// </summary>
	static class Info
	{
		#region Properties

		internal const string ApplicationName = "SpielzeitManager";

		internal const string ApplicationVersion = "3.0.0";

		/// <summary>
		/// Compared with the server's buildstring by the update check.
		/// </summary>
		internal const long BuildString = 300;

		/// <summary>
		/// "final" or "beta"
		/// </summary>
		internal const string CurrentRelease = "final";

		/// <summary>
		/// Compared with DatabaseEngine.GetDatabaseVersion().
		/// </summary>
		internal const long DatabaseVersion = 1;

		#endregion // Properties
	}
}
