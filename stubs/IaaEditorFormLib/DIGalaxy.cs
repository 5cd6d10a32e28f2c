// Stand-in for the IDE's galaxy queries and browsers that the device-integration editors call
// through the configuration access. The galaxy is the object files beside the open one:
//   "_DIObjectList"     (write "", read)            tag names of the galaxy's device-integration objects
//                                                   (objects with a scan-group, block-read or item list)
//   "_CopyAttributes"   (write "<object>.<prim>")   <x><item Alias="..."/></x>: the aliases of that
//                                                   primitive's item list ("" or "<Default>": the object's own)
//   "_CopyPrimitives"   (write ["<object>.<list>"]) the names in that object's primitive list
// and the browsers show what the sample data holds (DIBrowsers.cs):
//   "IExternalBrowser:InTouchTagBrowser.ITTagBrowserControl" (property: application folder)
//   "IExternalBrowser:OPCItemBrowser.OPCItemBrowserCtrl"     (property: <OPCBrowser2.0> request)
//   "beo:AttributeBrowser"                                   (property: the current reference;
//                                                             the galaxy's objects and attributes)
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace IaaEditorFormLib
{
    public partial class aaCAS
    {
        private static readonly string[] DIRequests = { "_DIObjectList", "_CopyAttributes", "_CopyPrimitives" };
        private static readonly string[] DILists = { "ScanGroupList", "BlockReadList", "BlockWriteList", "ItemList" };
        private readonly Dictionary<string, object> m_DIRequests = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        /// <summary>Keeps the argument of a galaxy query; true when the write was one.</summary>
        private bool DIRequest(string attribute, object value)
        {
            if (!DIRequests.Contains(attribute, StringComparer.OrdinalIgnoreCase))
            {
                return false;
            }
            m_DIRequests[attribute] = value;
            return true;
        }

        /// <summary>Answers a galaxy query or a browser; false for everything else.</summary>
        private bool DIQuery(string attribute, string property, out object answer)
        {
            answer = null;
            if (attribute == null)
            {
                return false;
            }
            if (attribute.StartsWith("IExternalBrowser:", StringComparison.OrdinalIgnoreCase))
            {
                string browser = attribute.Substring("IExternalBrowser:".Length);
                if (string.Equals(browser, "InTouchTagBrowser.ITTagBrowserControl", StringComparison.OrdinalIgnoreCase))
                {
                    answer = DIBrowsers.BrowseTags(ResolveFolder(property));
                }
                else if (string.Equals(browser, "OPCItemBrowser.OPCItemBrowserCtrl", StringComparison.OrdinalIgnoreCase))
                {
                    answer = DIBrowsers.BrowseOpcItems(property, OpcServers());
                }
                return true;
            }
            if (string.Equals(attribute, "beo:AttributeBrowser", StringComparison.OrdinalIgnoreCase))
            {
                answer = DIBrowsers.BrowseAttributes(property, Galaxy().SelectMany(o => new[] { (string)o.Attribute("tagname") }
                    .Concat(o.Elements("attribute").Select(a => (string)o.Attribute("tagname") + "." + (string)a.Attribute("name")))));
                return true;
            }
            if (!m_DIRequests.TryGetValue(attribute, out object argument))
            {
                return false;
            }
            string text = argument is Array many && !(argument is string) ? System.Convert.ToString(many.Cast<object>().FirstOrDefault()) : System.Convert.ToString(argument);
            switch (attribute.ToLowerInvariant())
            {
                case "_diobjectlist":
                    answer = Galaxy().Where(o => o.Elements("attribute").Any(a => DILists.Any(l => string.Equals((string)a.Attribute("name"), l, StringComparison.OrdinalIgnoreCase))))
                                     .Select(o => (string)o.Attribute("tagname")).ToArray();
                    break;
                case "_copyattributes":
                    string primitive = After(text);
                    string list = primitive == "" || primitive == "<Default>" ? "ItemList" : primitive + ".ItemList";
                    answer = new XElement("x", ListOf(Before(text), list).Select(alias => new XElement("item", new XAttribute("Alias", alias)))).ToString(SaveOptions.DisableFormatting);
                    break;
                case "_copyprimitives":
                    answer = ListOf(Before(text), After(text)).ToArray();
                    break;
            }
            return true;
        }

        private static string Before(string reference)
        {
            int dot = reference.IndexOf('.');
            return dot < 0 ? reference : reference.Substring(0, dot);
        }

        private static string After(string reference)
        {
            int dot = reference.IndexOf('.');
            return dot < 0 ? "" : reference.Substring(dot + 1);
        }

        /// <summary>The items of a list attribute of the galaxy object <paramref name="tagname"/>.</summary>
        private IEnumerable<string> ListOf(string tagname, string list)
        {
            XElement source = string.Equals(tagname, Tagname, StringComparison.OrdinalIgnoreCase) ? m_Object
                : Galaxy().FirstOrDefault(o => string.Equals((string)o.Attribute("tagname"), tagname, StringComparison.OrdinalIgnoreCase));
            XElement attribute = source?.Elements("attribute").FirstOrDefault(a => string.Equals((string)a.Attribute("name"), list, StringComparison.OrdinalIgnoreCase));
            return attribute == null ? Enumerable.Empty<string>() : attribute.Elements("item").Select(i => i.Value);
        }

        /// <summary>The other object files of the folder.</summary>
        private IEnumerable<XElement> Galaxy()
        {
            return Roots("object").Where(o => !string.Equals((string)o.Attribute("tagname"), Tagname, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>The OPC servers' address spaces of the sample data: &lt;opcserver name="..."&gt;&lt;item&gt;...</summary>
        private IEnumerable<XElement> OpcServers()
        {
            return Roots("opcserver");
        }

        private IEnumerable<XElement> Roots(string name)
        {
            if (m_Folder == null || !Directory.Exists(m_Folder))
            {
                yield break;
            }
            foreach (string file in Directory.GetFiles(m_Folder, "*.xml"))
            {
                XElement root;
                try
                {
                    root = Read(file).Root;
                }
                catch (System.Xml.XmlException)
                {
                    continue;
                }
                if (root.Name == name)
                {
                    yield return root;
                }
            }
        }

        /// <summary>A folder named by the object, relative ones from the object file's folder.</summary>
        private string ResolveFolder(string path)
        {
            if (string.IsNullOrEmpty(path) || m_Folder == null)
            {
                return path;
            }
            return Path.Combine(m_Folder, path.Replace('\\', Path.DirectorySeparatorChar));
        }
    }
}
