// The assembly's name as a namespace: the editors that use this control name it in a using
// directive. A namespace needs a type to be seen from another assembly.
namespace aaScanGroupControl
{
	internal static class NamespaceMarker
	{
	}
}
