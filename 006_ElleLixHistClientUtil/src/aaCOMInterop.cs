using System;
using System.Diagnostics;
using System.Security.Permissions;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace ElleLix.HistClient.Util
{
	/// <summary>
	/// Contains the COM registration code for zalleDor.  This code is really generic,
	/// and all we should need to do is changed the caller and callee references
	/// </summary>
	public class aaCOMInterop
	{
		/// <summary>
		///	Called when this assembly is registered for use by COM. 
		/// </summary>
		/// <param name="t"></param>
		[PermissionSet ( SecurityAction.Demand, Name = "Execution" )]
		public static void ComRegister ( Type t, bool bControl )
		{
		    if ( null == t )
		    {
		        throw new ArgumentNullException ( "t" );
		    }

		    string	keyName = @"CLSID\" + t.GUID.ToString ( "B" );
		    RegistryKey	key = Registry.ClassesRoot.OpenSubKey ( keyName, true );
		 
            try
            {
		        if ( bControl )
		        {
			        key.CreateSubKey ( "Control" ).Close ( );
		        }

		        using ( RegistryKey subKey = key.CreateSubKey ( "MiscStatus" ) )
		        {
                    // The MiscStatus default value is written as a string.
                    subKey.SetValue ( "", "131457" );
                }

		        using ( RegistryKey subKey = key.CreateSubKey ( "TypeLib" ) )
		        {
			        Guid libGuid = Marshal.GetTypeLibGuidForAssembly ( t.Assembly );
			        subKey.SetValue ( "", libGuid.ToString ( "B" ) );
		        }

		        using ( RegistryKey subKey = key.CreateSubKey ( "Version" ) )
		        {
			        Version ver = t.Assembly.GetName ( ).Version;
			        string verString = string.Format ( "{0}.{1}", ver.Major, ver.Minor );
			
			        // this code is to safeguard from assembly getting a 0.0.0.0 
			        // the verison number must be 1.0 or up to be able to register with COM+
			        if ( "0.0" == verString )
				        verString = "1.0";
    					
			        subKey.SetValue ( "", verString );
		        }
            }
            finally
            {
                if ( key != null )
                {
                    key.Close ();
                }
            }
		}
		
		/// <summary>
		/// Called when this assembly is unregistered for use by COM
		/// </summary>
		/// <param name="t"></param>
		public static void ComUnregister ( Type t )
		{
			if( null == t )
				throw new ArgumentNullException ( "t" );

			string key = @"CLSID\" + t.GUID.ToString ( "B" );
            try
            {
			    // Failures are only traced, so unregistering a type that was never registered does
			    // not throw.
			    Registry.ClassesRoot.DeleteSubKeyTree ( key );
            }
            catch ( Exception ex )
            {
                Trace.WriteLine ( ex.Message );
            }
		}
	}
}
