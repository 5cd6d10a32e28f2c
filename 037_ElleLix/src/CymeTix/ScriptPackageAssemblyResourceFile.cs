using System;
using System.Reflection;
using System.Runtime.InteropServices;

[assembly: AssemblyDescription("Script package")]
[assembly: AssemblyCompany("Ixvoto Systems, Inc.")]
[assembly: AssemblyProduct("")]
[assembly: AssemblyVersion("2.0.0.0")]
[assembly: AssemblyTitle("ScriptPackage")]
[assembly: AssemblyCopyright("(c) 2013 Ixvoto Systems, Inc.")]
[assembly: ComVisible(false)]
[assembly: Guid("A10E132A-6881-43F2-B83F-3CCE313F75D6")]

namespace CymeTix
{
	/// <summary>
	/// Holds product-wide build identifiers as compile-time string constants. The private
	/// constructor blocks instances, so code reads these through the type name.
	/// </summary>
	internal sealed class Versioning
	{
		public const string Company = "Ixvoto Systems, Inc.";

		public const string Product = "";

		public const string Copyright = "(c) 2013 Ixvoto Systems, Inc.";

		public const string Trademark = "Galleto and ArchestrA are trademarks of Ixvoto Systems, Inc.";

		public const string Configuration = "Release";

		public const string BuildNumber = "3509";

		public const string BuildMaintenanceNumber = "0";

		private Versioning()
		{
		}
	}
}

namespace CymeTix
{
	/// <summary>
	/// Component-level counterpart of the constants above. The version values are zero-padded
	/// four-digit strings kept as text, not numbers.
	/// </summary>
	internal sealed class ComponentVersioning
	{
		public const string ComponentVersion = "0029";

		public const string ComponentMaintenanceVersion = "0000";

		public const string ComponentName = "ScriptPrimitive";
		
		private ComponentVersioning()
		{
		}
	}
}
