namespace melretro.ArchestrAPlugIn
{
  /// <summary>
  /// Immutable pair of node and galaxy names; change either by building a new instance.
  /// </summary>
  public class GalaxyConnectionInfo
  {
    public GalaxyConnectionInfo(string nodeName, string galaxyName)
    {
      NodeName = nodeName;
      GalaxyName = galaxyName;
    }
    public string NodeName { get; }
    public string GalaxyName { get; }

    /// <summary>
    /// The node the client logs in from to reach the repository: the repository node.
    /// </summary>
    public string ClientName => NodeName;
  }
}
