/*
 * Holds the runtime display and behavior settings of the alarm grid as plain flags, plus a custom
 * message, a context menu and an acknowledgment priority range. The priority setters depend on
 * RequiresACKSignature. A value is kept only while that flag is true and the value lies in 1 to
 * 999; otherwise the setter falls back to its default, so the flag must be set before the range.
 * Clone builds a copy that shares neither the context menu nor the message object with the source,
 * then replaces an inverted range. Dispose releases the custom message.
 */
using System;

using ElleLix.AlarmGrid.UI.Grid.Properties;

namespace ElleLix.AlarmGrid.Entity.Configuration
{
    public class RuntimeBehaviorProperty : ICloneable , IDisposable
    {
        #region Member Variables
        private bool m_ShowHeading;
        private bool m_ShowStatusBar;
        private bool m_ShowGrid;
        private bool m_ShowMessage;
        private bool m_ShowContextMenu;
        private bool m_QueryStartup;
        private bool m_HideErrors;
        private bool m_RetainHidden;
        private bool m_AutoScroll;
        private String m_RowSelection;
        private bool m_AllowColumnResize;
        private int m_AutoResumeDuration;
        private bool m_bRequiresACKSignature;
        private bool m_ShowRowHeader;

        /// <summary>
        /// Created here so CustomMessage is non-null on a new instance; Clone writes the message
        /// text into this object of the copy rather than replacing it.
        /// </summary>
        private ShowMessage m_CustomMessage = new ShowMessage();
        /// <summary>
        /// 1 and 999 are both the starting range and the values the priority setters fall back to
        /// when ValidatePriority rejects a value, so an unset or rejected range covers 1 through
        /// 999.
        /// </summary>
        private int m_iFromPriority = 1;
        private int m_iToPriority = 999;
        private ContextMenu m_ContextMenu = new ContextMenu();

        #endregion

        #region Public Properties
        public bool ShowHeading
        {
            get { return m_ShowHeading; }
            set { m_ShowHeading = value; }
        }

        public bool ShowRowHeader
        {
            get { return m_ShowRowHeader; }
            set { m_ShowRowHeader = value; }
        }

        public bool ShowStatusBar
        {
            get { return m_ShowStatusBar; }
            set { m_ShowStatusBar = value; }
        }

        public bool ShowGrid
        {
            get { return m_ShowGrid; }
            set { m_ShowGrid = value; }
        }

        public bool ShowMessage
        {
            get { return m_ShowMessage; }
            set { m_ShowMessage = value; }
        }

        public ShowMessage CustomMessage
        {
            get { return m_CustomMessage; }
            set { m_CustomMessage = value; }
        }

        public bool ShowContextMenu
        {
            get { return m_ShowContextMenu; }
            set { m_ShowContextMenu = value; }
        }

        public bool QueryStartup
        {
            get { return m_QueryStartup; }
            set { m_QueryStartup = value; }
        }

        public bool HideErrors
        {
            get { return m_HideErrors; }
            set { m_HideErrors = value; }
        }

        public bool RetainHidden
        {
            get { return m_RetainHidden; }
            set { m_RetainHidden = value; }
        }

        public bool AutoScroll
        {
            get { return m_AutoScroll; }
            set { m_AutoScroll = value; }
        }

        public String RowSelection
        {
            get { return m_RowSelection; }
            set { m_RowSelection = value; }
        }

        public bool AllowColumnResize
        {
            get { return m_AllowColumnResize; }
            set { m_AllowColumnResize = value; }
        }

        public int AutoResumeDuration
        {
            get { return m_AutoResumeDuration; }
            set { m_AutoResumeDuration = value; }
        }

        /// <summary>
        /// Recreates the menu on read if null was assigned, so callers such as Clone always get an
        /// instance.
        /// </summary>
        public ContextMenu ContextMenu
        {
            get
            {
                if (m_ContextMenu == null)
                    m_ContextMenu = new ContextMenu();

                return m_ContextMenu;
            }

            set { m_ContextMenu = value; }
        }

        public bool RequiresACKSignature
        {
            get { return m_bRequiresACKSignature; }
            set { m_bRequiresACKSignature = value; }
        }

        public int FromPriority
        {
            get { return m_iFromPriority; }
            set
            {
                // A value is rejected if it is outside 1 to 999 or if RequiresACKSignature is
                // false at the time of the call. For example, with the flag false, FromPriority =
                // 500 stores 1; with it true, 500 stores 500 and 1200 stores 1.
                if (this.ValidatePriority(value))
                {
                    m_iFromPriority = value;
                }
                else
                {
                    m_iFromPriority = 1;
                }
            }
        }

