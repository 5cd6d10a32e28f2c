using System.Runtime.InteropServices;

/// <summary>
/// Field order and string marshalling mirror the native network resource structure, so fields must
/// not be reordered.
/// </summary>
public struct NetResource
{
	public int dwScope;
	public int dwType;
	public int dwDisplayType;
	public int dwUsage;
	[MarshalAs(UnmanagedType.LPTStr)]
	public string lpLocalName;
	[MarshalAs(UnmanagedType.LPTStr)]
	public string lpRemoteName;
	[MarshalAs(UnmanagedType.LPTStr)]
	public string lpComment;
	[MarshalAs(UnmanagedType.LPTStr)]
	public string lpProvider;
};
	class WNetWrapper
	{
		//Windows API calls from Mpr.dll

		public const int NO_ERROR = 0;
		public const int RESOURCETYPE_ANY = 0;
		public const int RESOURCETYPE_DISK = 1;

		public const int CONNECT_UPDATE_PROFILE = 1;

		/// <summary>
		/// CharSet.Auto selects the Unicode entry point on NT systems, and the LPTStr fields follow
		/// the same choice.
		/// </summary>
		[DllImport("Mpr.dll", CharSet = CharSet.Auto)]
		public static extern int WNetAddConnection2(ref NetResource netRes, string lpPassword, string lpUsername, int dwflags);

		[DllImport("Mpr.dll", CharSet = CharSet.Auto)]
		public static extern int WNetCancelConnection2(string lpName, int dwflags, bool fForce);
	}
