/*
 * Connects and disconnects network resources through the Mpr.dll calls. Each managed wrapper first
 * calls the native entry point and passes on its integer result. If the library or entry point
 * cannot be loaded, the wrapper sends the request to WindowsApi.Mpr instead. NetResource describes
 * the connection and is passed by reference to the add call.
 */
using System.Runtime.InteropServices;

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

		[DllImport("Mpr.dll", CharSet = CharSet.Auto, EntryPoint = "WNetAddConnection2")]
		public static extern int WNetAddConnection2Native(ref NetResource netRes, string lpPassword, string lpUsername, int dwflags);

		[DllImport("Mpr.dll", CharSet = CharSet.Auto, EntryPoint = "WNetCancelConnection2")]
		public static extern int WNetCancelConnection2Native(string lpName, int dwflags, bool fForce);

		// Where Mpr.dll is not there, the stand-in (stubs/WindowsApi) takes a local folder for the share.
		public static int WNetAddConnection2(ref NetResource netRes, string lpPassword, string lpUsername, int dwflags)
		{
			// The filter catches only load failures, so a native call that runs and returns an
			// error code passes that code back unchanged and does not fall back.
			try
			{
				return WNetAddConnection2Native(ref netRes, lpPassword, lpUsername, dwflags);
			}
			catch (System.Exception ex) when (ex is System.DllNotFoundException || ex is System.EntryPointNotFoundException)
			{
				// Only lpRemoteName goes to the fallback; the password, username and flags are not
				// used on this path.
				return WindowsApi.Mpr.WNetAddConnection2(netRes.lpRemoteName);
			}
		}

		public static int WNetCancelConnection2(string lpName, int dwflags, bool fForce)
		{
			try
			{
				return WNetCancelConnection2Native(lpName, dwflags, fForce);
			}
			catch (System.Exception ex) when (ex is System.DllNotFoundException || ex is System.EntryPointNotFoundException)
			{
				// The fallback receives only lpName; dwflags and fForce are dropped.
				return WindowsApi.Mpr.WNetCancelConnection2(lpName);
			}
		}
	}