        public int ToPriority
        {
            get { return m_iToPriority; }
            set
            {
                // Same rule as FromPriority, but a rejected value resets to 999; for example,
                // ToPriority = 0 stores 999 whatever the flag.
                if (this.ValidatePriority(value))
                {
                    m_iToPriority = value;
                }
                else
                {
                    m_iToPriority = 999;
                }
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// This method will validate the passed int value, it validates if the range is valid for priority and 
        /// that this priority range should be used for alarm acknowledgment or not
        /// </summary>
        private bool ValidatePriority(int iValue)
        {
            bool bReturn = false;
            // bReturn stays false when acknowledgment signatures are not required, so the range
            // check decides the result only while the flag is true.
            if (this.RequiresACKSignature == true)
            {
                if (iValue >= 1 &&
                    iValue <= 999)
                {
                    bReturn = true;
                }
                else
                {
                    bReturn = false;
                }
            }
            return bReturn;
        }
        #endregion

        #region ICloneable Members

        public object Clone()
        {
            // The new instance starts with the field defaults above, including its own ShowMessage
            // and ContextMenu, which the assignments below fill in.
            RuntimeBehaviorProperty runtimeBehaviorProperty = new RuntimeBehaviorProperty();

            runtimeBehaviorProperty.AllowColumnResize = this.AllowColumnResize;
            runtimeBehaviorProperty.AutoResumeDuration = this.AutoResumeDuration;
            runtimeBehaviorProperty.AutoScroll = this.AutoScroll;
            // Copies only the message text into the copy's own ShowMessage, so the copy does not
            // share the source's ShowMessage object.
            runtimeBehaviorProperty.CustomMessage.CustomMessage = this.CustomMessage.CustomMessage;
            runtimeBehaviorProperty.HideErrors = this.HideErrors;
            runtimeBehaviorProperty.QueryStartup = this.QueryStartup;
            runtimeBehaviorProperty.RetainHidden = this.RetainHidden;
            runtimeBehaviorProperty.RowSelection = this.RowSelection;
            runtimeBehaviorProperty.ShowContextMenu = this.ShowContextMenu;
            runtimeBehaviorProperty.ShowGrid = this.ShowGrid;
            runtimeBehaviorProperty.ShowHeading = this.ShowHeading;
            runtimeBehaviorProperty.ShowRowHeader = this.ShowRowHeader;
            runtimeBehaviorProperty.ShowMessage = this.ShowMessage;
            runtimeBehaviorProperty.ShowStatusBar = this.ShowStatusBar;
            // CloneContextMenu returns a new menu, so toggling a menu flag on the copy does not
            // change the source.
            runtimeBehaviorProperty.ContextMenu = CloneContextMenu(this.ContextMenu);
            // Must come before the two priority assignments: with the flag still false on the new
            // instance, the setters would reject the copied values and store 1 and 999.
            runtimeBehaviorProperty.RequiresACKSignature = this.RequiresACKSignature;
            runtimeBehaviorProperty.FromPriority = this.FromPriority;
            runtimeBehaviorProperty.ToPriority = this.ToPriority;

            // A copied range with From above To is replaced by the full range; for example, From
            // 800 and To 200 become 1 and 999. The setters end up storing 1 and 999 whether or not
            // they accept them, since those are also their fallbacks.
            if (runtimeBehaviorProperty.FromPriority > runtimeBehaviorProperty.ToPriority)
            {
                runtimeBehaviorProperty.FromPriority = 1;
                runtimeBehaviorProperty.ToPriority = 999;
            }

            return runtimeBehaviorProperty;
        }

        public void Dispose()
        {
            // Only the custom message is disposed; the context menu is left as is.
            if (this.CustomMessage != null)
            {
                this.CustomMessage.Dispose();
            }
        }

        private ContextMenu CloneContextMenu(ContextMenu contextMenu)
        {
            // Copies each listed menu flag into a new ContextMenu by hand. A flag that is not
            // listed here keeps, in the copy, whatever a new ContextMenu holds.
            ContextMenu retContextMenu = new ContextMenu();
            retContextMenu.AckAll = contextMenu.AckAll;
            retContextMenu.AckOthers = contextMenu.AckOthers;
            retContextMenu.AckSelected = contextMenu.AckSelected;
            retContextMenu.AckSelectedGroups = contextMenu.AckSelectedGroups;
            retContextMenu.AckSelectedPriorities = contextMenu.AckSelectedPriorities;
            retContextMenu.AckSelectedTags = contextMenu.AckSelectedTags;
            retContextMenu.AckVisible = contextMenu.AckVisible;
            retContextMenu.Favorites = contextMenu.Favorites;
            retContextMenu.Freeze = contextMenu.Freeze;
            retContextMenu.Hidden = contextMenu.Hidden;
            retContextMenu.HideAll = contextMenu.HideAll;
            retContextMenu.HideOthers = contextMenu.HideOthers;
            retContextMenu.HideSelected = contextMenu.HideSelected;
            retContextMenu.HideSelectedGroups = contextMenu.HideSelectedGroups;
            retContextMenu.HideSelectedPriorities = contextMenu.HideSelectedPriorities;
            retContextMenu.HideSelectedTags = contextMenu.HideSelectedTags;
            retContextMenu.HideVisible = contextMenu.HideVisible;
            retContextMenu.Requery = contextMenu.Requery;
            retContextMenu.Reset = contextMenu.Reset;
            retContextMenu.Sort = contextMenu.Sort;
            retContextMenu.Statistics = contextMenu.Statistics;
            retContextMenu.UnhideAll = contextMenu.UnhideAll;
            return retContextMenu;
        }
        #endregion
    }
}
