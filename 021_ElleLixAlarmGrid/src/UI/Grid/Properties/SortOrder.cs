namespace ElleLix.AlarmGrid.UI.Grid.Properties
{
    using System;

    /// <summary>
    /// This class is the class of properties control sorting for display.
    /// </summary>
    public class SortOrder : ICloneable
    {
        //Initial the property values of object.
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the SortOrder class without a grid.
        /// </summary>
        public SortOrder()
        {
        }

        /// <summary>
        /// Initializes a new instance of the SortOrder class.
        /// </summary>
        public SortOrder(AlarmClient controlGrid)
        {
            m_ControlGrid = controlGrid;
        }
        #endregion
        /// <summary>
        /// Gets and sets the first.
        /// </summary>
        public bool First
        {
            get
            {
                return m_First;
            }
            set
            {
                m_First = value;
                if (m_ControlGrid != null)
                {
                    // Setting any of the three flags re-runs script sorting at once; with no grid
                    // attached only the flag is stored.
                    m_ControlGrid.SortingManager.SortColumnsInScript();
                }
            }
        }

        /// <summary>
        /// Gets and sets the second.
        /// </summary>
        public bool Second
        {
            get
            {
                return m_Second;
            }
            set
            {
                m_Second = value;
                if (m_ControlGrid != null)
                {
                    m_ControlGrid.SortingManager.SortColumnsInScript();
                }
            }
        }

        /// <summary>
        /// Gets and sets the third.
        /// </summary>
        public bool Third
        {
            get
            {
                return m_Third;
            }
            set
            {
                m_Third = value;
                if (m_ControlGrid != null)
                {
                    m_ControlGrid.SortingManager.SortColumnsInScript();
                }
            }
        }

        #region Internal fields
        private bool m_First;
        private bool m_Second;
        private bool m_Third;
        /// <summary>
        /// Stays null for instances made with the parameterless constructor or by Clone, so the
        /// setters then skip re-sorting.
        /// </summary>
        private AlarmClient m_ControlGrid;
        #endregion
        internal AlarmClient ControlGrid
        {
            get
            {
                return m_ControlGrid;
            }
            set
            {
                m_ControlGrid = value;
            }
        }

        #region ICloneable Members
        /// <summary>
        /// Clones the current instance of this object into a new one.
        /// </summary>
        /// <returns>The new clone.</returns>
        public object Clone()
        {
            // The clone is built without a grid, so copying the flags through the setters triggers
            // no sort, and the copy stays detached until ControlGrid is assigned.
            SortOrder newSortOrder = new SortOrder();
            newSortOrder.First = this.First;
            newSortOrder.Second = this.Second;
            newSortOrder.Third = this.Third;
            return newSortOrder;
        }
        #endregion
    }
}
