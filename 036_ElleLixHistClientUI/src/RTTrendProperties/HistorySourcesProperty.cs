/*
 * Presents the TrendClient's server collection as a list of history sources that can be added,
 * looked up, updated and removed by name. Only InitializeData assigns m_servers, so it must run
 * before the collection is used. Items builds a new HistorySourceProperty for every server on each
 * read. Add also rebinds chart items that already name the new source, so they retrieve through
 * it. When a name is not found, the user is told and the method returns null or false.
 */
using System;
using System.Collections.Generic;
using ElleLix.HistClient.Database;

namespace ElleLix.HistClient.UI.RTTrendProperties
{
    public class HistorySourcesProperty : BaseProperty, IBaseProperty, IDisposable, ICloneable
    {
        /// <summary>
        /// Cached wrappers rebuilt by UpdateHistorySourceArray, or null when there are no servers.
        /// </summary>
        private HistorySourceProperty[] m_items;
        /// <summary>
        /// Cached server count, refreshed by InitializeData and on every Count read.
        /// </summary>
        private int m_count;
        private RTTServers m_servers;

        public HistorySourcesProperty(TrendClient control)
        {
            m_rttcontrol = control;
            m_chartControl = control.ChartControl;
            m_items = null;
            m_count = 0;
        }

        void IBaseProperty.InitializeData()
        {
            m_servers = m_rttcontrol.Servers;
            UpdateHistorySourceArray();
            m_count = m_servers.Count;
        }

        // Public properties
        public HistorySourceProperty[] Items
        {
            // Every read rebuilds the array, so callers get new wrapper objects each time. Each
            // wrapper still refers to its own server object.
            get
            {
                UpdateHistorySourceArray();
                return m_items;
            }
        }
        public int Count
        {
            get
            {
                m_count = m_servers.Count;
                return m_count;
            }
        }
        public object Add(string SourceName, string Type)
        {
            // An invalid type is reported together with the default, then replaced by InSQL
            // instead of the call being rejected.
            if (Type.ToUpper() != Resources.InTouch.ToUpper() && Type.ToUpper() != Resources.InSQL.ToUpper())
            {
                string message;
                message = "'" + Resources.InTouch + "', '" + Resources.InSQL + "'";

                string defVal = "'" + Resources.InSQL + "'";
                TrendClient.LogAndShowInfoMessage(String.Format(Resources.InvalidParameterForMethod_UsingDefault_Msg, Type, "Type", "HistorySources.Add()", message, defVal));
                Type = Resources.InSQL;
            }

            m_servers.AddServer(new RTTServer(SourceName));

            // The server is fetched back by name after being added. If the lookup returns null,
            // the user sees the invalid-server message and null is returned.
            RTTServer server = m_servers.GetServer(SourceName);
            if (server == null)
            {
                TrendClient.LogAndShowInfoMessage(Resources.InvalidServer_Msg);
                return null;
            }

            // InTouch maps to aaServerType.InTouch, and the InSQL choice maps to
            // aaServerType.File, the same as HistorySourceProperty.Type.
            if (Type.ToUpper() == Resources.InTouch.ToUpper())
            {
                server.ServerType = aaServerType.InTouch;
            }
            else
            {
                server.ServerType = aaServerType.File;
            }

            m_servers.Update(server);


            HistorySourceProperty objNewServer = new HistorySourceProperty(m_rttcontrol, server);

            aaTrendItem trendItem;
            // Chart items whose pen already names this source, compared exactly and with case, get
            // a new tag from CreateTagForRTT. They are then registered again for retrieval under
            // their PenID.
            foreach (ITrendItemImpl item in m_chartControl.Items)
            {
                trendItem = item as aaTrendItem;
                if (trendItem.PenData.HistSource == server.Name)
                {
                    trendItem.Tag = m_rttcontrol.CreateTagForRTT(server.Name, trendItem.PenData.HistTag);
                    m_chartControl.UpdateRTItemsForRetrieval(trendItem.Tag, trendItem.PenData.PenID);
                }
            }
            return objNewServer;
        }

        public object GetSource(string SourceName)
        {
            RTTServer server = m_servers.GetServer(SourceName);
            if (server == null)
            {
                TrendClient.LogAndShowInfoMessage(Resources.InvalidServer_Msg);
                return null;
            }
            HistorySourceProperty objNewServer = new HistorySourceProperty(m_rttcontrol, server);
            return objNewServer;
        }

        public bool Update(string SourceName)
        {
            bool retVal = false;
            RTTServer server = m_servers.GetServer(SourceName);
            if (server == null)
            {
                TrendClient.LogAndShowInfoMessage(Resources.InvalidServer_Msg);
                return false;
            }

            retVal = m_servers.Update(server);

            // After saving, pens that use this source, matched without regard to case, copy its
            // UNC path, but only when the server is InTouch. The method returns Update's result
            // whatever the loop does.
            foreach (aaPenItem pen in m_rttcontrol.PenData.PenList.Values)
            {
                if (pen.HistSourceStr.ToLower().Equals(SourceName.ToLower()) && server.ServerType == aaServerType.InTouch)
                {
                    pen.UNCPath = server.UNCPath;
                }
            }

            return retVal;
        }

        /// <summary>
        /// An unknown name is reported and returns false; otherwise the result of Remove is
        /// returned. Pens and chart items that name the source are not changed here.
        /// </summary>
        public bool Remove(string SourceName)
        {
            RTTServer server = m_servers.GetServer(SourceName);
            if (server == null)
            {
                TrendClient.LogAndShowInfoMessage(Resources.InvalidServer_Msg);
                return false;
            }
            return m_servers.Remove(server);
        }

        private void UpdateHistorySourceArray()
        {
            try
            {
                // With no servers, m_items becomes null rather than an empty array.
                if (m_servers.Count > 0)
                {
                    // The old wrappers are disposed before they are replaced, although their
                    // Dispose does no work.
                    if (m_items != null)
                    {
                        foreach (HistorySourceProperty item in m_items)
                        {
                            item.Dispose();
                        }
                    }
                    HistorySourceProperty[] items = new HistorySourceProperty[(int)m_servers.Count];
                    int i = 0;
                    foreach (RTTServer ser in m_servers.Items)
                    {
                        HistorySourceProperty data = new HistorySourceProperty(m_rttcontrol, ser);
                        items[i] = data;
                        i = i + 1;
                    }
                    m_items = items;
                }
                else
                {
                    m_items = null;
                }
            }
            catch (Exception exp)
            {
                // Any exception is logged at trace level and leaves m_items as it was, so Items
                // then returns the previous array.
                Diagnostics.Logger.LogTrace("Unable to update historysource array in function HistorySources.UpdateHistorySourceArray() " + exp.Message);
            }
        }

        #region "Dispose"

        public void Dispose()
        {
        }

        #endregion "Dispose"

        /// <summary>
        /// Returns a new collection for the same TrendClient, on which InitializeData has not run.
        /// </summary>
        public object Clone()
        {
            return new HistorySourcesProperty(m_rttcontrol);
        }
    }
}
