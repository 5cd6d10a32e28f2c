using System;
using System.Windows.Forms;

using ElleLix.AlarmGrid.Common;
using ElleLix.AlarmGrid.UI.Action;
using ElleLix.AlarmGrid.Common.Util;

namespace ElleLix.AlarmGrid.UI.Grid.Properties
{
    /// <summary>
    /// Alarm database connection settings. Defaults are Windows Integrated authentication and
    /// database WWAlmDb.
    /// </summary>
    [Serializable]
    public class Database : IDisposable, ICloneable
    {
        #region Private Variables
        private AlarmClient m_ControlGrid;
        private string m_Authentication = "Windows Integrated";
        private string m_Name = "WWAlmDb";
        private string m_Password = "";
        private string m_ServerName = "";
        private string m_UserID = "";
        #endregion

        #region Public Properties
        public string Authentication
        {
            get
            {
                //Return the database authentication method or "Windows Integrated" if 
                //the database authentication method property value is nothing.
                return (m_Authentication == null) ? ("Windows Integrated") : (m_Authentication);
            }

            // Matches case-insensitively after trimming and stores one of three canonical
            // spellings. A null value throws at Trim before the IsNullOrEmpty check is reached,
            // because both sides of | are evaluated.
            set
            {
                if (string.Compare(value.Trim(), "Windows Integrated", true) == 0 | string.IsNullOrEmpty(value))
                {
                    m_Authentication = "Windows Integrated";
                }
                else if (string.Compare(value.Trim(), "Windows Account", true) == 0)
                {
                    m_Authentication = "Windows Account";
                }
                else if (string.Compare(value.Trim(), "SQL Server", true) == 0)
                {
                    m_Authentication = "SQL Server";
                }
                else
                {
                    // An unrecognised value keeps the previous setting. This needs m_ControlGrid,
                    // which the private constructor leaves null.
                    m_ControlGrid.RuntimeBehaviorManager.DisplayErrorMessage(StringUtil.GetErrorMessage("Error_InvalidDBAuthMode"));
                }
            }
        }

        public string Name
        {
            get
            {
                //Return the database name or string.Empty if the database name property value is nothing.
                return (m_Name == null) ? (string.Empty) : (m_Name);
            }

            set
            {
                //Database property.
                m_Name = value;
            }
        }

        public string Password
        {
            get
            {
                //Return the database password or string.Empty if the database password property value is nothing.
                return (m_Password == null) ? (string.Empty) : (m_Password);
            }

            set
            {
                //Database property.
                m_Password = value;
            }
        }

        public string ServerName
        {
            get
            {
                //Return the database server name or string.Empty if the database server name property value is nothing.
                return (m_ServerName == null) ? (string.Empty) : (m_ServerName);
            }

            set
            {
                //Server property
                m_ServerName = value;
            }
        }

        public string UserID
        {
            get
            {
                //Return the database userid or string.Empty if the database userid property value is nothing.
                return (m_UserID == null) ? (string.Empty) : (m_UserID);
            }

            set
            {
                //UID
                m_UserID = value;
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Clears the strings to null; the getters then return defaults instead of null.
        /// </summary>
        public void Dispose()
        {
            this.m_Authentication = null;
            this.m_Name = null;
            this.m_Password = null;
            this.m_ServerName = null;
            this.m_UserID = null;
        }
        #endregion

        #region Constructors

        private Database()
        {
            //default constructor
        }

        public Database(AlarmClient controlGrid)
        {
            //constructor
            m_ControlGrid = controlGrid;
        }

        #endregion

        #region ICloneable Members

        /// <summary>
        /// Values pass through the setters, so Authentication is re-normalised. The grid reference
        /// is shared, not copied.
        /// </summary>
        public object Clone()
        {
            Database newDB = new Database(this.m_ControlGrid);
            newDB.Authentication = this.Authentication;
            newDB.Name = this.Name;
            newDB.Password = this.Password;
            newDB.ServerName = this.ServerName;
            newDB.UserID = this.UserID;
            return newDB;
        }

        #endregion
    }
}
