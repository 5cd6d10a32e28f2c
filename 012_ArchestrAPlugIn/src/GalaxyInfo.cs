/*
 * Stores the repository name, galaxy name and login token given at construction, and exposes them
 * with the user id and user name read from that token. All of these are read-only through the
 * IaaGalaxyInfo properties; only LastUsedFolder can be changed afterwards.
 */
#region Using Directives

using System;
using System.Security;
using ElleLix.IDE.Extensibility;
using ArchestrA.Security;

#endregion
internal sealed class GalaxyInfo : IaaGalaxyInfo
{
    #region Constructors

    public GalaxyInfo(string galaxyRepositoryName, string galaxyName, ISecurityToken
                                                                  loginToken)
    {
        this.galaxyRepositoryName = galaxyRepositoryName;
        this.galaxyName = galaxyName;
        this.loginToken = loginToken;
        // Without a token, userId stays Guid.Empty and userName stays empty. Field initializers
        // run before this body, so the ref calls overwrite those defaults.
        if (this.loginToken != null)
        {
            loginToken.GetUserId(ref userId);
            loginToken.GetUserName(ref userName);
        }
    }
    #endregion

    #region Data Members
    private string galaxyName;
    private string galaxyRepositoryName;
    /// <summary>
    /// Kept as object rather than ISecurityToken, so LoginToken hands it back untyped.
    /// </summary>
    private object loginToken;
    private string lastUsedFolder = string.Empty;
    private Guid userId = Guid.Empty;
    private string userName = string.Empty;
    #endregion

    #region IaaGalaxyInfo Members

    public string GalaxyName
    {
        get { return galaxyName; }
    }

    public string GalaxyRepositoryName
    {
        get { return galaxyRepositoryName; }
    }

    public string LastUsedFolder
    {
        get { return lastUsedFolder; }
        set { lastUsedFolder = value; }
    }

    public object LoginToken
    {
        get { return loginToken; }
    }

    public Guid UserId
    {
        get { return userId; }
    }

    public string UserName
    {
        get { return userName; }
    }
    #endregion
}
