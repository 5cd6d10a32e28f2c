/*
 * Holds the names of up to three sort columns, with the first set by default to the TimeLCT column
 * name. When attached to an AlarmClient, each setter asks its SortingManager whether the name is
 * valid for that position, silently ignores a rejected name, and calls SortColumnsInScript after
 * storing an accepted one. Without a grid, any value is stored as given. Clone builds a copy with
 * no grid, so copying neither validates nor re-sorts.
 */
using Constants = ElleLix.AlarmGrid.Common.Constants;
using System;
using ElleLix.AlarmGrid.UI.Action;
using ElleLix.AlarmGrid.Common;

namespace ElleLix.AlarmGrid.UI.Grid.Properties
{
    public class SortColumn: ICloneable
    {
        #region Public Properties

        public string First
        {
            get { return m_First; }
            set 
            {
                // First is validated even when empty, so clearing it succeeds only if the sorting
                // manager accepts an empty name.
                if (this.m_ControlGrid != null &&
                    this.m_ControlGrid.SortingManager.IsValidSortColumn(Constants.SortColumnIndex.First, value) == false)
                {
                    return;
                }

                this.m_First = value;
                if (null!=this.m_ControlGrid)
                {
                    // Runs after every accepted assignment, so setting all three columns one after
                    // another triggers three calls.
                    this.m_ControlGrid.SortingManager.SortColumnsInScript();
                }
            }
        }

        public string Second
        {
            get { return m_Second; }
            set 
            {
                // Null or empty skips validation, so Second can always be cleared, even while
                // attached to a grid.
                if (string.IsNullOrEmpty(value) == false
                    && this.m_ControlGrid != null
                    && this.m_ControlGrid.SortingManager.IsValidSortColumn(Constants.SortColumnIndex.Second, value) == false)
                {
                    return;
                }

                this.m_Second = value;
                if (null != this.m_ControlGrid)
                {
                    this.m_ControlGrid.SortingManager.SortColumnsInScript();
                }
            }
        }

        public string Third
        {
            get { return m_Third; }
            set 
            {
                if (string.IsNullOrEmpty(value) == false
                    && this.m_ControlGrid != null
                    && this.m_ControlGrid.SortingManager.IsValidSortColumn(Constants.SortColumnIndex.Third, value) == false)
                {
                    return;
                }

                this.m_Third = value;
                if (null != this.m_ControlGrid)
                {
                    this.m_ControlGrid.SortingManager.SortColumnsInScript();
                }
            }
        }

        #endregion

        #region Private Variables
        private AlarmClient m_ControlGrid;
        /// <summary>
        /// Lets code in the same assembly attach a grid after construction, for example to a clone.
        /// Setting it does not re-check names already stored.
        /// </summary>
        internal AlarmClient ControlGrid
        {
            get { return m_ControlGrid; }
            set { m_ControlGrid = value; }
        }

        // default
        private string m_First = Constants.GridColumnName.TimeLCT.ToString();
        private string m_Second = string.Empty;
        private string m_Third = string.Empty;
        #endregion

        #region Constructors

        /// <summary>
        /// Leaves m_ControlGrid null; only Clone uses it.
        /// </summary>
        private SortColumn()
        {
            //default constructor
        }

        public SortColumn(AlarmClient controlGrid)
        {
            //constructor
            m_ControlGrid = controlGrid;
        }
        #endregion

        #region ICloneable Members

        public object Clone()
        {
            // With no grid attached, the three assignments below store the values without
            // validation or sort calls. The copy stays detached until ControlGrid is set.
            SortColumn newSortColumn = new SortColumn();
            newSortColumn.First = this.First;
            newSortColumn.Second = this.Second;
            newSortColumn.Third = this.Third;
            return newSortColumn;
        }

        #endregion
    }
}
