using System;
using ElleLix.AlarmGrid.UI.Grid;
using ElleLix.AlarmGrid.UI.Grid.Properties;

namespace ElleLix.AlarmGrid.UI.UnredoEntity
{
    using Database = ElleLix.AlarmGrid.UI.Grid.Properties.Database;
    /// <summary>
    /// Stores All the Client Properties collectively relevant 
    /// to any Client Mode selected.
    /// </summary>
    [Serializable()]
    class AlarmModeEntity : ICloneable, IDisposable
    {
        #region private variable

        /// <summary>
        /// Alarm Client Property.
        /// </summary>
        private AlarmClient m_ControlGrid = null;

        /// <summary>
        /// ClientMode Instance.
        /// </summary>
        private int m_clientMode;

        /// <summary>
        /// Alarm query.
        /// </summary>
        private string m_alarmQuery;

        /// <summary>
        /// AckComment Instance
        /// </summary>
        private AckComment m_ackComment;

        /// <summary>
        /// Database Instance 
        /// </summary>
        private Database m_database;

        /// <summary>
        /// Domain name.
        /// </summary>
        private string m_domain = null;

        /// <summary>
        /// Max Dataabase Records.
        /// </summary>
        private int m_maxDatabaseRecords;

        /// <summary>
        /// Property Update To Current Time.
        /// </summary>
        private bool m_updateToCurrentTime;

        /// <summary>
        /// TimeRangePicker instance.
        /// </summary>
        private TimeRangePicker m_timeRangePicker;

        #endregion
        
        #region public properties

        /// <summary>
        /// Gets or sets the ClientMode
        /// </summary>
        public int ClientMode
        {
            get { return m_clientMode; }
            set { m_clientMode = value; }
        }

        /// <summary>
        /// Gets or sets the Alarm Query
        /// </summary>
        public string AlarmQuery
        {
            get { return m_alarmQuery; }
            set { m_alarmQuery = value; }
        }
      
        /// <summary>
        /// Gets or sets the AckComment
        /// </summary>
        public AckComment AckComment
        {
            get
            {
                // Created on first read, so this getter never returns null. A null assigned
                // through the setter is replaced by a new AckComment on the next read.
                if (m_ackComment == null)
                {
                    m_ackComment = new AckComment();
                }
                return m_ackComment;
            }
            set { m_ackComment = value; }
        }

        /// <summary>
        /// Gets or sets the Database Instance.
        /// </summary>
        public Database Database
        {
            get
            {
                if (m_database == null)
                {
                    // Built with whatever grid this entity holds. On an instance made by the
                    // private constructor, that grid is null.
                    m_database = new Database(m_ControlGrid);
                }
                return m_database;
            }
            set { m_database = value; }
        }

        /// <summary>
        /// Gets or sets the Domain Name.
        /// </summary>
        public string Domain
        {
            get { return m_domain; }
            set { m_domain = value; }
        }

        /// <summary>
        /// Gets or sets the MaxDatabaseRecords.
        /// </summary>
        public int MaxDatabaseRecords
        {
            get { return m_maxDatabaseRecords; }
            set { m_maxDatabaseRecords = value; }
        }

        /// <summary>
        /// Gets or sets the Update to Current Time value.
        /// </summary>
        public bool UpdateToCurrentTime
        {
            get { return this.m_updateToCurrentTime; }
            set { this.m_updateToCurrentTime = value; }
        }

        /// <summary>
        /// Get or sets the TimeRangePicker
        /// </summary>
        public TimeRangePicker TimeRangePicker
        {
            get 
            {
                if (m_timeRangePicker == null)
                {
                    // Reads GridManager from m_ControlGrid, so the grid must be set here. An
                    // instance without a grid must have TimeRangePicker assigned before it is
                    // read.
                    m_timeRangePicker = new TimeRangePicker(m_ControlGrid.GridManager, m_ControlGrid  );
                }
                return m_timeRangePicker; 
            }
            set { m_timeRangePicker = value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Leaves m_ControlGrid null. Clone uses this constructor, so a clone holds no AlarmClient
        /// reference.
        /// </summary>
        private AlarmModeEntity()
        {

        }
        /// <summary>
        /// Initializes a new instance of the AlarmModeEntity class.
        /// </summary>
        /// <param name="controlGrid">Instance of AlarmClient.</param>
        public AlarmModeEntity(AlarmClient controlGrid)
        {
            this.m_ControlGrid = controlGrid;
        }
        #endregion


        #region ICloneable Members

        /// <summary>
        /// Perform copy operations to create a new AlarmModeEntity instance
        /// containing data from the current instance.
        /// </summary>
        /// <returns>Returns a new AlarmModeEntity instance.</returns>
        public object Clone()
        {
            AlarmModeEntity instance = new AlarmModeEntity();
            instance.ClientMode = this.ClientMode;
            instance.AlarmQuery = this.AlarmQuery;
            // Reading the property creates a default AckComment on this instance when none exists.
            // As a result, Clone always gives the copy one and can add state to the source.
            if (this.AckComment != null)
            {
                // Assigning the field directly does the same as the setter, which only stores the
                // value.
                instance.m_ackComment = (AckComment)this.AckComment.Clone();
            }

            if (this.Database != null)
            {
                instance.Database = (Database)this.Database.Clone();
            }
            instance.Domain = this.Domain;
            instance.MaxDatabaseRecords = this.MaxDatabaseRecords;
            instance.UpdateToCurrentTime = this.UpdateToCurrentTime;

            if (this.TimeRangePicker != null)
            {
                // As with AckComment and Database, reading the getter builds a default
                // TimeRangePicker on this instance when it is unset, and that needs this
                // instance's grid.
                instance.TimeRangePicker = (TimeRangePicker)this.TimeRangePicker.Clone();
            }
     
            return instance;
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Releases resources associated with this AlaramModeEntity instance.
        /// </summary>
        public void Dispose()
        {
            // Dispose reads the fields, not the properties, so it never creates the lazy objects
            // just to dispose them. m_ControlGrid is neither cleared nor disposed.
            this.m_clientMode = 0;
            this.m_alarmQuery = null;
            if (m_ackComment != null)
            {
                // Each object is nulled after disposal, so a second Dispose call skips it. Reading
                // the property afterwards builds a fresh default.
                this.m_ackComment.Dispose();
                this.m_ackComment = null;
            }

            if (this.m_database != null)
            {
                this.m_database.Dispose();
                this.m_database = null;
            }
            this.m_domain = null;
            this.m_maxDatabaseRecords = 0;
            this.m_updateToCurrentTime = false;
            if (this.m_timeRangePicker != null)
            {
                this.m_timeRangePicker.Dispose();
                this.m_timeRangePicker = null;
            }
        }

        #endregion

    }
}
