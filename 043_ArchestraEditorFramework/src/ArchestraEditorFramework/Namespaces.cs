// Namespaces the framework's and the editors' files name in using directives only: their types
// live in the IDE. A namespace needs a type to be seen from another assembly.
namespace ArchestraEditorFramework.Common.Configuration
{
	internal static class NamespaceMarker
	{
	}
}

namespace ArchestraEditorFramework.Configuration.ConfigurationBlocks
{
	internal static class NamespaceMarker
	{
	}
}

namespace IAAEditorForm
{
	internal static class NamespaceMarker
	{
	}
}

namespace ArchestraEditorInterop
{
	internal static class NamespaceMarker
	{
	}
}
