/*
 * Keeps the control's colour settings and several other property groups undoable. Each assignment
 * to the grouped colour property first records a clone of the colours it replaces with the undo
 * service under the key "Colors". The two IUndoRedo callbacks later take a stored snapshot back by
 * that same string key and either apply it through the matching property or release it. The keys
 * "QueryFilters", "Colors", "RuntimeBehavior", "AlarmMode", "TimeFormatAndZone" and
 * "ColumnsDetail" must therefore be spelled the same in both callbacks and wherever an entry is
 * recorded.
 */
using System;
using ElleLix.Visualization.GraphicLibraryPublic;
using ElleLix.AlarmGrid.Common.Constants;
using Infragistics.Win.UltraWinGrid;
using ElleLix.AlarmGrid.Common.Log;
using System.Windows.Forms;
using ElleLix.AlarmGrid.Common.Util;
using ElleLix.AlarmGrid.Entity.Configuration;


namespace ElleLix.AlarmGrid.UI.Grid
{
    public partial class AlarmClient : IUndoRedo
    {
        //Add Property data changes to UndoRedo Buffer
        internal ColorsProperty ColorsProperty
        {
            // Returns one cached instance, created on the first read and refreshed from the six
            // live colour properties on every read, so an instance a caller took earlier is
            // overwritten in place by the next read.
            get
            {
                if (null == m_ColorsProperty)
                {
                    m_ColorsProperty = new ColorsProperty();
                }

                m_ColorsProperty.AlarmColor = AlarmColor;
                m_ColorsProperty.EventColor = EventColor;
                m_ColorsProperty.FlashUnAckAlarms = FlashUnAckAlarms;
                m_ColorsProperty.GridColor = GridColor;
                m_ColorsProperty.HeadingColor = HeadingColor;
                m_ColorsProperty.WindowColor = WindowColor;

                return m_ColorsProperty;
            }
            set
            {
                // Clearing the cache first matters when value is the very instance a getter handed
                // out: the ColorsProperty read on the next line would otherwise copy the current
                // colours into value and wipe the new ones before they are applied.
                m_ColorsProperty = null;
                if (null != m_UndoService)
                {
                    // The clone captures the colours as they are before this assignment, and
                    // cloning keeps later getter refreshes from changing it; this also runs when
                    // ProcessUndoRedo assigns a stored snapshot, so each undo or redo step records
                    // the state it replaces.
                    m_UndoService.AddUndoRedo("Colors", ColorsProperty.Clone(), FENTEVEX_Description.Colors_Undo_Descrition, this);
                }

                AlarmColor = value.AlarmColor;
                EventColor = value.EventColor;
                FlashUnAckAlarms = value.FlashUnAckAlarms;
                GridColor = value.GridColor;
                HeadingColor = value.HeadingColor;
                WindowColor = value.WindowColor;

                // From here on, value is the cached instance that later getter reads refresh in
                // place.
                m_ColorsProperty = value;
            }
        }

        #region IUndoRedo Members

        /// <summary>
        /// Dispose some datastructure entity
        /// </summary>
        /// <param name="property">PropertyName</param>
        /// <param name="value">The value of coresponding PropertyName</param>
        void IUndoRedo.Dispose(object property, object value)
        {
            // Releases a stored snapshot by its key; a key not listed here is ignored. Each branch
            // casts with as and then calls Dispose, so the stored value must be of the type
            // recorded for that key.
            string key = (string)property;
            if (key == "QueryFilters")
            {
                FilterProperty filters = value as FilterProperty;
                filters.Dispose();
            }
            else if (key == "Colors")
            {
                ColorsProperty colors = value as ColorsProperty;
                colors.Dispose();
            }
            else if (key == "RuntimeBehavior")
            {
                RuntimeBehaviorProperty runtimeBehavior = value as RuntimeBehaviorProperty;

                runtimeBehavior.Dispose();
            }
            else if (key == "AlarmMode")
            {
                UnredoEntity.AlarmModeEntity alarmMode = value as UnredoEntity.AlarmModeEntity;
                alarmMode.Dispose();
            }
            else if (key == "TimeFormatAndZone")
            {
                UnredoEntity.TimeFormatAndZoneEntity timeFormatAndZone = value as UnredoEntity.TimeFormatAndZoneEntity;
                timeFormatAndZone.Dispose();
            }
            else if (key == "ColumnsDetail")
            {
                UnredoEntity.ColumnsDetailEntity columnDetail = value as UnredoEntity.ColumnsDetailEntity;
                columnDetail.Dispose();
            }
        }

        /// <summary>
        /// Set the coresponding PropertyName with the value
        /// </summary>
        /// <param name="property">PropertyName</param>
        /// <param name="value">The value of coresponding PropertyName</param>
        void IUndoRedo.ProcessUndoRedo(object property, object value)
        {
            // Removed before any key is handled, so a temporary default filter kept in the UI
            // context does not outlive an undo or redo step.
            UIContext.DeleteParameter(ContextKey.TempDefaultFilter.ToString());
            string key = (string)property;
            if (key == "QueryFilters")
            {
                // Each branch assigns through the property rather than the field, so the setter
                // runs; for Colors that setter also records the colours being replaced.
                QueryFiltersEntity = (FilterProperty)value;
            }
            else if (key == "Colors")
            {
                ColorsProperty = (ColorsProperty)value;
            }
            else if (key == "RuntimeBehavior")
            {
                RuntimeBehaviorProperty = (RuntimeBehaviorProperty)value;
            }
            else if (key == "AlarmMode")
            {
                AlarmModeEntity = (UnredoEntity.AlarmModeEntity)value;
            }
            else if (key == "TimeFormatAndZone")
            {
                TimeFormatAndZoneEntity = (UnredoEntity.TimeFormatAndZoneEntity)value;
            }
            else if (key == "ColumnsDetail")
            {
                ColumnsDetailEntity = (UnredoEntity.ColumnsDetailEntity)value;

                // Only column details need the grid columns bound again after the assignment.
                ColumnsManager.BindColumns();

            }

            // The control is repainted after every call, including one whose key matched no
            // branch.
            this.Invalidate();
        }

        #endregion
    }
}
