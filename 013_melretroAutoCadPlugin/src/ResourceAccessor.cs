/// <summary>
/// Holds static fields for a resource manager and a culture. Neither is assigned here.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
internal sealed class ResourceAccessor {
    
    private static global::System.Resources.ResourceManager resourceMan;
    
    private static global::System.Globalization.CultureInfo resourceCulture;
    
    /// <summary>
    /// The internal constructor limits instantiation to this assembly.
    /// </summary>
    internal ResourceAccessor() {
    }
}
