/*
 * Gives the alarm grid control its lazily created helper objects, public commands that mostly
 * forward to the grid manager, and the code that saves and restores its settings. Column lists,
 * database details and the time-range picker are written either as XML elements or as
 * Int32-length-prefixed BinaryFormatter blobs. Loading reverses each format and feeds the results
 * back through property setters and the columns manager. XML loading runs through
 * SetPropertyValue(XmlNode, ...), which raises isLoading, turns each child element into a value,
 * hands it by element name to SetPropertyValue(string, ...), and then rebinds columns and
 * refreshes the status bar and context menu. Binary reads go through a binder that limits which
 * types can be built. Resize and row-activation handlers keep the grid, status bar and no-records
 * label laid out and apply the row selection setting.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using ElleLix.AlarmGrid.Entity.Configuration;
using ElleLix.AlarmGrid.Common;
using ElleLix.AlarmGrid.Common.Constants;
using ElleLix.AlarmGrid.Common.Util;
using ElleLix.AlarmGrid.UI.Grid.Methods;
using ElleLix.AlarmGrid.UI.Grid.Properties;
using ElleLix.AlarmGrid.UI.Shared.Util;
using ElleLix.Visualization.GraphicLibraryPublic;
using Infragistics.Win.UltraWinGrid;
using TimeRangePicker = ElleLix.AlarmGrid.UI.Grid.Properties.TimeRangePicker;
using TimeRangePicker1 = ElleLix.AlarmGrid.UI.Grid.Properties.TimeRangePicker1;
using ContextMenu = ElleLix.AlarmGrid.UI.Grid.Properties.ContextMenu;
using SortOrder = ElleLix.AlarmGrid.UI.Grid.Properties.SortOrder;
using SortColumn = ElleLix.AlarmGrid.UI.Grid.Properties.SortColumn;

namespace ElleLix.AlarmGrid.UI.Grid
{
    using Database = ElleLix.AlarmGrid.UI.Grid.Properties.Database;
    public partial class AlarmClient : UserControl,
                                        IWellKnownClientControl,
                                        IRuntimeEvents,
                                        IExpressionDataChangeCallback,
                                        IUndoRedo
    {
        #region Properties

        /// <summary>
        /// The NeedSerialize key matches the "AlarmControlGrid.SortColumn" name that
        /// SetPropertyValue(string, ...) handles on load, and that handler assigns straight to this
        /// property. The public SortColumn below is a separate display-name object held in its own
        /// field.
        /// </summary>
        [NeedSerialize("AlarmControlGrid.SortColumn")]
        internal SortColumn SortColumn_Internal
        {
            // Created on first read and cached, so a read never returns null. Assigning null
            // through the setter makes the next read build a fresh SortColumn bound to this
            // control.
            get
            {
                if (m_SortColumn_Internal == null)
                {
                    m_SortColumn_Internal = new SortColumn(this);
                }
                return m_SortColumn_Internal;
            }
            set
            {
                m_SortColumn_Internal = value;
            }
        }

        /// <summary>
        /// This Property will return display name instead of column name.
        /// Also, when user set this property, it will pass display name into it's underlaying label.
        /// So we can pass inner column name into the real control when other objects reference it.     
        /// </summary>
        [Browsable(false)]
        public SortColumnDisplayName SortColumn
        {
            // Lazily created like SortColumn_Internal but kept in m_SortColumnDisplayName, so
            // replacing one of the two objects does not replace the other.
            get
            {
                if (m_SortColumnDisplayName == null)
                {
                    m_SortColumnDisplayName = new SortColumnDisplayName(this);
                }
                return m_SortColumnDisplayName;
            }
            set
            {
                m_SortColumnDisplayName = value;
            }
        }

        /// <summary>
        /// Serialized under "AlarmControlGrid.SortOrder", which SetPropertyValue casts back to
        /// SortOrder on load. The getter builds a default bound to this control if nothing was set
        /// or null was assigned.
        /// </summary>
        [NeedSerialize("AlarmControlGrid.SortOrder")]
        [Browsable(false)]
        public SortOrder SortOrder
        {
            get
            {
                if (m_SortOrder == null)
                {
                    m_SortOrder = new SortOrder(this);
                }
                return m_SortOrder;
            }
            set
            {
                m_SortOrder = value;
            }
        }

        [Browsable(false)]
        public TimeRangePicker TimeSelector
        {
            // A picker built here is bound to gridMgr and this control. Both load paths below
            // create new pickers with the grid manager and this control and install them through
            // this setter rather than editing the current one.
            get
            {
                if (m_TimeRangePicker == null)
                {
                    m_TimeRangePicker = new TimeRangePicker(gridMgr, this);
                }
                return m_TimeRangePicker;
            }
            set
            {
                m_TimeRangePicker = value;
            }
        }

        /// <summary>
        /// Stored under "AlarmControlGrid.ContextMenu". Unlike the other lazily built objects in
        /// this region, it is created without the grid manager or the control. The contextMenu
        /// field reset at the end of XML loading is a different field from m_ContextMenu.
        /// </summary>
        [NeedSerialize("AlarmControlGrid.ContextMenu")]
        [Browsable(false)]
        public ContextMenu ContextMenu
        {
            get
            {
                if (m_ContextMenu == null)
                {
                    m_ContextMenu = new ContextMenu();
                }
                return m_ContextMenu;
            }
            set
            {
                m_ContextMenu = value;
            }
        }

        /// <summary>
        /// Read-only: built once around gridMgr on first access and then reused, so every caller
        /// shares one instance. Favorites, Hide, Select, Toggle and Show below follow the same
        /// pattern with their own fields.
        /// </summary>
        [Browsable(false)]
        public Ack Ack
        {
            get
            {
                if (m_Ack == null)
                {
                    m_Ack = new Ack(gridMgr);
                }
                return m_Ack;
            }
        }

        [Browsable(false)]
        public Favorite Favorites
        {
            get
            {
                if (m_Favorites == null)
                {
                    m_Favorites = new Favorite(gridMgr);
                }
                return m_Favorites;
            }
        }

        [Browsable(false)]
        public Hide Hide
        {
            get
            {
                if (m_Hide == null)
                {
                    m_Hide = new Hide(gridMgr);
                }
                return m_Hide;
            }
        }

        [Browsable(false)]
        public Select Select
        {
            get
            {
                if (m_Select == null)
                {
                    m_Select = new Select(gridMgr);
                }
                return m_Select;
            }
        }

        [Browsable(false)]
        public Toggle Toggle
        {
            get
            {
                if (m_Toggle == null)
                {
                    m_Toggle = new Toggle(gridMgr);
                }
                return m_Toggle;
            }
        }

        /// <summary>
        /// Like the other read-only helpers, there is no setter, so the instance cannot be swapped
        /// from outside once created.
        /// </summary>
        [Browsable(false)]
        public Show Show
        {
            get
            {
                if (m_Show == null)
                {
                    m_Show = new Show(gridMgr);
                }
                return m_Show;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The public methods in this region forward to gridMgr. Only FreezeDisplay and Requery add
        /// logic of their own before calling it.
        /// </summary>
        public void AboutBox()
        {
            gridMgr.AboutBox();
        }

        public void Connect()
        {
            gridMgr.Connect();
        }

        public void Disconnect()
        {
            gridMgr.Disconnect();
        }

        /// <summary>
        /// Maps the integer flag to a bool: 1 or more freezes, and anything else unfreezes. For
        /// example, 2 freezes while 0 or -1 unfreezes.
        /// </summary>
        public void FreezeDisplay(int freeze)
        {
            if (freeze >= 1)
            {
                gridMgr.FreezeDisplay(true);
            }
            else
            {
                gridMgr.FreezeDisplay(false);
            }
        }

        /// <summary>
        /// Row number and column name are passed to gridMgr without any checks here.
        /// </summary>
        public string GetItem(int rowNumber, string ColumnName)
        {
            return gridMgr.GetItem(rowNumber, ColumnName);
        }

        public string GetLastError()
        {
            return gridMgr.GetLastError();
        }

        public string GetSelectedItem(string columnName)
        {
            return gridMgr.GetSelectedItem(columnName);
        }

        public void MoveWindow(string option, int repeat)
        {
            gridMgr.MoveWindow(option, repeat);
        }

        /// <summary>
        /// A ClientMode of 2 or less re-runs the query through gridMgr.Requery. Any higher mode
        /// calls Connect instead; for example, ClientMode 3 connects rather than requeries.
        /// </summary>
        public void Requery()
        {
            if (ClientMode <= 2)
            {
                gridMgr.Requery();
            }
            else
            {
                gridMgr.Connect();
            }
        }

        public void Reset()
        {
            gridMgr.Reset();
        }

        public void SetSort(int ColumnIndex)
        {
            gridMgr.SetSort(ColumnIndex);
        }

        public void UnHideAll()
        {
            gridMgr.UnHideAll();
        }

        public void UnSelectAll()
        {
            gridMgr.UnSelectAll();
        }
        #endregion

        #region Save and Load

        /// <summary>
        /// Writes the ColumnNum attribute and one ColumnNode_&lt;i&gt; child per column, numbered
        /// from 0 in list order, each holding seven text elements. LoadColumnList(XmlElement)
        /// depends on both the count and these exact names and positions.
        /// </summary>
        private void SaveColumnList(XmlDocument doc, XmlElement node)
        {
            List<Column> columns = m_ColumnsManager.GetColumnList();
            // The count is what the loader loops over, so it must match the number of ColumnNode
            // children appended below.
            node.SetAttribute("ColumnNum", columns.Count.ToString());
            for (int i = 0; i < columns.Count; i++)
            {
                XmlElement columnnode = doc.CreateElement("ColumnNode_" + i.ToString());
                XmlElement columnname = doc.CreateElement("ColumnName");
                columnname.InnerText = columns[i].ColumnName;
                XmlElement columndisplayname = doc.CreateElement("DisplayName");
                columndisplayname.InnerText = columns[i].DisplayName;
                XmlElement columnisvisible = doc.CreateElement("IsVisible");
                // bool, int and enum values are written with ToString. LoadColumnList reads them
                // back with bool.Parse, int.Parse and a string match on the enum name, such as
                // "Time".
                columnisvisible.InnerText = columns[i].IsVisible.ToString();
                XmlElement columnorderid = doc.CreateElement("Order");
                columnorderid.InnerText = columns[i].Order.ToString();
                XmlElement columnwidth = doc.CreateElement("Width");
                columnwidth.InnerText = columns[i].Width.ToString();
                XmlElement columntype = doc.CreateElement("Type");
                columntype.InnerText = columns[i].Type.ToString();
                XmlElement columnoriginaldisplayname = doc.CreateElement("OriginalDisplayName");
                columnoriginaldisplayname.InnerText = columns[i].OriginalDisplayName;

                columnnode.AppendChild(columnname);
                columnnode.AppendChild(columndisplayname);
                columnnode.AppendChild(columnisvisible);
                columnnode.AppendChild(columnorderid);
                columnnode.AppendChild(columnwidth);
                columnnode.AppendChild(columntype);
                columnnode.AppendChild(columnoriginaldisplayname);

                // Each column node is appended in the same loop, so child position i always
                // carries the name ColumnNode_i that the loader checks.
                node.AppendChild(columnnode);
            }
        }

        /// <summary>
        /// Authentication, database name and server name are stored as written, while Password and
        /// UserID go through DesCryptogram.Encryption. LoadDataBase reverses only those two, so
        /// element names and which fields are encrypted must change on both sides together.
        /// </summary>
        private void SaveDataBase(XmlDocument doc, XmlElement node)
        {
            XmlElement authentication = doc.CreateElement("Authentication");
            authentication.InnerText = Database.Authentication;
            XmlElement dataBaseName = doc.CreateElement("DataBaseName");
            dataBaseName.InnerText = Database.Name;
            XmlElement passWord = doc.CreateElement("Password");
            passWord.InnerText = DesCryptogram.Encryption(Database.Password, DesCryptogram.DesKeyValue, false);
            XmlElement serverName = doc.CreateElement("ServerName");
            serverName.InnerText = Database.ServerName;
            XmlElement userID = doc.CreateElement("UserID");
            userID.InnerText = DesCryptogram.Encryption(Database.UserID, DesCryptogram.DesKeyValue, false);
            node.AppendChild(authentication);
            node.AppendChild(dataBaseName);
            node.AppendChild(passWord);
            node.AppendChild(serverName);
            node.AppendChild(userID);
        }

        /// <summary>
        /// Matches children by element name, so their order does not matter and unknown elements
        /// are skipped. Any field without an element keeps the value a new Database(this) starts
        /// with.
        /// </summary>
        private Properties.Database LoadDataBase(XmlElement node)
        {
            Properties.Database db = new Properties.Database(this);

            DesCryptogram cryptogram = new DesCryptogram();

            for (int i = 0; i < node.ChildNodes.Count; i++)
            {
                if (node.ChildNodes[i].Name == "Authentication")
                {
                    db.Authentication = node.ChildNodes[i].InnerText;
                }
                else if (node.ChildNodes[i].Name == "DataBaseName")
                {
                    db.Name = node.ChildNodes[i].InnerText;
                }
                else if (node.ChildNodes[i].Name == "Password")
                {
                    // Decryption is called with true, where saving used false, and its output is
                    // turned into text with FromBinaryToText before assignment. UserID below
                    // follows the same two steps.
                    db.Password = DesCryptogram.FromBinaryToText(DesCryptogram.Decryption(node.ChildNodes[i].InnerText, DesCryptogram.DesKeyValue, true));
                }
                else if (node.ChildNodes[i].Name == "ServerName")
                {
                    db.ServerName = node.ChildNodes[i].InnerText;
                }
                else if (node.ChildNodes[i].Name == "UserID")
                {
                    db.UserID = DesCryptogram.FromBinaryToText(DesCryptogram.Decryption(node.ChildNodes[i].InnerText, DesCryptogram.DesKeyValue, true));
                }
            }
            return db;
        }

        /// <summary>
        /// Writes the picker's current values as five text elements. DurationMS and TimeDuration
        /// are numbers written with ToString, so the loader can parse them back as double and int.
        /// </summary>
        private void SaveTimeRangerPicker(XmlDocument doc, XmlElement node)
        {
            XmlElement startTime = doc.CreateElement("StartTime");
            startTime.InnerText = TimeSelector.StartDate;
            XmlElement endTime = doc.CreateElement("EndTime");
            endTime.InnerText = TimeSelector.EndDate;
            XmlElement durationMS = doc.CreateElement("DurationMS");
            durationMS.InnerText = TimeSelector.DurationMS.ToString();
            XmlElement format = doc.CreateElement("Format");
            format.InnerText = TimeSelector.Format;
            XmlElement timeDuration = doc.CreateElement("TimeDuration");
            timeDuration.InnerText = TimeSelector.TimeDuration.ToString();

            node.AppendChild(startTime);
            node.AppendChild(endTime);
            node.AppendChild(durationMS);
            node.AppendChild(format);
            node.AppendChild(timeDuration);
        }

        /// <summary>
        /// Builds a new picker from the elements in document order. Each value is applied through
        /// the picker's setters, except DurationMS, which goes into the m_DurationMS field
        /// directly. Absent elements are simply not applied.
        /// </summary>
        private TimeRangePicker LoadTimeRangerPicker(XmlElement node)
        {
            TimeRangePicker t = new TimeRangePicker(GridManager, this);

            for (int i = 0; i < node.ChildNodes.Count; i++)
            {
                if (node.ChildNodes[i].Name == "StartTime")
                {
                    t.SetStartTime(node.ChildNodes[i].InnerText);
                }
                else if (node.ChildNodes[i].Name == "EndTime")
                {
                    t.SetEndTime(node.ChildNodes[i].InnerText);
                }
                else if (node.ChildNodes[i].Name == "DurationMS")
                {
                    // double.Parse throws FormatException on text that is not a number; the
                    // exception leaves this method and the load loop that called it.
                    t.m_DurationMS = double.Parse(node.ChildNodes[i].InnerText);
                }
                else if (node.ChildNodes[i].Name == "Format")
                {
                    t.Format = node.ChildNodes[i].InnerText;
                }
                else if (node.ChildNodes[i].Name == "TimeDuration")
                {
                    // TimeDuration is parsed as an int and applied through SetDuration, after any
                    // earlier elements have already been set on the picker.
                    t.SetDuration(int.Parse(node.ChildNodes[i].InnerText));
                }
            }
            return t;
        }

        /// <summary>
        /// Save ColumnList
        /// </summary>
        /// <param name="writer"></param>
        private void SaveColumnList(IBinaryWriter writer)
        {
            // Copies the columns into a SerializableList so BinaryFormatter gets one object to
            // serialize. The output is the byte count as an Int32 followed by the bytes, which
            // LoadColumnList(IBinaryReader) reads back in the same order.
            List<Column> columns = m_ColumnsManager.GetColumnList();
            SerializableList<Column> columnList = new SerializableList<Column>();
            foreach (Column column in columns)
            {
                columnList.Add(column);
            }
            using (MemoryStream memStream = new MemoryStream())
            {
                BinaryFormatter binFormatter = new BinaryFormatter();
                binFormatter.Serialize(memStream, columnList);
                byte[] bytes = memStream.ToArray();
                // The length goes first so the reader can take exactly this many bytes for the
                // column blob.
                writer.Write(bytes.Length);
                writer.Write(bytes);
            }
        }

        /// <summary>
        /// Save Time Range picker
        /// </summary>
        /// <param name="writer"></param>
        private void SaveTimeRangePicker(IBinaryWriter writer)
        {
            // Serializes a TimeRangePicker1 copy rather than TimeSelector itself. The copy is
            // filled by CloneFromTimeRangePicker and written with the same Int32-length-then-bytes
            // layout as the column list.
            MemoryStream memStream = new MemoryStream();
            BinaryFormatter binFormatter = new BinaryFormatter();
            TimeRangePicker1 timeRangePicker1 = new TimeRangePicker1();
            timeRangePicker1.CloneFromTimeRangePicker(TimeSelector);
            binFormatter.Serialize(memStream, timeRangePicker1);
            byte[] bytes = memStream.ToArray();
            writer.Write(bytes.Length);
            writer.Write(bytes);
        }

        /// <summary>
        /// Load TimeRangePicker
        /// </summary>
        /// <param name="reader"></param>
        private void LoadTimeRangePicker(IBinaryReader reader)
        {
            // Reads the Int32 length written by SaveTimeRangePicker, then exactly that many bytes.
            int streamLength = reader.ReadInt32();
            byte[] bytes = reader.ReadBytes(streamLength);

            if (bytes != null)
            {
                MemoryStream memStream = new MemoryStream(bytes);
                BinaryFormatter binFormatter = new BinaryFormatter();
                // The binder makes Deserialize throw SerializationException for any type in the
                // stream that ConfigurationSerializationBinder.IsAllowed refuses, instead of
                // building it.
                binFormatter.Binder = new ConfigurationSerializationBinder();
                object objXmlData = binFormatter.Deserialize(memStream);
                if (objXmlData != null)
                {
                    TimeRangePicker1 timeRangePicker1 = new TimeRangePicker1();
                    timeRangePicker1 = objXmlData as TimeRangePicker1;
                    // The deserialized value-only copy becomes a live picker bound to this control
                    // and replaces the current one through TimeSelector.
                    TimeSelector = CreateTimeRangePicker(timeRangePicker1);
                }
            }
            else
            {
                // Only a trace message is written here; TimeSelector is left as it was.
                MessageUtil.LogTraceMessage("Get TimeRangePicker String, return null");
            }
        }

        /// <summary>
        /// Copies the five values from the flat TimeRangePicker1 into a new picker bound to gridMgr
        /// and this control. Start and end go through SetStartTime and SetEndTime, milliseconds go
        /// to m_DurationMS, and TimeDuration goes through SetDuration, matching the steps
        /// LoadTimeRangerPicker uses for XML.
        /// </summary>
        private TimeRangePicker CreateTimeRangePicker(TimeRangePicker1 timeRangePicker1)
        {
            TimeRangePicker timeRangePicker = new TimeRangePicker(gridMgr, this);
            timeRangePicker.SetStartTime(timeRangePicker1.StartDate);
            timeRangePicker.SetEndTime(timeRangePicker1.EndDate);
            timeRangePicker.Format = timeRangePicker1.Format;
            timeRangePicker.m_DurationMS = timeRangePicker1.DurationMS;
            timeRangePicker.SetDuration(timeRangePicker1.TimeDuration);
            return timeRangePicker;
        }

        /// <summary>
        /// Returns a List&lt;Column&gt; typed as object so SetPropertyValue can pass it on. It
        /// walks the first ColumnNum children by position and skips any child not named
        /// ColumnNode_&lt;i&gt; for its own index. For example, with ColumnNum 3 and the second
        /// child named otherwise, the result has two columns.
        /// </summary>
        private object LoadColumnList(XmlElement node)
        {
            List<Column> columns = new List<Column>();

            int columnNum = int.Parse(node.GetAttribute("ColumnNum"));
            for (int i = 0; i < columnNum; i++)
            {
                if (node.ChildNodes[i].Name == "ColumnNode_" + i.ToString())
                {
                    Column col = new Column();
                    // A column is kept only if at least one known child element was found, so an
                    // empty ColumnNode_<i> adds nothing to the list.
                    bool isValid = false;

                    // Independent if tests mean a duplicated element, such as two Width entries,
                    // leaves the later value on the column.
                    for (int j = 0; j < node.ChildNodes[i].ChildNodes.Count; j++)
                    {
                        if (node.ChildNodes[i].ChildNodes[j].Name == "ColumnName")
                        {
                            col.ColumnName = node.ChildNodes[i].ChildNodes[j].InnerText;
                            isValid = true;
                        }
                        if (node.ChildNodes[i].ChildNodes[j].Name == "DisplayName")
                        {
                            col.DisplayName = node.ChildNodes[i].ChildNodes[j].InnerText;
                            isValid = true;
                        }
                        if (node.ChildNodes[i].ChildNodes[j].Name == "IsVisible")
                        {
                            col.IsVisible = bool.Parse(node.ChildNodes[i].ChildNodes[j].InnerText);
                            isValid = true;
                        }
                        if (node.ChildNodes[i].ChildNodes[j].Name == "Order")
                        {
                            col.Order = int.Parse(node.ChildNodes[i].ChildNodes[j].InnerText);
                            isValid = true;
                        }
                        if (node.ChildNodes[i].ChildNodes[j].Name == "Width")
                        {
                            col.Width = int.Parse(node.ChildNodes[i].ChildNodes[j].InnerText);
                            isValid = true;
                        }
                        if (node.ChildNodes[i].ChildNodes[j].Name == "OriginalDisplayName")
                        {
                            col.OriginalDisplayName = node.ChildNodes[i].ChildNodes[j].InnerText;
                            isValid = true;
                        }
                        if (node.ChildNodes[i].ChildNodes[j].Name == "Type")
                        {
                            // Text matching none of the six names leaves col.Type as the Column
                            // constructor set it, yet the element still sets isValid.
                            string type = node.ChildNodes[i].ChildNodes[j].InnerText;
                            if (type == "String")
                            {
                                col.Type = ColumnType.String;
                            }
                            if (type == "Time")
                            {
                                col.Type = ColumnType.Time;
                            }
                            if (type == "Range")
                            {
                                col.Type = ColumnType.Range;
                            }
                            if (type == "Numeric")
                            {
                                col.Type = ColumnType.Numeric;
                            }
                            if (type == "Duration")
                            {
                                col.Type = ColumnType.Duration;
                            }
                            if (type == "AlarmState")
                            {
                                col.Type = ColumnType.AlarmState;
                            }
                            isValid = true;
                        }
                    }
                    if (isValid)
                    {
                        columns.Add(col);
                    }
                }
            }
            return columns;
        }

        /// <summary>
        /// Load Column List
        /// </summary>
        /// <param name="reader"></param>
        private void LoadColumnList(IBinaryReader reader)
        {
            // Reads the Int32 length and the bytes written by SaveColumnList(IBinaryWriter), then
            // deserializes them through the restricting binder.
            int streamLength = reader.ReadInt32();
            byte[] bytes = reader.ReadBytes(streamLength);
            MemoryStream memStream = new MemoryStream(bytes);
            BinaryFormatter binFormatter = new BinaryFormatter();
            binFormatter.Binder = new ConfigurationSerializationBinder();
            object objColumnsData = binFormatter.Deserialize(memStream);

            List<Column> columns = new List<Column>();
            SerializableList<Column> columnList = new SerializableList<Column>();
            if (objColumnsData != null)
            {
                // Only a SerializableList<Column> is accepted. The as cast gives null for any
                // other type, and the columns manager is then left untouched.
                columnList = objColumnsData as SerializableList<Column>;
                if (columnList != null)
                {
                    foreach (Column column in columnList)
                    {
                        columns.Add(column);
                    }
                    // The columns are copied into a plain List<Column> because
                    // AddColumnListToContext takes that type, the same call the XML path uses.
                    m_ColumnsManager.AddColumnListToContext(columns);
                }
            }
        }

        /// <summary>
        /// Restricts binary deserialization of saved settings to the types they are made of.
        /// </summary>
        private sealed class ConfigurationSerializationBinder : SerializationBinder
        {
            /// <summary>
            /// Resolves the type from the assembly and type names in the stream. It throws
            /// SerializationException when the type cannot be resolved or IsAllowed refuses it,
            /// which aborts the whole Deserialize call.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = Type.GetType(typeName + ", " + assemblyName);
                if (type == null || !IsAllowed(type))
                {
                    throw new SerializationException("Unexpected type in saved settings: " + typeName);
                }
                return type;
            }

            /// <summary>
            /// Checks recursively: an array is judged by its element type, and a generic type needs
            /// every type argument allowed before the type itself is checked by assembly. For
            /// example, List&lt;int&gt;[] passes by way of List&lt;int&gt; and int, and
            /// SerializableList&lt;Column&gt; passes when the assemblies of Column and
            /// SerializableList are in the list below.
            /// </summary>
            private static bool IsAllowed(Type type)
            {
                if (type.IsArray)
                {
                    return IsAllowed(type.GetElementType());
                }
                if (type.IsGenericType)
                {
                    foreach (Type argument in type.GetGenericArguments())
                    {
                        if (!IsAllowed(argument))
                        {
                            return false;
                        }
                    }
                }
                Assembly assembly = type.Assembly;
                // From the core library, only primitives, enums, string, decimal, DateTime,
                // TimeSpan, Guid, Nullable<> and types in System.Collections.Generic are accepted;
                // any other core type is refused.
                if (assembly == typeof(object).Assembly)
                {
                    return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal)
                        || type == typeof(DateTime) || type == typeof(TimeSpan) || type == typeof(Guid)
                        || (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Nullable<>))
                        || type.Namespace == "System.Collections.Generic";
                }
                // Outside the core library, only types from these five assemblies are accepted,
                // including the one that holds System.Drawing.Color.
                return assembly == typeof(AlarmClient).Assembly
                    || assembly == typeof(Column).Assembly
                    || assembly == typeof(ColumnType).Assembly
                    || assembly == typeof(SerializableList<Column>).Assembly
                    || assembly == typeof(Color).Assembly;
            }
        }

        /// <summary>
        /// Turns each child of the saved node into a value and hands it, with its element name, to
        /// SetPropertyValue(string, ...). QueryFilters, TimeFormat and TimeZone are applied here
        /// directly and passed on as null, which the other overload ignores because it has no
        /// branch for those names.
        /// </summary>
        private void SetPropertyValue(XmlNode node, AlarmClient control)
        {
            // Here we should set a flag to say, we are loading data.
            // Because when we set the flag, DataBind will let gridMgr refresh ColumnList, which was saved in context.
            // ColumnList from db is the real top selection, we don't want it to be refresh by ColumnsManager.
            isLoading = true;
            // Children are applied in document order, so a repeated element name lets the later
            // one win for that property.
            foreach (XmlNode item in node.ChildNodes)
            {
                Object obj;
                if (item.Name == "AlarmControlGrid.ColumnList")
                {
                    obj = LoadColumnList((XmlElement)item);
                }
                else if (item.Name == "AlarmControlGrid.QueryFilters")
                {
                    if (item.ChildNodes.Count > 0)
                    {
                        // Only the first child of the QueryFilters element is read. The filters
                        // are given the columns manager's current column list before ReadXml
                        // parses them, and Read() first moves the reader onto that child.
                        XmlNode queryFiltersNode = item.ChildNodes[0];
                        XmlReader xmlReader = new XmlNodeReader(queryFiltersNode);
                        xmlReader.Read();
                        control.QueryFilters.SetColumns(control.ColumnsManager.GetColumnList());
                        control.QueryFilters.ReadXml(xmlReader);
                    }
                    obj = null;
                }
                else if (item.Name == "AlarmControlGrid.AlarmQuery")
                {
                    // The first child's text becomes the query string that the other overload
                    // assigns to AlarmQuery_Internal.
                    XmlNode alarmQueryNode = item.ChildNodes[0];

                    // Here use InnerText as all the text in alarmquery would
                    // be considered as inner text. InnerXml will result in
                    // '/', '\', etc being considered as XML (illegal XML) see
                    // defect # 363 unable to re-open saved graphic file.
                    obj = alarmQueryNode.InnerText;
                }
                else if (item.Name == "AlarmControlGrid.Database")
                {
                    // The database and time-range elements have their own loaders because their
                    // children are named text elements, not XmlSerializer output.
                    obj = LoadDataBase((XmlElement)item);
                }
                else if (item.Name == "AlarmControlGrid.TimeRangePicker")
                {
                    obj = LoadTimeRangerPicker((XmlElement)item);
                }
                else if (item.Name == "AlarmControlGrid.TimeFormat")
                {
                    // Time format and time zone are set on the control immediately rather than
                    // through the name dispatch.
                    control.Time.Format = item.InnerText;
                    obj = null;
                }
                else if (item.Name == "AlarmControlGrid.TimeZone")
                {
                    control.SetTimeZone(item.InnerText);
                    obj = null;
                }
                else
                {
                    // Any other element is read with XmlSerializer for the type named in its Type
                    // attribute, after GetSavedPropertyType checks that type. If the parent node
                    // has an XMLHeader attribute, its hex-decoded text is placed in front of the
                    // element's inner XML before deserializing.
                    XmlSerializer objXmlSerializer = new XmlSerializer(GetSavedPropertyType(item.Attributes["Type"].Value));
                    string strXmlHeader = "";
                    if (node.Attributes["XMLHeader"] != null)
                    {
                        strXmlHeader = DesCryptogram.FromHexToText(node.Attributes["XMLHeader"].Value);
                    }
                    StringReader strReader = new StringReader(strXmlHeader + item.InnerXml);
                    obj = objXmlSerializer.Deserialize(strReader);
                    strReader.Close();
                }
                // Every child, including those already applied here, goes through the name
                // dispatch; the null values for QueryFilters, TimeFormat and TimeZone fall through
                // it without effect.
                SetPropertyValue(item.Name, obj, control);
            }
            // ColmnsList context has been deserialized from db, we need to rebind these columns.
            m_ColumnsManager.BindColumns();
            // These refreshes run once, after every element has been applied, rather than per
            // property. isLoading is cleared only after them.
            m_AlarmStatusManager.SetStatusBarData();
            contextMenu.ResetItems();
            isLoading = false;
        }

        /// <summary>
        /// Resolves the saved type name and throws SerializationException if it is not a primitive,
        /// not string and not from the assembly of AlarmClient, SortOrder, AckComment or
        /// NoRecordsMessage. For example, "System.Int32" or "System.Boolean" passes. A name that
        /// does not resolve returns null, which the XmlSerializer constructor rejects with
        /// ArgumentNullException.
        /// </summary>
        private static Type GetSavedPropertyType(string typeName)
        {
            Type type = Type.GetType(typeName);
            if (type != null
                && !(type.IsPrimitive
                    || type == typeof(string)
                    || type.Assembly == typeof(AlarmClient).Assembly
                    || type.Assembly == typeof(SortOrder).Assembly
                    || type.Assembly == typeof(AckComment).Assembly
                    || type.Assembly == typeof(NoRecordsMessage).Assembly))
            {
                throw new SerializationException("Unexpected type in saved settings: " + typeName);
            }
            return type;
        }

        /// <summary>
        /// Dispatches on the element name with independent if statements, casting obj to each
        /// property's type. A name matching no branch does nothing, and a value of the wrong type
        /// makes its cast throw InvalidCastException. These names have to stay in step with the
        /// NeedSerialize keys on the properties.
        /// </summary>
        private void SetPropertyValue(string propertyName, Object obj, AlarmClient control)
        {
            if (propertyName == "AlarmControlGrid.AlarmQuery")
            {
                // The query string goes to AlarmQuery_Internal, not a public property.
                control.AlarmQuery_Internal = (string)obj;
            }
            if (propertyName == "AlarmControlGrid.ClientMode")
            {
                control.ClientMode = (int)obj;
            }
            if (propertyName == "AlarmControlGrid.AllowColumnResize")
            {
                control.AllowColumnResize = (bool)obj;
            }
            if (propertyName == "AlarmControlGrid.AutoResumeDuration")
            {
                control.AutoResumeDuration = (int)obj;
            }
            if (propertyName == "AlarmControlGrid.AutoScroll")
            {
                control.AutoScroll = (bool)obj;
            }
            if (propertyName == "AlarmControlGrid.FlashUnAckAlarms")
            {
                control.FlashUnAckAlarms = (bool)obj;
            }
            if (propertyName == "AlarmControlGrid.Font")
            {
                control.Font = (string)obj;
            }
            if (propertyName == "AlarmControlGrid.GridColor")
            {
                // Colors are stored as RGB strings and converted with
                // StringUtil.ConvertRGBToColor; WindowColor below works the same way.
                control.GridColor = StringUtil.ConvertRGBToColor((string)obj);
            }
            if (propertyName == "AlarmControlGrid.HideErrors")
            {
                control.HideErrors = (bool)obj;
            }
            if (propertyName == "AlarmControlGrid.MaxDatabaseRecords")
            {
                control.MaxDatabaseRecords = (int)obj;
            }
            if (propertyName == "AlarmControlGrid.NewAlarmEventMode")
            {
                control.NewAlarmEventMode = (int)obj;
            }
            if (propertyName == "AlarmControlGrid.QueryStartup")
            {
                control.QueryStartup = (bool)obj;
            }
            if (propertyName == "AlarmControlGrid.RetainHidden")
            {
                control.RetainHidden = (bool)obj;
            }
            if (propertyName == "AlarmControlGrid.RowSelection")
            {
                control.RowSelection = (string)obj;
            }
            if (propertyName == "AlarmControlGrid.ShowContextMenu")
            {
                control.ShowContextMenu = (bool)obj;
            }
            if (propertyName == "AlarmControlGrid.ShowGrid")
            {
                control.ShowGrid = (bool)obj;
            }
            if (propertyName == "AlarmControlGrid.ShowHeading")
            {
                control.ShowHeading = (bool)obj;
            }
            if (propertyName == "AlarmControlGrid.ShowGroupByHeader")
            {
                control.ShowGroupByHeader = (bool)obj;
            }
            if (propertyName == "AlarmControlGrid.NoRecordsMessage")
            {
                control.NoRecordsMessage = (NoRecordsMessage)obj;
            }
            if (propertyName == "AlarmControlGrid.ShowStatusBar")
            {
                control.ShowStatusBar = (bool)obj;
            }
            if (propertyName == "AlarmControlGrid.UpdateToCurrentTime")
            {
                control.UpdateToCurrentTime = (bool)obj;
            }
            if (propertyName == "AlarmControlGrid.WindowColor")
            {
                control.WindowColor = StringUtil.ConvertRGBToColor((string)obj);
            }

            if (propertyName == "AlarmControlGrid.AckComment")
            {
                control.AckComment = (AckComment)obj;
            }
            if (propertyName == "AlarmControlGrid.AckSignature")
            {
                // Only Required, MinPriority and MaxPriority are copied onto the control's
                // existing AckSignature object; the object itself is not replaced.
                AckSignature saved = (AckSignature)obj;
                control.AckSignature.Required = saved.Required;
                control.AckSignature.MinPriority = saved.MinPriority;
                control.AckSignature.MaxPriority = saved.MaxPriority;
            }
            if (propertyName == "AlarmControlGrid.Database")
            {
                control.Database = (Database)obj;
            }
            if (propertyName == "AlarmControlGrid.EventColor")
            {
                control.EventColor = (EventColor)obj;
            }
            if (propertyName == "AlarmControlGrid.HeadingColor")
            {
                control.HeadingColor = (HeadingColor)obj;
            }
            if (propertyName == "AlarmControlGrid.SortColumn")
            {
                // The saved sort column is assigned to the internal column-name property, not to
                // the display-name SortColumn.
                control.SortColumn_Internal = (SortColumn)obj;
            }
            if (propertyName == "AlarmControlGrid.SortOrder")
            {
                control.SortOrder = (SortOrder)obj;
            }
            if (propertyName == "AlarmControlGrid.TimeRangePicker")
            {
                // The picker built by LoadTimeRangerPicker replaces TimeSelector through its
                // setter.
                control.TimeSelector = (TimeRangePicker)obj;
            }
            if (propertyName == "AlarmControlGrid.AlarmColor")
            {
                control.AlarmColor = (AlarmColor)obj;
            }
            if (propertyName == "AlarmControlGrid.ContextMenu")
            {
                control.ContextMenu = (ContextMenu)obj;
            }
            if (propertyName == "AlarmControlGrid.ColumnList")
            {
                // The column list is not assigned to a property but pushed into the columns
                // manager's context; the BindColumns call after the load loop rebinds from that
                // context.
                control.m_ColumnsManager.AddColumnListToContext((List<Column>)obj);
            }
        }
        #endregion

        #region Event Handler

        /// <summary>
        /// When we change the size of the main control, we need to update the size of grdFENTEVEX and
        /// staAlarmStatusBar so that they align respectively
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AlarmControlGrid_Resize(object sender, EventArgs e)
        {
            // adjust grid size when resizing
            grdFENTEVEX.Width = Width - grdFENTEVEX.Left * 2;

            // If the AlarmStatusBar height is suitable for the font height then adjust accordingly
            if (base.Font.Height > 22)
            {
                // Fonts taller than 22 pixels get a bar 4 pixels taller than the font, so a font
                // height of 30 gives 34; any smaller font uses the fixed 26.
                staAlarmStatusBar.Height = base.Font.Height + 4;
            }
            else
            {
                // We need to add the origianl gradient height(4 pix) to the font height so that we
                // will get a gradient effect on the status bar
                staAlarmStatusBar.Height = 26;
            }

            // based on whether status bar is shown or not, we will adjust the grid height
            if (ShowStatusBar)
            {
                // Leaves a 2-pixel margin under the grid. For example, Height 400, grid Top 10 and
                // a 26-pixel status bar give 362.
                grdFENTEVEX.Height = Height - grdFENTEVEX.Top - staAlarmStatusBar.Height - 2;
            }
            else
            {
                // Without the status bar, the grid takes the status bar's space as well, keeping
                // the same 2-pixel margin.
                grdFENTEVEX.Height = Height - grdFENTEVEX.Top - 2;
            }

            // Keeps the no-records label at least 15 pixels from each side and centred. For
            // example, Width 200 with a 250-wide label shrinks it to 170 and sets Left to 15.
            if (lblNoRecordMessage.Width + 30 > Width)
            {
                lblNoRecordMessage.Width = Width - 30;
            }
            lblNoRecordMessage.Left = (Width - lblNoRecordMessage.Width) / 2;

            if (ShowHeading)
            {
                // With headings shown, the label sits 3 pixels below the header of the first band,
                // so it stays clear of the column captions.
                lblNoRecordMessage.Top = GetGridFENTEVEX().DisplayLayout.Bands[0].Header.Height + 3;
            }
            else
            {
                // Without headings, the label goes 3 pixels from the top.
                lblNoRecordMessage.Top = 3;
            }

            // Also update the Alarm status bar on the same event
            staAlarmStatusBar.OnResize(sender, e);
        }

        private void grdFENTEVEX_AfterRowActivate(object sender, EventArgs e)
        {
            // When RowSelection is "No", any row that becomes active is cleared at once, so no row
            // stays active; other values leave activation alone.
            if (RowSelection == "No")
            {
                grdFENTEVEX.ActiveRow = null;
            }
        }
        #endregion
    }
}
