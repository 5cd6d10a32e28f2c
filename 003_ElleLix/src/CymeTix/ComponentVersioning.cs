namespace CymeTix
{
	/// <summary>
	/// Build version of Client Database component
	/// This value will be converted during
	/// the official build system run.
	/// </summary>
	internal sealed class ComponentVersioning {
	    /// <summary>
	    /// The versions are four-digit strings, so leading zeros are kept.
	    /// </summary>
	    public const string ComponentVersion = "0103";
        public const string ComponentMaintenanceVersion = "0000";
	    public const string ComponentName = "Database";

	    /// <summary>
	    /// Private constructor
	    /// </summary>
	    private ComponentVersioning() {}
	}
}
