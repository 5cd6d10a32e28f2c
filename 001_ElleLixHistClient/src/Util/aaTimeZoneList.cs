#region Using directives

    using System;
    using System.Collections;
    using Microsoft.Win32;
    using System.Globalization;
    using System.Security;
    using System.Security.Permissions;
    using ElleLix.Diagnostics;
    #endregion

namespace ElleLix.HistClient.Util
{
    /// <summary>
    /// aaTimeZoneList provides a sorted collection of all known time zones on the machine
    /// </summary>
    public class aaTimeZoneList
    {
        ///
        /// Data Fields
        ///
        private Hashtable m_byRegistryName;
        private Hashtable m_byStandardName;
        private SortedList m_inDisplayOrder;
        private static aaTimeZone m_timeZone;
        private const string TIMEZONEREGISTRYPATH = @"SYSTEM\CurrentControlSet\Control\TimeZoneInformation\";
        ///
        /// Constructors
        ///
        /// <summary>
        /// Construct a new object and fill the collections with the zones of the machine
        /// </summary>
        public aaTimeZoneList()
        {
            // Every zone is indexed three ways; duplicate keys throw from Hashtable or SortedList,
            // so each Add is wrapped and the first zone with a given key wins.
            aaTimeZone[] zones = aaTimeZone.GetTimeZones();
            m_byRegistryName = new Hashtable(zones.Length);
            m_byStandardName = new Hashtable(zones.Length);
            m_inDisplayOrder = new SortedList(zones.Length);

            foreach (aaTimeZone tz in zones)
            {
                try
                {
                    m_byRegistryName.Add(tz.RegistryName, tz);
                }
                catch (Exception) { }

                try
                {
                    // The key is the offset padded to a positive number plus the name, so two
                    // zones sharing a standard name but differing in offset stay distinct.
                    m_byStandardName.Add(OffsetToKey(tz.StandardOffset) + tz.StandardName, tz);
                }
                catch (Exception) { }

                try
                {
                    // SortedList orders by this string key, so zones sort by UTC offset first and
                    // then by display name.
                    m_inDisplayOrder.Add(OffsetToKey(tz.StandardOffset) + tz.DisplayName, tz);
                }
                catch (Exception) { }
            }
        }
        ///
        /// Properties
        ///
        /// <summary>
        /// Get the all time zones in the display order (in the UTC offset)
        /// </summary>
        public aaTimeZone[] DisplayList
        {
            get
            {
                // A fresh array is built on each call, so callers can change it without touching
                // the list.
                aaTimeZone[] zones = new aaTimeZone[m_inDisplayOrder.Count];
                m_inDisplayOrder.Values.CopyTo(zones, 0);
                return zones;
            }
        }
        /// <summary>
        /// Given a registry name return a time zone object
        /// </summary>
        /// <param name="registryName">Registry name for the time zone</param>
        /// <returns>aaTimeZone object</returns>
        public aaTimeZone GetTimeZoneByRegistryName(string registryName)
        {
            // Hashtable returns null for an unknown name rather than throwing.
            return (aaTimeZone)m_byRegistryName[registryName];
        }

