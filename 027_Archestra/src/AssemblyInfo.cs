using System.Reflection;
using System.Runtime.CompilerServices;

using CymeTix;

// Information about an Assembly is defined by using the following set of Assembly attributes:

// change them to the information which is associated with an Assembly.

// Review the values of the Assembly attributes

[assembly: AssemblyTitle("ViewEngineEditor")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyCompany(Versioning.Company)]
[assembly: AssemblyProduct(Versioning.Product)]
[assembly: AssemblyCopyright(Versioning.Copyright)]
[assembly: AssemblyTrademark(Versioning.Trademark)]
[assembly: AssemblyCulture("")]

// To sign an managed assembly, set the Key/KeyName properties of the AssemblyKeyFile attribute to the name
// of a file containing a key pair. Refer to the .NET Framework documentation for
// more information.
[assembly: AssemblyKeyFile("")]
