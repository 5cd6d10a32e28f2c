/*
 * Writes typed attributes and a child element onto a server element, wraps the lists element, and
 * reparses the XML text as stored. UnwrapElement then recovers the server element, and typed
 * readers bring each value back. Missing or unreadable attributes return the caller's default or
 * leave a ref value unchanged.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml;
using ElleLix.HistClient.Util;
using Xunit;

namespace ElleLix.Tests.HistClientUtil
{
    public class XmlToolsTests
    {
        [Fact]
        public void SettingsSurviveTheStoredForm()
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml("<root><serverLists/></root>");
            XmlElement lists = (XmlElement)doc.DocumentElement.FirstChild;
            XmlElement server = doc.CreateElement("server");
            lists.AppendChild(server);
            // Writes go to the server element, while the document is used to create nodes.
            aaXmlTools tools = new aaXmlTools(doc, server);
            // The '<' and '>' in the value are escaped by the XML serializer and come back
            // unchanged on reading.
            tools.AddNewAttribute("NAME", "Hist<01>");
            tools.AddNewAttribute("QUERY_TIMEOUT", 30);
            tools.AddNewAttribute("USE_HTTP", true);
            tools.AddNewAttribute("DASH_STYLE", DashStyle.DashDot);
            tools.AddColorAttribute("COLOR", Color.FromArgb(128, 10, 20, 30));
            // The plain password never appears in OuterXml (checked below) but is returned by
            // PasswordAttribute.
            tools.AddNewPasswordAttribute("PASSWORD", "s3cret");
            tools.AddChild("partner").SetAttribute("NAME", "Hist02");
            // After wrapping, the lists content no longer shows a plain <server element in the
            // text.
            aaXmlTools.WrapElement(doc, lists);
            Assert.DoesNotContain("s3cret", doc.OuterXml);
            Assert.DoesNotContain("<server ", doc.OuterXml);

            XmlDocument stored = new XmlDocument();
            stored.LoadXml(doc.OuterXml);
            XmlElement unwrapped = aaXmlTools.UnwrapElement(stored, stored.DocumentElement, (XmlElement)stored.DocumentElement.FirstChild);
            // Unwrapping an element that is already unwrapped returns that same element, so
            // calling it twice does no harm.
            Assert.Same(unwrapped, aaXmlTools.UnwrapElement(stored, stored.DocumentElement, unwrapped));
            aaXmlTools read = new aaXmlTools((XmlElement)unwrapped.SelectSingleNode("server"));
            Assert.Equal("Hist<01>", read.StringAttribute("NAME"));
            Assert.Equal(30, read.IntAttribute("QUERY_TIMEOUT", 15));
            Assert.True(read.BoolAttribute("USE_HTTP", false));
            // The enum is stored by name, so it reads back as the string "DashDot".
            Assert.Equal("DashDot", read.StringAttribute("DASH_STYLE"));
            // Compared via ToArgb, so alpha 128 and the RGB values must all survive.
            Assert.Equal(Color.FromArgb(128, 10, 20, 30).ToArgb(), read.ColorAttribute("COLOR", Color.Black).ToArgb());
            Assert.Equal("s3cret", read.PasswordAttribute("PASSWORD", ""));
            Assert.Equal("Hist02", read.SelectChildTool("partner").StringAttribute("NAME"));

            // Missing or unreadable attributes keep the caller's values.
            Assert.Null(read.StringAttribute("DOMAIN"));
            // NAME is present but not an integer, so the default 15 is returned.
            Assert.Equal(15, read.IntAttribute("NAME", 15));
            int width = 3;
            // The ref overload returns false for a missing attribute and leaves width at 3.
            Assert.False(read.IntAttribute("WIDTH", ref width));
            Assert.Equal(3, width);
            Assert.Equal("", new aaXmlTools(doc.CreateElement("x")).PasswordAttribute("PASSWORD", ""));
            Assert.Null(read.SelectChildTool("missing"));
        }
    }
}
