using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Xml;
using ElleLix.HistClient.Util;

namespace ElleLix.HistClient.UI
{
    /// <summary>
    /// Defines the properties that are in a pen
    /// </summary>
    [
     ProgId("ElleLix.HistClient.UI.aaPenProperties"),
     Guid("15A0D1DA-3F7C-4e9d-A52D-F424CE8B618C"),
     ClassInterface(ClassInterfaceType.None)
    ]
    public class aaPenProperties : IPenPropertiesInterface 
    {
        #region Class Members
        /// <summary>
        /// The color property of the pen
        /// </summary>
        private Color m_color;

        /// <summary>
        /// The width property of the pen
        /// </summary>
        private int m_width;

        /// <summary>
        /// The dash style fof the pen
        /// </summary>
        private DashStyle m_dashStyle;
        #endregion
        
        #region Constructor(s)
        /// <summary>
        /// Constructor for the aaPenProperties class
        /// </summary>
        /// <param name="color">The color to be used for the pen.</param>
        /// <param name="width">The width of the pen.</param>
        /// <param name="dashStyle">The dashstyle of the pen</param>
        public aaPenProperties(Color color, int width, DashStyle dashStyle)
        {
            // Values are stored as given, with no range enforced, so a zero or negative width is
            // kept as is.
            m_color = color;
            m_width = width;
            m_dashStyle = dashStyle;
        }

        /// <summary>
        /// Default constructor for the aaPenProperties class.
        ///  The default values are a Black 1 pixel solid line.
        /// </summary>
        public aaPenProperties() : this(Color.Black,1,DashStyle.Solid){}

