using System;
using System.Reflection;

namespace ElleLix.HistClient.Database
{
    /// <summary>
    /// This class defines the interface to the aaServerFactory. The
    /// IServer can be created by a managed and unmanaged client.
    /// </summary>
    public static class aaServerFactory
    {
        static private Assembly aaServerAssm;

        /// <summary>
        /// This interface can be used to Create a aaServer that
        /// will have the ability to query the history database.
        /// </summary>
        ///<param name="serverName">upon creation, initialize this server with the server name.</param>
        /// <returns>The ServerInterface object</returns>
        static public IServerBase Create(string serverName)
        {
            object obj;

            IServerBase IServer = null;
            aaServerAssm = null;

            if (aaServerAssm == null)
            {
                // This is a strong-name load, so the version and public key token must match the
                // deployed assembly exactly.
                aaServerAssm = Assembly.Load("zalleDorDatabase, Version=4.0.0.0, Culture=neutral, PublicKeyToken=7ebd82b507d9e10c");
            }

            if (aaServerAssm != null)
            {
                // The type needs a public constructor taking one string. CreateInstance gives null
                // if the type is absent, and the 'as' cast gives null if it is not an IServerBase,
                // so callers must check for null.
                obj = aaServerAssm.CreateInstance("ElleLix.HistClient.Database.aaServer", false,
                                                   BindingFlags.CreateInstance,
                                                   null, new Object[] { serverName }, null, null);
                IServer = obj as IServerBase;
            }

            return IServer;
        }

        static public IServerBase Create(System.Reflection.AssemblyName assmName, 
            string typeName, string serverName)
        {
            object obj;

            IServerBase IServer = null;
            aaServerAssm = null;

            if (aaServerAssm == null)
            {
                aaServerAssm = Assembly.Load(assmName);
            }

            if (aaServerAssm != null)
            {
                obj = aaServerAssm.CreateInstance(typeName, false,
                                                   BindingFlags.CreateInstance,
                                                   null, new Object[] { serverName }, null, null);
                IServer = obj as IServerBase;
            }

            return IServer;
        }

        static public IServerBase CreateFrom(string assemPath,
            string typeName, string serverName)
        {
            object obj;

            IServerBase IServer = null;
            aaServerAssm = null;
            // This loads the assembly from assemPath on every call.
            if (aaServerAssm == null)
            {
                aaServerAssm = Assembly.LoadFrom(assemPath);
            }

            if (aaServerAssm != null)
            {
                obj = aaServerAssm.CreateInstance(typeName, false,
                                                   BindingFlags.CreateInstance,
                                                   null, new Object[] { serverName }, null, null);
                IServer = obj as IServerBase;
            }

            return IServer;
        }     
    }
}
