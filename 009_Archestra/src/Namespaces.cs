// Namespace the engine pages name in a using directive only: its types live in the IDE. A namespace
// needs a type to be seen.
namespace Archestra.Editors.Configurator
{
    internal static class NamespaceMarker
    {
    }
}
