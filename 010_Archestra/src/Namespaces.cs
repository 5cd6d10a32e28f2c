// Namespaces the editor's files name in using-directives only.
namespace Archestra.Editors.CustomControls3
{
	internal static class NamespaceMarker
	{
	}
}
