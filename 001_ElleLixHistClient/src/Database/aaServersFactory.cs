/*
 * Builds an IServersInterface implementation by reflection, by loading an assembly and calling the
 * public constructor whose parameters match the flags passed in. The three overloads without an
 * assembly argument share one lazily loaded assembly and always create the aaServers type from it.
 * The overloads taking a name or a path load their assembly on every call and fill the shared
 * cache only while it is still empty.
 */
using System;
using System.Reflection;

namespace ElleLix.HistClient.Database
{
    /// <summary>
    /// The aaServersFactory class builds the managed code implementation of
    /// the IServers interface.
    /// </summary>
    public static class aaServersFactory
    {
        /// <summary>
        /// One assembly is cached for all overloads. The first load wins for the default overloads;
        /// calls passing an assembly name or path create the type from that assembly.
        /// </summary>
        static private Assembly aaServersAssm;

        static public IServersInterface Create(bool persistToFile)
        {
            object obj;

            IServersInterface IServers = null;

            // The assembly is loaded once and then reused by all default overloads, even when the
            // cached one came from Create(AssemblyName, ...) or CreateFrom, in which case
            // aaServers is looked up in that assembly.
            if (aaServersAssm == null)
            {
                aaServersAssm = Assembly.Load("zalleDorDatabase, Version=4.0.0.0, Culture=neutral, PublicKeyToken=7ebd82b507d9e10c");
            }
            if (aaServersAssm != null)
            {
                // Binds to the constructor taking one bool. CreateInstance gives null when the
                // type is not found, and the as-cast gives null when the object does not implement
                // IServersInterface, so callers must check the result.
                obj = aaServersAssm.CreateInstance("ElleLix.HistClient.Database.aaServers", false, 
                                                   BindingFlags.CreateInstance,
                                                   null, new Object[] { persistToFile }, null, null);
                IServers = obj as IServersInterface;
            }

            return IServers;
        }

        static public IServersInterface Create()
        {
            object obj;

            IServersInterface IServers = null;

            if (aaServersAssm == null)
            {
                aaServersAssm = Assembly.Load("zalleDorDatabase, Version=4.0.0.0, Culture=neutral, PublicKeyToken=7ebd82b507d9e10c");
            }
            if (aaServersAssm != null)
            {
                // Passing null arguments selects the public parameterless constructor.
                obj = aaServersAssm.CreateInstance("ElleLix.HistClient.Database.aaServers", false, 
                    BindingFlags.CreateInstance, null, null, null, null);

                IServers = obj as IServersInterface;
            }

            return IServers;
        }

        static public IServersInterface Create(bool persistToFile, bool enableInTouchHistory)
        {
            object obj;

            IServersInterface IServers = null;

            if (aaServersAssm == null)
            {
                aaServersAssm = Assembly.Load("zalleDorDatabase, Version=4.0.0.0, Culture=neutral, PublicKeyToken=7ebd82b507d9e10c");
            }

            if (aaServersAssm != null)
            {
                // Arguments are matched by position, so the constructor must take persistToFile
                // first and then enableInTouchHistory.
                obj = aaServersAssm.CreateInstance("ElleLix.HistClient.Database.aaServers", false,
                                                   BindingFlags.CreateInstance,
                                                   null, new Object[] { persistToFile, enableInTouchHistory},
                                                   null, null);
                IServers = obj as IServersInterface;
            }

            return IServers;
        }

        static public IServersInterface Create(AssemblyName assemblyName, string typeName, bool persistToFile)
        {
            object obj;

            IServersInterface IServers = null;

            // This load runs on every call, whatever the cache holds. Because ignoreCase is false,
            // typeName must match the type's case exactly.
            Assembly assm = Assembly.Load(assemblyName);
            if (aaServersAssm == null)
            {
                aaServersAssm = assm;
            }

            if (assm != null)
            {
                // typeName is looked up in the assembly named by assemblyName.
                obj = assm.CreateInstance(typeName, false,
                                                   BindingFlags.CreateInstance,
                                                   null, new Object[] { persistToFile }, null, null);
                IServers = obj as IServersInterface;
            }

            return IServers;
        }

        static public IServersInterface CreateFrom(string assemblyPath, string typeName, bool persistToFile)
        {
            object obj;

            IServersInterface IServers = null;

            // Loads from a file path. The cache is seeded only when empty, so a later default
            // Create would search this assembly for aaServers.
            Assembly assm = Assembly.LoadFrom(assemblyPath);
            if (aaServersAssm == null)
            {
                aaServersAssm = assm;
            }

            if (assm != null)
            {
                obj = assm.CreateInstance(typeName, false,
                                                   BindingFlags.CreateInstance,
                                                   null, new Object[] { persistToFile }, null, null);
                IServers = obj as IServersInterface;
            }

            return IServers;
        }
    }
}