        /// <summary>
        /// Copy constructor of aaPenProperties class
        /// </summary>
        /// <param name="original">The original aaPenProperties class to be copied.</param>
        private aaPenProperties(aaPenProperties original)
        {
            // Private, so it is reached only through CopyArray and CreateFromXml with a default.
            m_color = original.m_color;
            m_width = original.m_width;
            m_dashStyle = original.m_dashStyle;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// The color property of the pen
        /// </summary>
        public Color Color
        {
            get { return m_color; }
            set { m_color = value; }
        }

        /// <summary>
        /// The width of the pen
        /// </summary>
        public int Width
        {
            get { return m_width; }
            set { m_width = value; }
        }

        /// <summary>
        /// The dash style of the pen
        /// </summary>
        public DashStyle DashStyle
        {
            get { return m_dashStyle; }
            set { m_dashStyle = value; }
        }

        /// <summary>
        /// The dash style of the pen
        /// </summary>
        public aaDashStyle Style
        {
            // Both accessors go through DashStyle, so Style and DashStyle always read and write
            // the same field.
            get { return (aaDashStyle)DashStyle; }
            set { DashStyle = (DashStyle)value; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Makes a deep copy of an array of aaPenProperties objects.
        /// </summary>
        /// <param name="penProperties">The aaPenProperteis object to be copied.</param>
        /// <returns>A deep copy of an aaPenProperties array.</returns>
        public static aaPenProperties[] CopyArray(aaPenProperties[] penProperties)
        {
            // All three fields are value types, so each copy is independent of its source. An
            // empty array gives an empty array, and a null array or a null element throws.
            aaPenProperties[] arrayCopy = new aaPenProperties[penProperties.Length];

            for (int i = 0; i < penProperties.Length; i++)
            {
                arrayCopy[i] = new aaPenProperties(penProperties[i]);
            }
            return arrayCopy;
        }


        /// <summary>
        /// Creates an XML element that represents this
        /// aaPenProperties object
        /// </summary>
        /// <param name="doc">The XML document that should be used to create the
        /// element.
        /// </param>
        /// <param name="element">The element that will represent this 
        /// aaPenProperties object.
        /// </param>
        public void CreateXml(XmlDocument doc, XmlElement element)
        {
            CreateXml(new aaXmlTools(doc, element));
        }

        /// <summary>
        /// Creates an XML element that represents this
        /// aaPenProperties object
        /// </summary>
        /// <param name="xml">The aaXmlTools object used to create the XML element.</param>
        public void CreateXml(aaXmlTools xml)
        {
            AddAttributes(xml, m_color, m_width, m_dashStyle);
        }

        /// <summary>
        /// Adds the attributes that represent an aaPenProperties object to
        /// the XML element.
        /// </summary>
        /// <param name="xml">The aaXmlTools object used to create the XML element.</param>
        /// <param name="color">The color of the pen.</param>
        /// <param name="width">The width of the pen.</param>
        /// <param name="dashStyle">The dash style of the pen.</param>
        public static void AddAttributes(aaXmlTools xml, Color color, int width, DashStyle dashStyle)
        {
            // These attribute names are the ones SetFromXml reads back, so renaming one here alone
            // stops that value from loading.
            xml.AddColorAttribute("COLOR", color);
            xml.AddNewAttribute("WIDTH", width);
            xml.AddNewAttribute("DASH_STYLE", dashStyle);
        }

        /// <summary>
        /// Takes all defined pens in an array of aaPenProperties objects and places them in an XMl
        /// document.
        /// </summary>
        /// <param name="doc">The XMl document into which the XMl elements should be stored.</param>
        /// <param name="element">The XMl element into which the XMl elements should be stored.</param>
        /// <param name="elementName">The name of the element that will be used for each pen.</param>
        /// <param name="penProperties">The array of aaPenProperties objects that should be persisted into the XMl document.</param>
        public static void CreateXml(XmlDocument doc, XmlElement element, string elementName,aaPenProperties[] penProperties)
        {
            // Pens are written in array order, and PopulateFromXml fills slots by position, so
            // that order is what ties each saved pen to its slot. A null entry in the array
            // throws.
            foreach (aaPenProperties pen in penProperties)
            {
                // For each element create a node that represents the object
                XmlElement xml = doc.CreateElement(elementName);

                // Create the XML Element for the pen
                pen.CreateXml(doc,xml);

                element.AppendChild(xml); // Add the new element to the document
            }
        }

        /// <summary>
        /// Creates an aaPenProperties object from an XML element.
        /// </summary>
        /// <param name="element">The element that defines the pen.</param>
        /// <returns>An aaPenProperties object.</returns>
        public static aaPenProperties CreateFromXml(XmlElement element)
        {
            // Starting from the default pen, an element with no readable attributes yields a
            // black, 1-pixel, solid pen.
            aaPenProperties ret = new aaPenProperties();
            ret.SetFromXml(new aaXmlTools(element));
            return ret;
        }

        /// <summary>
        /// Creates an aaPenProperties object from an XML element
        /// </summary>
        /// <param name="xml">The aaXmlTools object used to create the aaPenProperties obejct.</param>
        /// <param name="defaultValue">The aaPenProperties class to use as a default when reading from the XML element.  The incoming XML document properties
        /// will override this.</param>
        /// <returns>An aaPenProperites object.</returns>
        public static aaPenProperties CreateFromXml(aaXmlTools xml, aaPenProperties defaultValue)
        {
            // Starts from a copy of defaultValue, so the element's attributes are layered over the
            // default pen. A null defaultValue throws in the copy constructor.
            aaPenProperties ret = new aaPenProperties(defaultValue);
            ret.SetFromXml(xml);
            return ret;
        }

        /// <summary>
        /// Sets the value for the aaPenProperties object from the XML element.
        /// </summary>
        /// <param name="xml">The aaXMLTools object representing the element.</param>
        public void SetFromXml(aaXmlTools xml)
        {
            // A null helper leaves every field unchanged.
            if (xml != null)
            {
                // Each read starts from the field's current value, which is what lets the element
                // be layered over a default or copied pen.
                m_color = xml.ColorAttribute("COLOR", m_color);
                xml.IntAttribute("WIDTH", ref m_width);

                // An unknown name makes Enum.Parse throw ArgumentException, which is swallowed so
                // the previous dash style stays. Enum.Parse matches names case-sensitively and
                // also accepts a numeric string.
                string dashStyle = xml.StringAttribute("DASH_STYLE");
                if (dashStyle != null)
                {
                    try
                    {
                        m_dashStyle = (DashStyle)Enum.Parse(typeof(DashStyle), dashStyle);
                    }
                    catch (ArgumentException) { }
                }
            }
        }

        /// <summary>
        /// Populates the Pens from the XML element.
        /// </summary>
        /// <param name="element">The element from which the aaPenProperties information 
        /// should be extracted.</param>
        /// <param name="elementName">The name of the child element from with the aaPenproperties object should be created.</param>
        /// <param name="a">The array of aaPenProperties that will be added into.</param>
        public static void PopulateFromXml(XmlElement element, string elementName, aaPenProperties[] a)
        {
            // A null element leaves the array untouched.
            if (element != null)
            {
                int i = 0;
                // The index counts matching child elements, not successful reads. A child that
                // fails to parse leaves that slot of a as it was, and later pens keep their
                // positions. With a zero-length array the first write throws inside the try, and
                // the check below then ends the loop.
                foreach (XmlElement e in element.SelectNodes(elementName))
                {
                    try
                    {
                        a[i] = CreateFromXml(e);
                    }
                    catch { }

                    // Children beyond the array length are ignored. With a three-slot array and
                    // five matching children, only the first three are read.
                    if (++i >= a.Length) break;
                }
            }
        }
        #endregion

        #region ComRegisterFunction
        /// <summary>
        /// Called when class is registered for COM interopability.
        /// </summary>
        /// <param name="t"> Type (eventually interface) to register.</param>
        [ComRegisterFunction]
        private static void ComRegister(Type t)
        {
            aaCOMInterop.ComRegister(t, false);
        }
        #endregion

        #region ComUnregisterFunction
        /// <summary>
        /// Called when class is unregistered for COM interopability.
        /// </summary>
        /// <param name="t">Type (eventually interface) to unregister.</param>
        [ComUnregisterFunction]
        private static void ComUnregister(Type t)
        {
            aaCOMInterop.ComUnregister(t);
        }// end ComUnregister
        #endregion

    }
}
