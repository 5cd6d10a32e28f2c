/*
 * Holds the foreground and background colors for returned-to-normal alarms, blue on white by
 * default. When built with an AlarmColor, each setter also copies the color into that AlarmColor's
 * Ack.RTN and Unack.RTN before raising PropEvent. Binary Save/Load stores the two colors as ARGB
 * integers, background first, and Load goes through the setters, so loading also propagates and
 * notifies. XML round-trips through a wrapper element named after the runtime type, and ReadXml
 * assigns the fields directly without propagating or notifying.
 */
using System.Drawing;
using ElleLix.AlarmGrid.Common;
using ElleLix.AlarmGrid.UI.Action;
using ElleLix.AlarmGrid.Common.Util;
using ElleLix.Visualization.GraphicLibraryPublic;
using System.Xml;
using System.Xml.Serialization;

namespace ElleLix.AlarmGrid.UI.Grid.Properties
{
    public class RTN : IXmlSerializable
    {
        /// <summary>
        /// Declares the Record Event Handler.
        /// </summary>
        public event PropertyEventHandler PropEvent;
        AlarmColor alarmColor;

        #region Private Variables
        private Color m_BackGround = Color.White;
        private Color m_ForeGround = Color.Blue;
        #endregion

        #region Constructors

        /// <summary>
        /// Without an AlarmColor, the setters only store the value and raise PropEvent.
        /// </summary>
        public RTN()
        { }

        public RTN(AlarmColor ac)
        { alarmColor = ac; }
        #endregion

        #region Public Properties
        public virtual Color BackGround
        {
            get { return m_BackGround; }
            set
            {
                m_BackGround = value;
                // Copies to both the acknowledged and unacknowledged RTN entries, so they always
                // get the same color as this one.
                if (alarmColor != null)
                {
                    alarmColor.Ack.RTN.BackGround = value;
                    alarmColor.Unack.RTN.BackGround = value;
                }
                if (PropEvent != null)
                {
                    PropEvent();
                }
            }
        }

        public virtual Color ForeGround
        {
            get { return m_ForeGround; }
            set
            {
                m_ForeGround = value;
                if (alarmColor != null)
                {
                    alarmColor.Ack.RTN.ForeGround = value;
                    alarmColor.Unack.RTN.ForeGround = value;
                }
                if (PropEvent != null)
                {
                    PropEvent();
                }
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// ToArgb packs alpha, red, green and blue into one int; for example, Color.White gives -1,
        /// all bits set. Exceptions are swallowed, so a failed write is silent.
        /// </summary>
        public void Save(IBinaryWriter writer)
        {
            try
            {
                writer.Write(this.BackGround.ToArgb());
                writer.Write(this.ForeGround.ToArgb());
            }
            catch
            { }
        }

        public void Load(IBinaryReader reader)
        {
            try
            {
                // Reads unsigned and casts back to int, recovering the bit pattern Save wrote. If
                // the second read fails, the background has already been applied, propagated and
                // announced.
                this.BackGround = StringUtil.ConvertIntegerToColor((int)reader.ReadUInt32());
                this.ForeGround = StringUtil.ConvertIntegerToColor((int)reader.ReadUInt32());
            }
            catch
            { }
        }
        #endregion

        #region XmlSerialization
        public System.Xml.Schema.XmlSchema GetSchema()
        {
            return (null);
        }

        public void ReadXml(XmlReader reader)
        {
            // The element name is the namespace-qualified type name, so renaming or moving the
            // class, or serializing a derived type, changes the name, and previously written XML
            // no longer matches.
            reader.ReadStartElement(this.GetType().ToString());

            // Child elements must appear as ForeGround then BackGround, matching WriteXml;
            // ReadStartElement throws when the next element has a different name.
            reader.ReadStartElement("ForeGround");
            // Assigns the field directly, so no propagation to the AlarmColor and no PropEvent.
            this.m_ForeGround = StringUtil.ConvertRGBToColor(reader.ReadString());
            reader.ReadEndElement();

            reader.ReadStartElement("BackGround");
            this.m_BackGround = StringUtil.ConvertRGBToColor(reader.ReadString());
            reader.ReadEndElement();

            reader.ReadEndElement();
        }

        public void WriteXml(XmlWriter writer)
        {
            // Writes a nested wrapper element inside whatever element the caller has open, which
            // ReadXml expects to consume.
            writer.WriteStartElement(this.GetType().ToString());
            writer.WriteElementString("ForeGround", StringUtil.ConvertColorToRGB(this.m_ForeGround));
            writer.WriteElementString("BackGround", StringUtil.ConvertColorToRGB(this.m_BackGround));
            writer.WriteEndElement();
        }
        #endregion
    }
}
