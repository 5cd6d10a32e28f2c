#region Using Directives

using System.Collections.Generic;

#endregion

internal sealed class GraphicOperations
{
    #region Static Members

    /// <summary>
    /// Static, so all users share one dictionary keyed by string.
    /// </summary>
    private static Dictionary<string, string> entries;

    #endregion
}
