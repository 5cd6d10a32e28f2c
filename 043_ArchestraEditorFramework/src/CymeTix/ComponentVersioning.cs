namespace CymeTix
{
	/// <summary>
	/// Versions are four-digit zero-padded strings; parsing one as a number drops the zeros, e.g.
	/// "0082" becomes 82.
	/// </summary>
	public sealed class ComponentVersioning
	{
		/// <summary>
		/// Main build major/minor version
		/// </summary>
		public const string ComponentVersion = "0082";

		/// <summary>
		/// Product maintenance release version
		/// </summary>
		public const string ComponentMaintenanceVersion = "0000";
		
		/// <summary>
		/// Namespace for this project
		/// </summary>
		public const string ComponentName = "UserDefinedEditor";

		/// <summary>
		/// Private constructor so nobody can instantiate this class
		/// </summary>
		private ComponentVersioning()
		{
		}
	}
}