        /// <summary>
        /// Return a time zone object with the given standard name and offset
        /// </summary>
        /// <param name="standardName">Name for the standard time</param>
        /// <param name="standardOffset">UTC offset for the standard time</param>
        /// <returns>aaTimeZone object</returns>
        public aaTimeZone GetTimeZoneByStandardNameAndOffset(string standardName, int standardOffset)
        {
            return (aaTimeZone)m_byStandardName[OffsetToKey(standardOffset) + standardName];
        }
        /// <summary>
        /// Return a time zone object with the local settings for the machine
        /// </summary>
        /// <returns>aaTimeZone object</returns>
        public aaTimeZone LocalTimeZone
        {
            get
            {
                // The result is static, so it is cached across every instance after the first
                // successful lookup; a failed lookup stays null and is retried on the next call.
                if (m_timeZone == null)
                {
                    string standardName = System.TimeZone.CurrentTimeZone.StandardName;

                    //  Calculate the standard offset for the machine to take daylight saving into consideration
                    TimeSpan span;
                    System.Globalization.DaylightTime dlt = System.TimeZone.CurrentTimeZone.GetDaylightChanges(DateTime.Today.Year);
                    // When daylight saving applies, the offset at the end of the daylight period
                    // is the standard offset; taking today's offset in summer would give the
                    // daylight one.
                    if (dlt.Delta != TimeSpan.Zero)
                    {
                        span = System.TimeZone.CurrentTimeZone.GetUtcOffset(dlt.End);
                    }
                    else
                    {
                        span = System.TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Today);
                    }
                    // For example, a span of minus five hours gives -300, which matches the
                    // minutes stored as StandardOffset.
                    int standardOffset = Convert.ToInt32(span.TotalMinutes);
                    m_timeZone = GetTimeZoneByStandardNameAndOffset(standardName, standardOffset);
                    // try with the machine's time zone key name
                    if (m_timeZone == null)
                    {
                        // The .NET standard name can be localized or differ from the registry
                        // names, so the registry's key name is tried next, then its StandardName
                        // value.
                        standardName = GetCurrentTZTimeZoneKeyNameForMachine();
                        m_timeZone = GetTimeZoneByStandardNameAndOffset(standardName, standardOffset);
                    }
                    if (m_timeZone == null)
                    {
                        standardName = GetCurrentTZStandardNameForMachine();
                        m_timeZone = GetTimeZoneByStandardNameAndOffset(standardName, standardOffset);
                    }
                    if (m_timeZone == null)
                    {
                        Logger.LogError("Unable to find the local time zone of the machine.");
                    }
                }
                return m_timeZone;
            }
        }

        /// <summary>
        /// Returns an empty string when the key or value is missing; the caller then finds no match
        /// and moves on.
        /// </summary>
        private static string GetCurrentTZStandardNameForMachine()
        {
            string output = String.Empty;
            try
            {
                // The assert lets the read succeed under partial trust; the finally block always
                // reverts it, even when the read throws.
                new RegistryPermission(RegistryPermissionAccess.Read, TIMEZONEREGISTRYPATH).Assert();
                RegistryKey key =
                    Registry.LocalMachine.OpenSubKey(TIMEZONEREGISTRYPATH);
                // Without the Windows key (Mono), the stand-in names the machine's zone.
                String value = (key != null ? key.GetValue("StandardName") : WindowsApi.TimeZoneRegistry.GetInformationValue("StandardName")).ToString();
                // Registry strings can carry trailing null characters, which would spoil the
                // lookup key.
                output = value.Trim(new char[] { '\0' });
                if (key != null) key.Close();
            }
            catch (Exception e)
            {
                Logger.LogTrace("Reading registry key 'StandardName' failed for the following reason" + e.ToString());
            }
            finally
            {
                CodeAccessPermission.RevertAssert();
            }
            return output;
        }

        private static string GetCurrentTZTimeZoneKeyNameForMachine()
        {
            string output = String.Empty;
            try
            {
                new RegistryPermission(RegistryPermissionAccess.Read, TIMEZONEREGISTRYPATH).Assert();

                RegistryKey key =
                    Registry.LocalMachine.OpenSubKey(TIMEZONEREGISTRYPATH);
                // Without the Windows key (Mono), the stand-in names the machine's zone.
                String value = (key != null ? key.GetValue("TimeZoneKeyName") : WindowsApi.TimeZoneRegistry.GetInformationValue("TimeZoneKeyName")).ToString();
                output = value.Trim(new char[] { '\0' });
                if (key != null) key.Close();
            }
            catch (Exception e)
            {
                Logger.LogTrace("Reading registry key 'TimeZoneKeyName' failed for the following reason" + e.ToString());
            }
            finally
            {
                CodeAccessPermission.RevertAssert();
            }
            return output;
        }

        /// <summary>
        /// Adding 5000 keeps every offset positive, so the keys sort as strings in numeric order.
        /// For example, -300 gives "4700" and +60 gives "5060"; this holds for offsets within plus
        /// or minus 4000 minutes.
        /// </summary>
        private static string OffsetToKey(int offset)
        {
            return (5000 + offset).ToString(CultureInfo.InvariantCulture);
        }
    }
}
