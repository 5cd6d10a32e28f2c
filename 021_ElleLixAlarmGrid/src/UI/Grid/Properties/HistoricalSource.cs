/*
 * Holds connection settings for a historical alarm source: an authentication mode and a lazily
 * created database descriptor. The Authentication setter maps input to one of three fixed strings.
 * Unrecognized input leaves the stored mode unchanged and reports an error through the owning
 * grid. Database1 carries the database name, which defaults to "WWAlmDb" and reads null as empty.
 */
using System;
using ElleLix.AlarmGrid.Common;
using ElleLix.AlarmGrid.Common.Util;

namespace ElleLix.AlarmGrid.UI.Grid.Properties
{
    public class HistoricalSource
    {
        private AlarmClient m_ControlGrid;
        private Database1 m_Database;
        private string m_Authentication = "Windows Integrated";

        /// <summary>
        /// Blocks creation without a grid, which the Authentication setter needs for its error
        /// path.
        /// </summary>
        private HistoricalSource()
        {

        }

        public HistoricalSource(AlarmClient controlGrid)
        {
            m_ControlGrid = controlGrid;
        }


        public string Authentication
        {
            get
            {
                if (m_Authentication == null)
                {
                    return "Windows Integrated";
                }
                return m_Authentication;
            }
            set
            {
                // Trim throws on a null value. Matching below ignores case, so " sql server " is
                // stored as "SQL Server".
                string stridx = value.Trim();
                // The empty check uses the untrimmed value, so "" becomes "Windows Integrated" but
                // "   " falls through to the error branch.
                if (string.Compare(stridx, "Windows Integrated", true) == 0
                    || value == "")
                {
                    m_Authentication = "Windows Integrated";
                }
                else if (string.Compare(stridx, "Windows Account", true) == 0)
                {
                    m_Authentication = "Windows Account";
                }
                else if (string.Compare(stridx, "SQL Server", true) == 0)
                {
                    m_Authentication = "SQL Server";
                }
                else
                {
                    // The stored mode stays as it was; only an error message is shown.
                    m_ControlGrid.RuntimeBehaviorManager.
                            DisplayErrorMessage(Common.Util.StringUtil.GetErrorMessage("Error_InvalidDBAuthMode", new object[0]));
                }

            }
        }

        public Database1 Database
        {
            get
            {
                // A null assigned through the setter is replaced by a fresh default Database1 on
                // the next read.
                if (m_Database == null)
                {
                    m_Database = new Database1();
                }
                return m_Database;
            }
            set
            {
                m_Database = value;
            }
        }

    }

    public class Database1
    {
        private string m_Name = "WWAlmDb";

        public string Name
        {
            get
            {
                if (m_Name == null)
                {
                    return "";
                }
                return m_Name;
            }
            set
            {
                m_Name = value;
            }
        }


    }
}
