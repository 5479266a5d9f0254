namespace SpielzeitManager
{
	/// <summary>
	/// Name, version and build of the program and the database version it expects.
	/// </summary>
	static class Info
	{
		#region Properties

		internal static readonly string ApplicationName = "SpielzeitManager";

		internal static readonly string ApplicationVersion = "3.0.0";

		/// <summary>
		/// Compared with the server's buildstring by the update check.
		/// </summary>
		internal static readonly long BuildString = 300;

		/// <summary>
		/// "final" or "beta"
		/// </summary>
		internal static readonly string CurrentRelease = "final";

		/// <summary>
		/// Compared with DatabaseEngine.GetDatabaseVersion().
		/// </summary>
		internal static readonly long DatabaseVersion = 1;

		#endregion // Properties
	}
}
