using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml;

namespace ElleLix.HistClient.Util
{
    /// <summary>
    /// Reads and writes the typed attributes of one element of the client's settings files
    /// (servers, pens, picker options), and the files' places and stored form.
    /// </summary>
    public class aaXmlTools
    {
        /// <summary>Marks an element whose content is stored wrapped (base64 of its inner XML).</summary>
        private const string WrappedAttribute = "WRAPPED";

        private readonly XmlDocument m_doc;
        private readonly XmlElement m_element;

        public aaXmlTools(XmlElement element)
            : this(element.OwnerDocument, element)
        {
        }

        public aaXmlTools(XmlDocument doc, XmlElement element)
        {
            if (element == null)
            {
                throw new ArgumentNullException("element");
            }
            m_doc = doc;
            m_element = element;
        }

        #region Files
        /// <summary>
        /// The path of a settings file under the user's application data folder
        /// (company\product[\folder]\file); the folder is created if missing.
        /// </summary>
        public static string ApplicationDataPath(string folder, string fileName)
        {
            string path = Path.Combine(Path.Combine(aaUtilities.GetUserFolderPath(), aaUtilities.GetCompanyName()),
                                       aaUtilities.GetProductName());
            if (!string.IsNullOrEmpty(folder))
            {
                path = Path.Combine(path, folder);
            }
            Directory.CreateDirectory(path);
            return Path.Combine(path, fileName);
        }

        /// <summary>Stores the element's content wrapped, as it goes into the file.</summary>
        public static void WrapElement(XmlDocument doc, XmlElement element)
        {
            if (element.HasAttribute(WrappedAttribute))
            {
                return;
            }
            string content = Convert.ToBase64String(Encoding.UTF8.GetBytes(element.InnerXml));
            element.InnerXml = string.Empty;
            element.AppendChild(doc.CreateTextNode(content));
            element.SetAttribute(WrappedAttribute, "1");
        }

        /// <summary>
        /// The element with its content unwrapped, in place of the stored one under parent. An
        /// element that is not wrapped is returned as it is.
        /// </summary>
        public static XmlElement UnwrapElement(XmlDocument doc, XmlElement parent, XmlElement element)
        {
            if (!element.HasAttribute(WrappedAttribute))
            {
                return element;
            }
            XmlElement unwrapped = (XmlElement)element.CloneNode(false);
            unwrapped.RemoveAttribute(WrappedAttribute);
            unwrapped.InnerXml = Encoding.UTF8.GetString(Convert.FromBase64String(element.InnerText.Trim()));
            parent.ReplaceChild(unwrapped, element);
            return unwrapped;
        }

        public void Wrap()
        {
            WrapElement(m_doc, m_element);
        }
        #endregion

        #region Children
        public XmlElement AddChild(string name)
        {
            XmlElement child = m_doc.CreateElement(name);
            m_element.AppendChild(child);
            return child;
        }

        /// <summary>The tools of the first child element of that name, or null.</summary>
        public aaXmlTools SelectChildTool(string name)
        {
            XmlElement child = m_element.SelectSingleNode(name) as XmlElement;
            return child == null ? null : new aaXmlTools(m_doc, child);
        }
        #endregion

        #region Writing
        public void AddNewAttribute(string name, string value)
        {
            m_element.SetAttribute(name, value ?? string.Empty);
        }

        public void AddNewAttribute(string name, int value)
        {
            m_element.SetAttribute(name, XmlConvert.ToString(value));
        }

        public void AddNewAttribute(string name, bool value)
        {
            m_element.SetAttribute(name, XmlConvert.ToString(value));
        }

        /// <summary>Enumerations and other values, by their invariant text.</summary>
        public void AddNewAttribute(string name, object value)
        {
            m_element.SetAttribute(name, Convert.ToString(value, CultureInfo.InvariantCulture));
        }

        public void AddColorAttribute(string name, Color color)
        {
            m_element.SetAttribute(name, color.ToArgb().ToString("X8", CultureInfo.InvariantCulture));
        }

        /// <summary>The password protected for the current user (base64).</summary>
        public void AddNewPasswordAttribute(string name, string password)
        {
            byte[] secret = ProtectedData.Protect(Encoding.UTF8.GetBytes(password ?? string.Empty), null, DataProtectionScope.CurrentUser);
            m_element.SetAttribute(name, Convert.ToBase64String(secret));
        }
        #endregion

        #region Reading
        /// <summary>The attribute's text, or null when the element has no such attribute.</summary>
        public string StringAttribute(string name)
        {
            return m_element.HasAttribute(name) ? m_element.GetAttribute(name) : null;
        }

        public string StringAttribute(string name, string defaultValue)
        {
            return StringAttribute(name) ?? defaultValue;
        }

        public int IntAttribute(string name, int defaultValue)
        {
            IntAttribute(name, ref defaultValue);
            return defaultValue;
        }

        /// <summary>Sets value from the attribute when it holds an integer; true if it did.</summary>
        public bool IntAttribute(string name, ref int value)
        {
            int parsed;
            string text = StringAttribute(name);
            if (text != null && int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out parsed))
            {
                value = parsed;
                return true;
            }
            return false;
        }

        public bool BoolAttribute(string name, bool defaultValue)
        {
            BoolAttribute(name, ref defaultValue);
            return defaultValue;
        }

        /// <summary>Sets value from the attribute when it holds true/false (or 1/0); true if it did.</summary>
        public bool BoolAttribute(string name, ref bool value)
        {
            string text = StringAttribute(name);
            bool parsed;
            if (text == null)
            {
                return false;
            }
            text = text.Trim();
            if (bool.TryParse(text, out parsed))
            {
                value = parsed;
                return true;
            }
            if (text == "1" || text == "0")
            {
                value = text == "1";
                return true;
            }
            return false;
        }

        public Color ColorAttribute(string name, Color defaultValue)
        {
            int argb;
            string text = StringAttribute(name);
            if (text != null && int.TryParse(text, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out argb))
            {
                return Color.FromArgb(argb);
            }
            return defaultValue;
        }

        /// <summary>The password written by AddNewPasswordAttribute, or defaultValue.</summary>
        public string PasswordAttribute(string name, string defaultValue)
        {
            string text = StringAttribute(name);
            if (string.IsNullOrEmpty(text))
            {
                return defaultValue;
            }
            try
            {
                return Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(text), null, DataProtectionScope.CurrentUser));
            }
            catch (Exception ex)
            {
                if (ex is FormatException || ex is CryptographicException)
                {
                    return defaultValue;
                }
                throw;
            }
        }
        #endregion
    }
}
