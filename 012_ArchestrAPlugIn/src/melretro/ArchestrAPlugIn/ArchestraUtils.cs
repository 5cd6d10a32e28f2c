/*
 * Locates and loads an assembly from the install directory recorded in a LocalMachine registry
 * key, and caches it for the rest of the process. Every failure step reports a message to
 * ErrorReporter instead of throwing.
 */
using System;
using System.IO;
using System.Reflection;
using ArchestrA.Configuration;
using Microsoft.Win32;

namespace melretro.ArchestrAPlugIn
{
    public static class ArchestraUtils
    {
        /// <summary>
        /// Stays null until a load succeeds, so each read of the property after a failure runs the
        /// whole lookup again.
        /// </summary>
        private static System.Reflection.Assembly _configurationAccessComponentAssembly = null;

        public static System.Reflection.Assembly ConfigurationAccessComponentAssembly
        {
            get
            {
                if (_configurationAccessComponentAssembly != null)
                    return _configurationAccessComponentAssembly;

                try
                {
                    // Each missing registry key, missing value or missing file ends the lookup
                    // with its own error message.
                    RegistryKey registryKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Wonderware\\ArchestrA\\4.0");

                    if (registryKey != null)
                    {
                        string str = registryKey.GetValue("Install_Dir") as string;

                        if (str != null)
                        {
                            string path = Path.Combine(str, "ConfigurationAccessComponent.dll");

                            if (File.Exists(path))
                            {
                                // The assembly is cached only once the file exists and loads
                                // without throwing.
                                _configurationAccessComponentAssembly = Assembly.LoadFrom(path);
                            }
                            else
                                ErrorReporter.AddError("Installdir not found");
                        }
                        else
                            ErrorReporter.AddError("no subkey InstalldirRegistryKey found");
                    }
                    else
                        ErrorReporter.AddError("no registry key found");
                }
                catch (Exception ex)
                {
                    // Exceptions from registry access or loading are reported by message only and
                    // are not rethrown.
                    ErrorReporter.AddError("Error " + ex.Message);
                }

                // Returns null whenever any step failed.
                return _configurationAccessComponentAssembly;
            }
        }
    }
}
