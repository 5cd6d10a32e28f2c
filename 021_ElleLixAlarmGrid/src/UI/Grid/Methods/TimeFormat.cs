using System;
using ElleLix.AlarmGrid.UI.Grid;

using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace ElleLix.AlarmGrid.UI.Grid.Methods
{
    public class TimeFormat : BaseMethod , IXmlSerializable
    {
        public TimeFormat()
        {
        }

        /// <summary>
        /// The parameterless constructor leaves GridMgr null, so Format and Type throw until it is
        /// set.
        /// </summary>
        public TimeFormat(IGridMgr gridMgr)
        {
            GridMgr = gridMgr;
        }

        /// <summary>
        /// Setter/Getter for property "Format".
        /// 
        /// Time Display Format
        /// 
        /// HH:mm:ss
        /// hh:mm:ss
        /// 
        /// Notes : Use Api
        /// GetTimeFormat() - to get the Time Display Format
        /// SetTimeFormat() - to Set the Time Display Format
        /// 
        /// </summary>
        public string Format
        {
            get
            {
                return GridMgr.GetTimeFormat();
            }
            set
            {
                GridMgr.SetTimeFormat(value);
            }
        }

        /// <summary>
        /// Setter/Getter for property "Type".
        /// 
        /// Time Format Type(24hrs or 12hrs).
        /// 
        /// false ; 24 Hrs
        /// true ; 12 Hrs
        /// 
        /// Notes : Use Api
        /// GetTimeType() - To Get the Time Format Type
        /// SetTimeType() - To Set the Time Format Type
        /// </summary>
        public bool Type
        {
            get
            {
                return GridMgr.GetTimeType(); 
            }
            set
            {
                GridMgr.SetTimeType(value);
            }

        }

        #region Implementation of IXmlSerializable
        ///
        ///No implementation needed. return null
        ///
        public XmlSchema GetSchema()
        {
            return null;
        }

        ///
        /// Getting state from Xml
        ///
        public void ReadXml(XmlReader reader)
        {
            // Only Format is persisted. Type is not written or read. A missing attribute passes
            // null to SetTimeFormat.
            Format = reader["TimeFormat"];
            reader.Skip();
        }

        ///
        /// Writing state to Xml
        ///
        public void WriteXml(XmlWriter writer)
        {
            // Writes an attribute on the element the serializer has already opened.
            writer.WriteAttributeString("TimeFormat", Format);
        }
        #endregion
    }
}
