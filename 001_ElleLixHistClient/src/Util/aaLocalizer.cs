/*
 * Caches one ResourceManager-backed localizer per resource name in a process-wide table and builds
 * formatted localized strings from it. Instances are created only through GetLocalizer, which
 * looks the name up under a lock and creates an entry on the first request. Each Format overload
 * gets its pattern through GetString and then hands it to String.Format. Disposing drops the
 * instance from the cache and clears its manager, so GetString on a disposed instance has no
 * manager to read from.
 */
using System;
using System.Resources;
using System.Collections;
using System.Reflection;
using System.Diagnostics;
using System.Threading;

namespace ElleLix.HistClient.Util
{
    public class aaLocalizer : IDisposable
    {
        private ResourceManager m_resourceManager;

        /// <summary>
        /// The table is keyed by resource name and shared by every caller. Each read and write
        /// locks on the table itself.
        /// </summary>
        private static Hashtable s_resourceManagers = new Hashtable();

        static aaLocalizer()
        {        }

        private aaLocalizer(String resourceName, Assembly a)
        {
            m_resourceManager = new ResourceManager(resourceName, a);
        }

        #region IDisposable implementation
        /// <summary>
        /// Cleanup the resource mgr.
        /// </summary>
        /// <result>Unit.</result>
        void IDisposable.Dispose()
        {
            if (m_resourceManager != null)
            {
                lock (s_resourceManagers)
                {
                    // The entry is removed only if it still points at this instance, so disposing
                    // a stale localizer leaves a newer cached one with the same base name in
                    // place.
                    if (s_resourceManagers[m_resourceManager.BaseName] == this)
                        s_resourceManagers.Remove(m_resourceManager.BaseName);
                }
            }
            m_resourceManager = null;
        }
        #endregion IDisposable implementation

        public static aaLocalizer GetLocalizer(string resourceName)
        {
            // The calling assembly is used only when the name is not cached yet. A later caller
            // from another assembly with the same name gets the first assembly's resources.
            Assembly thisAssembly = Assembly.GetCallingAssembly();

            lock (s_resourceManagers)
            {
                // We need to set the UI culture such that resource fallback works.
                Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;

                aaLocalizer localizer = (aaLocalizer)s_resourceManagers[resourceName];
                if (localizer == null)
                {
                    localizer = new aaLocalizer(resourceName, thisAssembly);
                    s_resourceManagers.Add(resourceName, localizer);
                }

                return localizer;
            }

        }

        public ResourceManager ResourceManager
        {
            get
            {
                return m_resourceManager;
            }
        }

        public String Format(String name, Object arg0)
        {
            return String.Format(GetString(name), arg0);
        }

        public String Format(String name, Object arg0, Object arg1)
        {
            return String.Format(GetString(name), arg0, arg1);
        }

        public String Format(String name, Object arg0, Object arg1, Object arg2)
        {
            return String.Format(GetString(name), arg0, arg1, arg2);
        }

        public String Format(String name, Object arg0, Object arg1, Object arg2, Object arg3)
        {
            return String.Format(GetString(name), arg0, arg1, arg2, arg3);
        }

        public String Format(String name, params Object[] args)
        {
            return String.Format(GetString(name), args);
        }

        public String GetString(String name)
        {
            String response = ResourceManager.GetString(name);

            // Trace.Assert only reports through trace listeners. A missing name still returns
            // null, and the Format overloads then pass that null to String.Format, which throws
            // ArgumentNullException.
            Trace.Assert(null != response, "Missing resource!", "'" + name + "' not found!");

            return response;
        }
    }

}
