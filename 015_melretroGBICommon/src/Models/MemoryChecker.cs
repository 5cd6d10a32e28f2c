/*
 * Reads the system's available memory from the "Memory / Available Bytes" performance counter. It
 * either throws when memory falls below a threshold in megabytes or shows the current figure in a
 * message box.
 */
using System;
using System.Diagnostics;
using System.Windows;

namespace melretro.GBI.Common.Models
{
    public class MemoryChecker
    {
        private static PerformanceCounter m_pc = 
                new PerformanceCounter("Memory", "Available Bytes");

        public static void CheckMemory ( int minMemoryinMb = 30 )
        {
            // The byte count is divided by 1048576 to give megabytes. For example, 20 MB available
            // against the default of 30 throws.
            Double availableMemoryInMb = Convert.ToDouble ( m_pc.NextValue () / 1048576 ); // 1024 x 1024 = 1 MB.
            if ( availableMemoryInMb < minMemoryinMb )
            {
                throw new Exception ( GBI.Common.Localization.Resources.msgErrorMinMemoryLevelReached );
            }
        }

        public static void DisplayAvailableMemory ()
        {
            Double availableMemoryInMb = Convert.ToDouble ( m_pc.NextValue () / 1048576 ); // 1024 x 1024 = 1 MB.
            MessageBox.Show ($"Available Memory: { availableMemoryInMb} Mb" );
        }
    }
}
