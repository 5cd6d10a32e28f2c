/*
 * Holds the foreground and background colors for event rows, red on white by default. Each setter
 * raises ColorEvent with the EventColor tag so a listener knows which color group changed. XML
 * serialization stores both colors as RGB-string attributes on the current element through
 * StringUtil, and loading assigns the fields directly, so no event fires.
 */
using Constants = ElleLix.AlarmGrid.Common.Constants;
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Serialization;
using ElleLix.AlarmGrid.Common;
using ElleLix.AlarmGrid.UI.Action;
using ElleLix.AlarmGrid.Common.Util;

namespace ElleLix.AlarmGrid.UI.Grid.Properties
{
    public class EventColor : IXmlSerializable, IDisposable
    {
        private Color m_BackGround = Color.White;
        private Color m_ForeGround = Color.Red;

        public event ColorEventHandler ColorEvent;
        
        public Color BackGround
        {
            get { return m_BackGround; }
            set
            {
                m_BackGround = value;
                if (null != this.ColorEvent)
                {
                    // Fires on every assignment, even when the new color equals the old one.
                    // Listeners get only the group tag, not which of the two colors changed.
                    this.ColorEvent(Constants.ColorProperties.EventColor);
                }
            }
        }

        public Color ForeGround
        {
            get { return m_ForeGround; }
            set
            {
                m_ForeGround = value;
                if (null != this.ColorEvent)
                {
                    this.ColorEvent(Constants.ColorProperties.EventColor);
                }
            }
        }

        #region XmlSerialization
        /// <summary>
        /// Returning null is the usual IXmlSerializable pattern when no schema is supplied.
        /// </summary>
        public System.Xml.Schema.XmlSchema GetSchema()
        {
            return (null);
        }

        /// <summary>
        /// Reads attributes of the element the reader is on and does not move the reader. The
        /// setters are bypassed, so ColorEvent is not raised.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            m_ForeGround = StringUtil.ConvertRGBToColor(reader["ForeGround"]);
            m_BackGround = StringUtil.ConvertRGBToColor(reader["BackGround"]);
        }

        /// <summary>
        /// Writes attributes only, so the caller must already have the element open; the attribute
        /// names must match those read in ReadXml.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            writer.WriteAttributeString("ForeGround", StringUtil.ConvertColorToRGB(m_ForeGround));
            writer.WriteAttributeString("BackGround", StringUtil.ConvertColorToRGB(m_BackGround));
        }
        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            // in this case there's nothing to dispose.
        }

        #endregion
    }
}
