using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using CymeTix;

// General Information about an assembly is controlled through the following 
// set of attributes. Change these attribute values to modify the information
// associated with an assembly.
[assembly: AssemblyTitle("aaScanGroupControl")]
[assembly: AssemblyDescription("Custom control used in the the scan group page of the primitive definition in the graphic editor(.NET Framework 2.0)")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("Galleto")]
[assembly: AssemblyProduct("aaScanGroupControl")]
[assembly: AssemblyCopyright("")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]		
[assembly: AssemblyInformationalVersionAttribute(ComponentVersioning.ComponentVersion + "." + ComponentVersioning.ComponentMaintenanceVersion)]

// Version information for an assembly consists of the following four values:
//
//      Major Version
//      Minor Version 
//      Build Number
//      Revision
//
[assembly: AssemblyVersion("3.0.0.0")]

// The following attributes specify the key for the sign of your assembly. See the
// .NET Framework documentation for more information about signing.
// This is not required, if you don't want signing let these attributes like they're.
[assembly: AssemblyDelaySign(false)]
[assembly: AssemblyKeyFile("")]
[assembly: AssemblyKeyName("")]
