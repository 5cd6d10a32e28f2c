/*
 * Reads and writes the control's persisted configuration. The binary Save writes the column list
 * and then a fixed run of fields, and the two loaders read that run back in the same order;
 * LoadLatestVersion alone also reads three acknowledgement signature values at the end. Each
 * loader is split into sections with their own try blocks, so a failing section is logged and the
 * next one continues from wherever the reader stopped. The XML Save writes the column list,
 * database, time range picker, each entry from NeedSerializeAttribute.GetProperties and the time
 * format and zone as child elements, while SetLocalizedContent replaces column display names by
 * position.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Drawing.Design;
using CBitmap = System.Drawing.Bitmap;
using ElleLix.Visualization.GraphicLibraryPublic;
using System.Xml;
using ElleLix.AlarmGrid.Common.Util;
using ElleLix.AlarmGrid.Common.Log;
using Infragistics.Win.UltraWinGrid;
using ElleLix.AlarmGrid.Entity.Configuration;
using System.IO;
using ElleLix.AlarmGrid.UI.Grid;
using ElleLix.AlarmGrid.Common.Constants;
using ElleLix.AlarmGrid.UI.Shared.Util;
using ElleLix.AlarmGrid.UI.UnredoEntity;

namespace ElleLix.AlarmGrid.UI.Grid
{
    public partial class AlarmClient : IWellKnownClientControl
    {
        /// <summary>
        /// Reads the same sequence as LoadLatestVersion but stops after the group-by header flag,
        /// without the three acknowledgement signature values.
        /// </summary>
        private void LoadOldVersion(IBinaryReader reader)
        {
            try
            {
                // A column list that cannot be read falls back to GetDefaultColumnList, so the
                // later steps still have columns to work with.
                LoadColumnList(reader);
            }
            catch (System.Exception ex)
            {
                MessageUtil.LogTraceMessage("Load(IBinaryReader reader) LoadColumnList error:" + ex.Message);
                GetDefaultColumnList();
            }
            //Add OrigialColumnList
            Logger.GetLog().Trace("Load(IBinaryReader reader): Start to add column list to context");
            try
            {
                // A clone of the loaded columns is stored under OrigialColumnList, separate from
                // the live list the columns manager keeps.
                this.m_UIContext.AddParameter(ContextKey.OrigialColumnList.ToString(), m_ColumnsManager.CloneColumnList(m_ColumnsManager.GetColumnList()));
            }
            catch (System.Exception ex)
            {
                MessageUtil.LogTraceMessage("Load(IBinaryReader reader) add originalcolumnlist error:" + ex.Message);
                GetDefaultColumnList();
            }

            Logger.GetLog().Trace("Load(IBinaryReader reader): Start to load properties");
            try
            {
                WTSUtil.WriteLog("interface Load(IBinaryReader reader) begin!!!");
                // From here the reads must follow the binary Save's write order one for one;
                // reading a field out of order shifts every later value. If any read throws, the
                // remaining fields in this block keep their current values and the query filter
                // section starts wherever the reader stopped.
                AllowColumnResize = reader.ReadBoolean();
                AutoResumeDuration = reader.ReadInt32();
                AutoScroll = reader.ReadBoolean();
                Domain = reader.ReadString();
                m_FavoritesName = reader.ReadString();
                FlashUnAckAlarms = reader.ReadBoolean();
                Font = reader.ReadString();
                // Colours are stored as RGB strings and converted back with
                // StringUtil.ConvertRGBToColor, the counterpart of ConvertColorToRGB in Save.
                GridColor = StringUtil.ConvertRGBToColor(reader.ReadString());
                // m_CellDoubleClickAction, deleted
                reader.ReadBoolean();
                // m_CellDoubleClickView, deleted
                reader.ReadString();
                HideErrors = reader.ReadBoolean();
                MaxDatabaseRecords = reader.ReadInt32();
                NewAlarmEventMode = reader.ReadInt32();
                // These two reads consume the constant true and empty string Save writes in these
                // slots; the values are not kept.
                reader.ReadBoolean();
                reader.ReadString();
                QueryStartup = reader.ReadBoolean();
                RetainHidden = reader.ReadBoolean();
                ShowContextMenu = reader.ReadBoolean();
                ShowGrid = reader.ReadBoolean();
                ShowHeading = reader.ReadBoolean();
                NoRecordsMessage.Enabled = reader.ReadBoolean();
                ShowStatusBar = reader.ReadBoolean();
                // Time.Type and Time.Format pair with the Time.Type and m_TimeFormat_Format values
                // Save writes at this point.
                Time.Type = reader.ReadBoolean();
                Time.Format = reader.ReadString();
                UpdateToCurrentTime = reader.ReadBoolean();

                Visible = reader.ReadBoolean();
                WindowColor = StringUtil.ConvertRGBToColor(reader.ReadString());
                SetTimeZone(reader.ReadString());
                /*******************FB27046* for time zone***************************/
                if (TimeZone.m_TimeZone == "")
                {
                    // An empty stored time zone is replaced by the machine's current zone from
                    // DateUtil.GetCurrentTimeZone.
                    SetTimeZone(DateUtil.GetCurrentTimeZone());
                }
                // Read into AlarmQuery_Internal; Save writes m_AlarmQuery in this slot.
                AlarmQuery_Internal = reader.ReadString();
                RowSelection = reader.ReadString();
                AckComment.DefaultValue = reader.ReadString();
                AckComment.UseDefault = reader.ReadBoolean();
                Database.Authentication = reader.ReadString();
                Database.Name = reader.ReadString();
                Database.Password = reader.ReadString();
                Database.ServerName = reader.ReadString();
                Database.UserID = reader.ReadString();
                EventColor.BackGround = StringUtil.ConvertRGBToColor(reader.ReadString());
                EventColor.ForeGround = StringUtil.ConvertRGBToColor(reader.ReadString());
                HeadingColor.BackGround = StringUtil.ConvertRGBToColor(reader.ReadString());
                HeadingColor.ForeGround = StringUtil.ConvertRGBToColor(reader.ReadString());
                SortColumn_Internal.First = reader.ReadString();
                SortColumn_Internal.Second = reader.ReadString();
                SortColumn_Internal.Third = reader.ReadString();
                SortOrder.First = reader.ReadBoolean();
                SortOrder.Second = reader.ReadBoolean();
                SortOrder.Third = reader.ReadBoolean();
                // The time range picker, the context menu and the alarm colours each read their
                // own fields from the same reader, so their formats are part of this one sequence.
                LoadTimeRangePicker(reader);
                NoRecordsMessage.Message = reader.ReadString();
                WTSUtil.WriteLog("interface Load(IBinaryReader reader) begin to load menu!!!");
                ContextMenu.Load(reader);
                AlarmColor.Load(reader);
            }
            catch (System.Exception ex)
            {
                WTSUtil.WriteLog("interface Load(IBinaryReader reader) error in the process!!!");
                MessageUtil.LogTraceMessage("Load(IBinaryReader reader) load properties error:" + ex.Message);
            }
            Logger.GetLog().Trace("Load(IBinaryReader reader): Start to load query filter");
            try
            {
                // QueryFilters.Load(reader) returns the filter set that replaces the property;
                // ConvertDefaultFilter is applied only outside design time.
                QueryFilters = QueryFilters.Load(reader);
                if (!this.DesignTimeMode)
                {
                    ConvertDefaultFilter();
                }
            }
            catch (System.Exception ex)
            {
                MessageUtil.LogTraceMessage("Load(IBinaryReader reader) load query filter error:" + ex.Message);
            }

            if (!DesignTimeMode)
            {
                // This second, reader-less Load runs at runtime even when reading the filters
                // above failed.
                QueryFilters.Load(this);
            }

            Logger.GetLog().Trace("Load(IBinaryReader reader): Start to load Client Mode");
            try
            {
                int mode = reader.ReadInt32();

                // Example: a stored 4 gives HistoricalEvents, while 1, 0 or any other value not
                // listed gives CurrentAlarms.
                switch (mode)
                {
                    case 2:
                        m_ClientMode = AlarmControlType.RecentAlarmsAndEvents;
                        break;
                    case 3:
                        m_ClientMode = AlarmControlType.HistoricalAlarms;
                        break;
                    case 4:
                        m_ClientMode = AlarmControlType.HistoricalEvents;
                        break;
                    case 5:
                        m_ClientMode = AlarmControlType.HistoricalAlarmsAndEvents;
                        break;
                    default:
                        m_ClientMode = AlarmControlType.CurrentAlarms;
                        break;
                }
                // Read after the mode, matching Save's order; if either read throws, the mode and
                // time format type keep their current values.
                m_TimeFormat.Type = reader.ReadBoolean();
            }
            catch (System.Exception ex)
            {
                MessageUtil.LogTraceMessage("Load(IBinaryReader reader)  load client mode error:" + ex.Message);
            }
            try
            {
                // Kept in its own try so a failure here cannot undo the client mode already read.
                ShowGroupByHeader = reader.ReadBoolean();
            }
            catch (System.Exception ex)
            {
                MessageUtil.LogTraceMessage("Load(IBinaryReader reader)  load ShowRowHeader error:" + ex.Message);
            }
        }

        /// <summary>
        /// Follows the same sequence as LoadOldVersion and then reads the three acknowledgement
        /// signature values Save writes last.
        /// </summary>
        private void LoadLatestVersion(IBinaryReader reader)
        {
            try
            {
                LoadColumnList(reader);
            }
            catch (System.Exception ex)
            {
                MessageUtil.LogTraceMessage("Load(IBinaryReader reader) LoadColumnList error:" + ex.Message);
                // Falls back to the default columns so later steps still have a list to clone and
                // bind.
                GetDefaultColumnList();
            }
            //Add OrigialColumnList
            Logger.GetLog().Trace("Load(IBinaryReader reader): Start to add column list to context");
            try
            {
                // Stores a clone of the loaded column list in the UI context under
                // OrigialColumnList.
                this.m_UIContext.AddParameter(ContextKey.OrigialColumnList.ToString(), m_ColumnsManager.CloneColumnList(m_ColumnsManager.GetColumnList()));
            }
            catch (System.Exception ex)
            {
                MessageUtil.LogTraceMessage("Load(IBinaryReader reader) add originalcolumnlist error:" + ex.Message);
                GetDefaultColumnList();
            }

            Logger.GetLog().Trace("Load(IBinaryReader reader): Start to load properties");
            try
            {
                WTSUtil.WriteLog("interface Load(IBinaryReader reader) begin!!!");
                // Field order must match the binary Save exactly; an exception anywhere in this
                // block leaves the remaining fields unchanged and the filter section continues
                // from the reader's current position.
                AllowColumnResize = reader.ReadBoolean();
                AutoResumeDuration = reader.ReadInt32();
                AutoScroll = reader.ReadBoolean();
                Domain = reader.ReadString();
                m_FavoritesName = reader.ReadString();
                FlashUnAckAlarms = reader.ReadBoolean();
                Font = reader.ReadString();
                GridColor = StringUtil.ConvertRGBToColor(reader.ReadString());
                // m_CellDoubleClickAction, deleted
                reader.ReadBoolean();
                // m_CellDoubleClickView, deleted
                reader.ReadString();
                HideErrors = reader.ReadBoolean();
                MaxDatabaseRecords = reader.ReadInt32();
                NewAlarmEventMode = reader.ReadInt32();
                // Consumes the placeholder bool and string Save writes here; neither value is
                // kept.
                reader.ReadBoolean();
                reader.ReadString();
                QueryStartup = reader.ReadBoolean();
                RetainHidden = reader.ReadBoolean();
                ShowContextMenu = reader.ReadBoolean();
                ShowGrid = reader.ReadBoolean();
                ShowHeading = reader.ReadBoolean();
                NoRecordsMessage.Enabled = reader.ReadBoolean();
                ShowStatusBar = reader.ReadBoolean();
                Time.Type = reader.ReadBoolean();
                Time.Format = reader.ReadString();
                UpdateToCurrentTime = reader.ReadBoolean();

                Visible = reader.ReadBoolean();
                WindowColor = StringUtil.ConvertRGBToColor(reader.ReadString());
                SetTimeZone(reader.ReadString());
                /*******************FB27046* for time zone***************************/
                if (TimeZone.m_TimeZone == "")
                {
                    // An empty stored zone falls back to the current machine time zone.
                    SetTimeZone(DateUtil.GetCurrentTimeZone());
                }
                AlarmQuery_Internal = reader.ReadString();
                RowSelection = reader.ReadString();
                AckComment.DefaultValue = reader.ReadString();
                AckComment.UseDefault = reader.ReadBoolean();
                Database.Authentication = reader.ReadString();
                Database.Name = reader.ReadString();
                Database.Password = reader.ReadString();
                Database.ServerName = reader.ReadString();
                Database.UserID = reader.ReadString();
                EventColor.BackGround = StringUtil.ConvertRGBToColor(reader.ReadString());
                EventColor.ForeGround = StringUtil.ConvertRGBToColor(reader.ReadString());
                HeadingColor.BackGround = StringUtil.ConvertRGBToColor(reader.ReadString());
                HeadingColor.ForeGround = StringUtil.ConvertRGBToColor(reader.ReadString());
                SortColumn_Internal.First = reader.ReadString();
                SortColumn_Internal.Second = reader.ReadString();
                SortColumn_Internal.Third = reader.ReadString();
                SortOrder.First = reader.ReadBoolean();
                SortOrder.Second = reader.ReadBoolean();
                SortOrder.Third = reader.ReadBoolean();
                // Nested readers continue the same stream, so their own field layout is part of
                // this format.
                LoadTimeRangePicker(reader);
                NoRecordsMessage.Message = reader.ReadString();
                WTSUtil.WriteLog("interface Load(IBinaryReader reader) begin to load menu!!!");
                ContextMenu.Load(reader);
                AlarmColor.Load(reader);
            }
            catch (System.Exception ex)
            {
                WTSUtil.WriteLog("interface Load(IBinaryReader reader) error in the process!!!");
                MessageUtil.LogTraceMessage("Load(IBinaryReader reader) load properties error:" + ex.Message);
            }
            Logger.GetLog().Trace("Load(IBinaryReader reader): Start to load query filter");
            try
            {
                // The loaded filter set replaces QueryFilters; default filter conversion happens
                // only at runtime.
                QueryFilters = QueryFilters.Load(reader);
                if (!this.DesignTimeMode)
                {
                    ConvertDefaultFilter();
                }
            }
            catch (System.Exception ex)
            {
                MessageUtil.LogTraceMessage("Load(IBinaryReader reader) load query filter error:" + ex.Message);
            }

            if (!DesignTimeMode)
            {
                // Runs outside the try above, so an exception here propagates to the caller.
                QueryFilters.Load(this);
            }

            Logger.GetLog().Trace("Load(IBinaryReader reader): Start to load Client Mode");
            try
            {
                int mode = reader.ReadInt32();

                // Values 2 to 5 map to the named modes; any other stored value selects
                // CurrentAlarms.
                switch (mode)
                {
                    case 2:
                        m_ClientMode = AlarmControlType.RecentAlarmsAndEvents;
                        break;
                    case 3:
                        m_ClientMode = AlarmControlType.HistoricalAlarms;
                        break;
                    case 4:
                        m_ClientMode = AlarmControlType.HistoricalEvents;
                        break;
                    case 5:
                        m_ClientMode = AlarmControlType.HistoricalAlarmsAndEvents;
                        break;
                    default:
                        m_ClientMode = AlarmControlType.CurrentAlarms;
                        break;
                }
                m_TimeFormat.Type = reader.ReadBoolean();
            }
            catch (System.Exception ex)
            {
                MessageUtil.LogTraceMessage("Load(IBinaryReader reader)  load client mode error:" + ex.Message);
            }
            try
            {
               
                // Read separately so a failure affects only this flag.
                ShowGroupByHeader = reader.ReadBoolean();
                
            }
            catch (System.Exception ex)
            {
                MessageUtil.LogTraceMessage("Load(IBinaryReader reader)  load ShowRowHeader error:" + ex.Message);
            }

            //ACK Signature
            AckSignature.Required = reader.ReadBoolean();
            // The signature reads sit outside any try, so an exception from any of them propagates
            // to the caller instead of being logged here.
            AckSignature.MinPriority = reader.ReadInt32();
            AckSignature.MaxPriority = reader.ReadInt32();

        }
        #region IWellKnownClientControl Members

        /// <summary>
        /// Saves the configuration of the control into Xml form.  This is used
        /// for serializing the object to disk.
        /// </summary>
        /// <param name="doc">the XmlDocumentTo save to </param>
        /// <param name="nodeIn">node of c_AlarmClient</param>
        void IWellKnownClientControl.Save(XmlDocument doc, XmlNode nodeIn)
        {
            // The column list, database connection and time range picker each get their own child
            // element of nodeIn, filled by their helper methods.
            XmlElement ele = doc.CreateElement("AlarmControlGrid.ColumnList");
            SaveColumnList(doc, ele);
            nodeIn.AppendChild(ele);
            //Save Database Connection need by FieldNameMapping
            XmlElement dbele = doc.CreateElement("AlarmControlGrid.Database");
            SaveDataBase(doc, dbele);
            nodeIn.AppendChild(dbele);

            XmlElement timerange = doc.CreateElement("AlarmControlGrid.TimeRangePicker");
            SaveTimeRangerPicker(doc, timerange);
            nodeIn.AppendChild(timerange);

            // Each entry becomes an element named by its key; an entry whose value is null is
            // skipped and its element is never appended.
            Dictionary<string, object> col = NeedSerializeAttribute.GetProperties(this);

            foreach (string key in col.Keys)
            {
                XmlElement ele1 = doc.CreateElement(key);
                if (col[key] != null)
                {
                    // The value's runtime type selects the serializer, and the text it writes to
                    // the StringBuilder becomes the element's inner XML.
                    System.Xml.Serialization.XmlSerializer xmlSerializer = new System.Xml.Serialization.XmlSerializer(col[key].GetType());
                    StringBuilder sb = new StringBuilder();
                    StringWriter sw = new StringWriter(sb);
                    xmlSerializer.Serialize(sw, col[key]);
                    sw.Close();
                    ele1.InnerXml = sb.ToString();

                    // Looks for an XML declaration at the start of the serialized text so it can
                    // be moved out of the element content.
                    Regex reg = new Regex(@"<\?xml.*\??>");
                    Match mat = reg.Match(ele1.InnerXml);
                    if (mat.Success)
                    {
                        // Only the first declaration found is kept, hex-encoded with
                        // DesCryptogram.FromTextToHex into nodeIn's XMLHeader attribute; later
                        // entries just have theirs removed.
                        if (nodeIn.Attributes["XMLHeader"] == null)
                        {
                            ((XmlElement)nodeIn).SetAttribute("XMLHeader", DesCryptogram.FromTextToHex(mat.Value));
                        }
                        // String.Replace removes every occurrence of the matched declaration text
                        // from the content.
                        ele1.InnerXml = ele1.InnerXml.Replace(mat.Value, "");
                    }

                    // The Type attribute records the value's full type name beside its serialized
                    // content.
                    ele1.SetAttribute("Type", col[key].GetType().FullName);
                    nodeIn.AppendChild(ele1);
                }
            }

            // serialize the time format and the time zone
            {
                // Time format and zone are written as plain text elements rather than through the
                // serializer loop.
                XmlElement timeele = doc.CreateElement("AlarmControlGrid.TimeFormat");
                timeele.InnerText = m_TimeFormat_Format;
                nodeIn.AppendChild(timeele);
                XmlElement zoneele = doc.CreateElement("AlarmControlGrid.TimeZone");
                zoneele.InnerText = TimeZone.m_TimeZone;
                nodeIn.AppendChild(zoneele);
            }
        }

        /// <summary>
        /// Saves the configuration of the control in binary with the BinaryWriter provided.
        /// This is used for saving the configuration during VIEWCHUNK or Save.
        /// It must save the properties in a defined order.
        /// </summary>
        void IWellKnownClientControl.Save(IBinaryWriter writer)
        {
            try
            {
                // Written ahead of the column list, before the fields the two loaders read.
                AlarmClientLoadSave.Save(writer);
                SaveColumnList(writer);
                // From here the write order defines the binary layout; LoadOldVersion and
                // LoadLatestVersion read the same fields in the same order, so adding, moving or
                // removing a write requires the same change in both.
                writer.Write(m_AllowColumnResize);
                writer.Write(m_AutoResumeDuration);
                writer.Write(m_AutoScroll);
                writer.Write(m_Domain);
                writer.Write(m_FavoritesName);
                writer.Write(m_FlashUnAckAlarms);
                writer.Write(m_Font);
                writer.Write(StringUtil.ConvertColorToRGB(m_GridColor));
                // m_CellDoubleClickAction, deleted
                writer.Write(true);
                // m_CellDoubleClickView, deleted
                writer.Write("");
                writer.Write(m_HideErrors);
                writer.Write(m_MaxDatabaseRecords);
                writer.Write(m_NewAlarmEventMode);
                // m_EnableJavaAction, deleted
                // m_JavaActionScriptName, deleted
                writer.Write(true);
                // The constant true and empty strings fill slots that both loaders read and
                // discard, keeping all later fields at the same positions.
                writer.Write("");

                writer.Write(m_QueryStartup);
                writer.Write(m_RetainHidden);
                writer.Write(m_ShowContextMenu);
                writer.Write(m_ShowGrid);
                writer.Write(m_ShowHeading);
                writer.Write(m_NoRecordsMessage.Enabled);
                writer.Write(m_ShowStatusBar);
                writer.Write(Time.Type);
                writer.Write(m_TimeFormat_Format);
                writer.Write(m_UpdateToCurrentTime);

                writer.Write(m_Visible);
                writer.Write(StringUtil.ConvertColorToRGB(m_WindowColor));
                // Written as stored; on load an empty zone is replaced by the current machine
                // zone.
                writer.Write(m_TimeZone.m_TimeZone);
                writer.Write(m_AlarmQuery);
                writer.Write(m_RowSelection);
                writer.Write(AckComment.DefaultValue);
                writer.Write(AckComment.UseDefault);
                writer.Write(Database.Authentication);
                writer.Write(Database.Name);
                writer.Write(Database.Password);
                writer.Write(Database.ServerName);
                writer.Write(Database.UserID);
                writer.Write(StringUtil.ConvertColorToRGB(EventColor.BackGround));
                writer.Write(StringUtil.ConvertColorToRGB(EventColor.ForeGround));
                writer.Write(StringUtil.ConvertColorToRGB(HeadingColor.BackGround));
                writer.Write(StringUtil.ConvertColorToRGB(HeadingColor.ForeGround));
                writer.Write(SortColumn_Internal.First);
                writer.Write(SortColumn_Internal.Second);
                writer.Write(SortColumn_Internal.Third);
                writer.Write(SortOrder.First);
                writer.Write(SortOrder.Second);
                writer.Write(SortOrder.Third);
                SaveTimeRangePicker(writer);
                writer.Write(m_NoRecordsMessage.Message);
                ContextMenu.Save(writer);
                AlarmColor.Save(writer);
                // Filters are written after the alarm colours, matching where the loaders call
                // QueryFilters.Load(reader).
                QueryFilters.Save(writer);
                // The mode is written as an int; the loaders map 2 to 5 back to named modes and
                // any other value to CurrentAlarms.
                writer.Write((int)this.ClientMode);
                writer.Write(m_TimeFormat.Type);
                writer.Write(m_ShowGroupByHeader);
             
                //ACK Signature
                writer.Write(AckSignature.Required);
                // These three values are the trailing fields that only LoadLatestVersion reads.
                writer.Write(AckSignature.MinPriority);
                writer.Write(AckSignature.MaxPriority);
            }
            catch (Exception ex)
            {
                // Any exception stops writing at that point; an error message is displayed and the
                // stack trace and any inner exception message are logged.
                RuntimeBehaviorManager.DisplayErrorMessage(
                    StringUtil.GetErrorMessage("Error_Save_BinaryFile", ex.Message));
                WTSUtil.WriteLog(ex.StackTrace);
                if (ex.InnerException != null)
                {
                    WTSUtil.WriteLog(ex.InnerException.Message);
                }
            }
        }

        /// <summary>
        /// Sets the localized content by replacing the existing content with the content
        /// provided.  This will receive content for any properties that specify that they
        /// have STRING content in their designer attribute.
        /// This receives a dictionary of strings with the string property number as
        /// key and string content as value
        /// </summary>
        /// <param name="content">content </param>
        void IWellKnownClientControl.SetLocalizedContent(Dictionary<int, string> content)
        {
            // An empty dictionary leaves all names unchanged.
            if (content.Count > 0)
            {
                ConfigInformation configInfo = m_UIContext.GetParameter(ContextKey.ConfigInfo.ToString()) as ConfigInformation;
                for (int i = 0; i < configInfo.ColumnList.Count; i++)
                {
                    // Key i supplies the display name of column i, so keys must run 0, 1, 2 and on
                    // for every column; a missing key makes the Dictionary indexer throw
                    // KeyNotFoundException.
                    configInfo.ColumnList[i].DisplayName = content[i];
                }
                // The updated configuration is stored back under the same key and the header
                // rebound so the new names are shown.
                m_UIContext.AddParameter(ContextKey.ConfigInfo.ToString(), configInfo);
                this.ColumnsManager.BindHeader();
            }
        }

        #endregion
    }
}
