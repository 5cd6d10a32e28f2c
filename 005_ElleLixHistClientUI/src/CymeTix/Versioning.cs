using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

[assembly: AssemblyVersion( "4.0.0" )]
[assembly: AssemblyFileVersion( "4.0.0.0830" )]
#if !STAMP_MANUALLY				// Versioning attributes are added to AssemblyInfo.cs files for manual stamping.
[assembly: AssemblyCompany( "Ixvoto Systems, Inc." )]
[assembly: AssemblyProduct( "Historian Client" )]
[assembly: AssemblyCopyright( "(c) 2013 Ixvoto Systems, Inc." )]
[assembly: AssemblyTrademark( "Galleto and ElleLix are trademarks of Ixvoto Systems, Inc." )]
[assembly: SecurityTransparentAttribute()]
[assembly: AssemblyConfiguration( "Release" )]
[assembly: AssemblyInformationalVersion( "4.300.0" )]
#endif
[assembly: CLSCompliant( true )]
[assembly: ComVisible( false )] // To expose class to COM, change to "true".
/////////////////////////////////////////////////////////////////////// DO NOT MODIFY THIS FILE ///////////////////////////////////////////////////////////////////////
namespace CymeTix
{
	internal sealed	class	Versioning
	{
		public	const	string	Company				= "Ixvoto Systems, Inc.";
		public	const	string	Product				= "Historian Client";
		public	const	string	Copyright			= "(c) 2013 Ixvoto Systems, Inc.";
		public	const	string	Trademark			= "Galleto and ElleLix are trademarks of Ixvoto Systems, Inc.";
		public	const	string	Configuration		= "Release";
		public	const	string	BuildNumber			= "0830";
		public	const	string	BuildMaintenanceNumber	= "0";

		private Versioning()
		{
		}
	}
}
/////////////////////////////////////////////////////////////////////// DO NOT MODIFY THIS FILE ///////////////////////////////////////////////////////////////////////
