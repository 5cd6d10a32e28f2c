using System;
using System.Collections.Generic;

using ElleLix.Visualization.GraphicLibraryPublic;

namespace ElleLix.HistClient.UI
{
    /// <summary>
    /// The custom property user control for Pen properties. 
    /// This class return the user control
    /// </summary>
    internal class aaPenEditorData : ICustomConfigurationData, IDisposable
    {
        private bool m_hasErrors;
        private Dictionary<string, aaPenItem> m_PenList;
        private TrendClient m_control;

        RTTServers servers;

        /// <summary>
        /// Clone function to provide deep copy of the pen for user control, as we need original copy 
        /// to restore the values, in case user cancels the property
        /// sheet
        /// </summary>
        /// <returns>aaPenEditorData object</returns>
        public aaPenEditorData Clone()
        {
            // The copy gets its own dictionary of cloned pens so edits made in the property sheet
            // never touch the live pens; the control and server list are shared, not copied.
            aaPenEditorData objPenData = new aaPenEditorData(m_control, servers);
            objPenData.m_hasErrors = m_hasErrors;
            if (PenList != null)
            {
                // A null PenList stays null in the copy only if the constructor's empty dictionary
                // is replaced; here the copy keeps that empty dictionary instead.
                objPenData.m_PenList = new Dictionary<string, aaPenItem>();
                foreach (aaPenItem penex in PenList.Values)
                {
                    // Keys are rebuilt from each pen's PenID, so two pens with the same ID make
                    // Add throw.
                    objPenData.m_PenList.Add(penex.PenID, penex.Clone());
                }
            }
            objPenData.m_control = m_control;
            return objPenData;
        }

        public aaPenEditorData(TrendClient ctrl, RTTServers _servers)
        {
            m_control = ctrl;
            m_PenList = new Dictionary<string, aaPenItem>();

            servers = _servers;
        }

        #region public properties
        /// <summary>
        /// gets TrendClient control object
        /// </summary>
        internal TrendClient ParentControl
        {
            get
            {
                return m_control;
            }
        }

        /// <summary>
        /// gets/sets PenList of pens
        /// </summary>
        internal Dictionary<string, aaPenItem> PenList
        {
            get
            {
                return m_PenList;
            }
            set
            {
                m_PenList = value;
                // The error flag is recomputed from scratch on every assignment; any pen with
                // errors sets it, and an empty or null list clears it.
                m_hasErrors = false;
                if (m_PenList != null)
                {
                    foreach (aaPenItem pen in m_PenList.Values)
                    {
                        m_hasErrors |= pen.HasErrors;
                    }
                }
            }
        }
        #endregion

        #region ICustomConfigurationData Implementation
        /// <summary>
        /// gets the aaPenEditorPage which provides UI del for the pens
        /// </summary>
        public ElleLix.Visualization.GraphicLibraryPublic.ICustomConfigurationControl Control
        {
            get
            {
                // A new editor page is built on every read, so callers should hold on to the
                // instance they get.
                return new aaPenEditorPage(m_control, servers);
            }
        }

        /// <summary>
        /// gets detailed description about Trend.Pens propery
        /// </summary>
        public string Description
        {
            get { return Resources.Pens_Description; }
        }

        /// <summary>
        /// gets display name of the property Trend.Pens
        /// </summary>
        public string DisplayName
        {
            get { return Resources.Pens_Name; }
        }

        /// <summary>
        /// checks if m_hasErrors member variable is set or not
        /// </summary>
        public bool HasErrors
        {
            // Reports the flag of the control's current PenData, not of this instance, so a clone
            // reflects the live pen set.
            get { return m_control.PenData.m_hasErrors; }
        }

        /// <summary>
        /// gets the icon which is associated with group custom property
        /// </summary>
        public System.Drawing.Image LargeIcon
        {
            get { return Resources.Pens_large; }
        }

        /// <summary>
        /// gets error icon associated with this group custom property
        /// </summary>
        public System.Drawing.Image LargeIcon_Error
        {
            get { return Resources.Pens_error_large; }
        }

        /// <summary>
        /// gets the icon which is associated with group in the property sheet
        /// </summary>
        public System.Drawing.Image SmallIcon
        {
            get { return Resources.Pens; }
        }

        /// <summary>
        /// gets error icon for icon display when we update with error
        /// </summary>
        public System.Drawing.Image SmallIcon_Error
        {
            get { return Resources.Pens_error; }
        }
        #endregion ICustomConfigurationData Implementation

        public void Dispose()
        {
            // Only the pens are disposed; the control and server list are shared with clones and
            // are left alone.
            if (PenList != null)
            {
                foreach (aaPenItem pen in PenList.Values)
                {
                    if (pen != null)
                        pen.Dispose();
                }
            }
        }
    }
}
