// Stand-in for the IDE's side of a UserDefined object's own attributes (part of IaaEditorFormLib.aaCAS).
// "UserAttrData" holds the XML list of the object's user-defined attributes:
//   <UserAttrData><DiscreteAttr Name="Valve1" /><AnalogAttr Name="Level" /></UserAttrData>
// The "_command" writes CREATE, DELETE and ChangeType keep that list up to date, and
// "RENAME:old:new" renames an attribute with all its sub-attributes. A new attribute gets the
// sub-attributes that the object file declares for its kind:
//   <userdefined kind="analog"><attribute name="Historized" type="boolean" value="false" />...</userdefined>
//   <userdefined kind="discrete">...</userdefined>
// The "hasbuffer" property reads as a boolean.
using System;
using System.Linq;
using System.Xml.Linq;

namespace IaaEditorFormLib
{
    public partial class aaCAS
    {
        private const string UserAttrData = "UserAttrData";

        private bool ReadUserDefined(string attribute, string prop, out object result)
        {
            result = null;
            if (prop != "hasbuffer" || !m_Attributes.TryGetValue(attribute, out Attribute a))
            {
                return false;
            }
            result = a.Properties.TryGetValue(prop, out string v) && (v == "1" || string.Equals(v, "true", StringComparison.OrdinalIgnoreCase));
            return true;
        }

        /// <summary>Runs a list command and brings UserAttrData (where the object has it) up to date.</summary>
        private int UserDefinedCommand(string command)
        {
            string[] parts = (command ?? "").Split(':');
            string verb = parts[0].ToUpperInvariant();
            if (!m_Attributes.TryGetValue(UserAttrData, out Attribute data))
            {
                return Command(command);
            }
            if (verb == "RENAME")
            {
                return Rename(data, parts);
            }
            int result = Command(command);
            if (result != ErrorNone)
            {
                return result;
            }
            XElement list = UserAttrList(data);
            string name = parts[1];
            bool discrete = parts.Length > 2 && TypeFromCommand(parts[2]) == "boolean";
            switch (verb)
            {
                case "CREATE":
                    list.Add(new XElement(discrete ? "DiscreteAttr" : "AnalogAttr", new XAttribute("Name", name)));
                    foreach (XElement template in m_Object.Elements("userdefined").Where(u => (string)u.Attribute("kind") == (discrete ? "discrete" : "analog")))
                    {
                        foreach (XElement sub in template.Elements("attribute"))
                        {
                            Add(Parse(sub, name + "."));
                        }
                    }
                    break;
                case "DELETE":
                    Entries(list, name).Remove();
                    break;
                case "CHANGETYPE":
                    foreach (XElement entry in Entries(list, name))
                    {
                        entry.Name = discrete ? "DiscreteAttr" : "AnalogAttr";
                    }
                    break;
            }
            data.Value = list.ToString(SaveOptions.DisableFormatting);
            return ErrorNone;
        }

        /// <summary>"RENAME:old:new": the attribute, its sub-attributes and its list entry take the new name.</summary>
        private int Rename(Attribute data, string[] parts)
        {
            if (parts.Length < 3 || parts[2] == "" || !m_Attributes.ContainsKey(parts[1]) || m_Attributes.ContainsKey(parts[2]))
            {
                return ErrorBadCommand;
            }
            string from = parts[1], to = parts[2];
            foreach (Attribute a in m_Order.Where(a => string.Equals(a.Name, from, StringComparison.OrdinalIgnoreCase)
                                                      || a.Name.StartsWith(from + ".", StringComparison.OrdinalIgnoreCase)).ToList())
            {
                m_Attributes.Remove(a.Name);
                a.Name = to + a.Name.Substring(from.Length);
                m_Attributes[a.Name] = a;
            }
            XElement list = UserAttrList(data);
            foreach (XElement entry in Entries(list, from))
            {
                entry.SetAttributeValue("Name", to);
            }
            data.Value = list.ToString(SaveOptions.DisableFormatting);
            Dirty = true;
            return ErrorNone;
        }

        private static XElement UserAttrList(Attribute data)
        {
            string text = System.Convert.ToString(data.Value);
            return string.IsNullOrWhiteSpace(text) ? new XElement(UserAttrData) : XElement.Parse(text);
        }

        private static System.Collections.Generic.IEnumerable<XElement> Entries(XElement list, string name)
        {
            return list.Elements().Where(e => string.Equals((string)e.Attribute("Name"), name, StringComparison.OrdinalIgnoreCase)).ToList();
        }
    }
}
