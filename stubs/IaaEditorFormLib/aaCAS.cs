// Stand-in for the IDE's configuration access (IaaEditorFormLib.aaCAS). The IDE keeps an object's
// attributes in its galaxy database; here they come from an object file:
//
//   <object tagname="$Area" basedOn="$Area" readonly="false">
//     <attribute name="PV.Historized" type="boolean" value="true" lock="mxunlocked"
//                security="mxsecurityoperate" />
//     <attribute name="AccessMode" type="string" value="ReadOnly" enum="ReadOnly|ReadWrite|WriteOnly" />
//     <attribute name="ScanGroupList" type="string"><item>SG1</item><item>SG2</item></attribute>
//   </object>
//
// A device-integration object declares its primitive commands, each with the attributes a new
// primitive gets:
//     <command name="_ScanGroupAdd" list="ScanGroupList" action="add">
//       <attribute name="UpdateRate" type="integer" value="1000" /></command>
//     <command name="_ScanGroupRemove" list="ScanGroupList" action="remove" />  ("old,new" renames)
// and its item lists: "<p>.AliasDatabase" takes "ADD:alias\t@\t&reference" (the alias joins
// "<p>.ItemList"), "<p>._AliasReference" answers the reference of the alias last written to it,
// "<p>._ItemRemove" removes aliases.
// Other XML attributes of an <attribute> element (valuereadonly, lockreadonly, hasbuffer,
// attributecategory, ...) are further properties. Phrase tables are the files beside the object file
// whose root is <dictionary name="Archestra:area2.aadct"><phrase id="10000">General</phrase>...
// Commit writes the attributes back to the object file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace IaaEditorFormLib
{
    public partial class aaCAS : IConfigurationAccess
    {
        /// <summary>Error codes readable as "beo:ErrorCode" after a write.</summary>
        public const int ErrorNone = 0, ErrorUnknownAttribute = 1, ErrorReadOnly = 2, ErrorBadValue = 3, ErrorNotInEnum = 4, ErrorBadCommand = 5;

        private static readonly string[] TypeNames =
        {
            "nodata", "boolean", "integer", "float", "double", "string", "time", "elapsedtime", "reference",
            "status", "datatypeenum", "securityclassificationenum", "dataqualitytype", "qualifiedenum",
            "qualifiedstruct", "internationalizedstring", "bigstring",
        };

        private sealed class Attribute
        {
            public string Name;
            public string Type = "string";
            public object Value;
            public string Lock;
            public string Security;
            public string[] Enum;
            public readonly Dictionary<string, string> Properties = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        }

        private readonly List<Attribute> m_Order = new List<Attribute>();
        private readonly Dictionary<string, Attribute> m_Attributes = new Dictionary<string, Attribute>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, Dictionary<string, string>> m_Dictionaries = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, XElement> m_Commands = new Dictionary<string, XElement>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, string> m_AliasQueries = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private const string TokenDelimiter = "\t@\t&";
        private readonly XElement m_Object;
        private readonly string m_Folder;
        private int m_LastError;
        private readonly bool m_ReadOnly;

        /// <summary>Opens the object file at <paramref name="path"/>; read-only (as the IDE opens an
        /// object for viewing), it refuses every write.</summary>
        public aaCAS(string path, bool readOnly = false) : this(Read(path).Root, Path.GetDirectoryName(Path.GetFullPath(path)))
        {
            FilePath = Path.GetFullPath(path);
            m_ReadOnly = readOnly;
        }

        /// <summary>An object file; a value may hold control characters (an enciphered password), which
        /// the file keeps as character references.</summary>
        private static XDocument Read(string path)
        {
            using (System.Xml.XmlReader reader = System.Xml.XmlReader.Create(path, new System.Xml.XmlReaderSettings { CheckCharacters = false, IgnoreWhitespace = true }))
            {
                return XDocument.Load(reader);
            }
        }

        /// <summary>An object from its XML; phrase tables are looked up in <paramref name="folder"/>.</summary>
        public aaCAS(XElement objectElement, string folder)
        {
            m_Object = objectElement;
            m_Folder = folder;
            foreach (XElement command in objectElement.Elements("command"))
            {
                m_Commands[(string)command.Attribute("name")] = command;
            }
            foreach (XElement element in objectElement.Elements("attribute"))
            {
                Add(Parse(element, ""));
            }
        }

        /// <summary>An attribute from its element; <paramref name="prefix"/> goes before its name.</summary>
        private static Attribute Parse(XElement element, string prefix)
        {
            Attribute a = new Attribute { Name = prefix + (string)element.Attribute("name") };
            foreach (XAttribute x in element.Attributes())
            {
                switch (x.Name.LocalName.ToLowerInvariant())
                {
                    case "name": break;
                    case "type": a.Type = x.Value.ToLowerInvariant(); break;
                    case "lock": a.Lock = x.Value; break;
                    case "security": a.Security = x.Value; break;
                    case "enum": a.Enum = x.Value.Split('|'); break;
                    case "value": break;
                    default: a.Properties[x.Name.LocalName] = x.Value; break;
                }
            }
            if (element.Elements("item").Any())
            {
                a.Value = element.Elements("item").Select(i => Convert(a.Type, i.Value)).ToArray();
            }
            else if (element.Attribute("value") != null)
            {
                a.Value = Convert(a.Type, (string)element.Attribute("value"));
            }
            return a;
        }

        /// <summary>The object file Commit writes to (null for an object read from XML alone).</summary>
        public string FilePath { get; set; }

        /// <summary>True after any write since the last Commit.</summary>
        public bool Dirty { get; private set; }

        public string Tagname => (string)m_Object.Attribute("tagname") ?? "";

        /// <summary>A template's tag name starts with '$', unless the file says otherwise.</summary>
        public bool IsTemplate => m_Attributes.TryGetValue("_IsTemplate", out Attribute a) ? System.Convert.ToBoolean(a.Value) : Tagname.StartsWith("$");

        /// <summary>The object is open for viewing only (checked out elsewhere, or opened read-only).</summary>
        public bool ObjectReadOnly => m_ReadOnly || string.Equals((string)m_Object.Attribute("readonly"), "true", StringComparison.OrdinalIgnoreCase);

        public object GalaxyBrowser => null;

        public string ShapeInfo { get; set; }

        #region reads
        public object get_Data(string attribute, string property)
        {
            if (DIQuery(attribute, property, out object answer))
            {
                return answer;
            }
            string prop = string.IsNullOrEmpty(property) ? "value" : property.ToLowerInvariant();
            switch (attribute.ToLowerInvariant())
            {
                case "beo:errorcode": return m_LastError;
                case "tagname": return Tagname;
                case "_istemplate": return IsTemplate;
                case "ww:objectreadonly": return ObjectReadOnly;
                case "_basedon": if (!m_Attributes.ContainsKey(attribute)) return (string)m_Object.Attribute("basedOn") ?? ""; break;
                case "hierarchicalname": if (!m_Attributes.ContainsKey(attribute)) return Tagname; break;
            }
            if (ReadComposite(attribute, prop, out object composite))
            {
                return composite;
            }
            if (ReadUserDefined(attribute, prop, out object userDefined))
            {
                return userDefined;
            }
            if (prop == "value" && attribute.EndsWith("_AliasReference", StringComparison.OrdinalIgnoreCase))
            {
                string prefix = attribute.Substring(0, attribute.Length - "_AliasReference".Length);
                return m_AliasQueries.TryGetValue(prefix, out string alias) ? ReferenceOf(prefix, alias) : "";
            }
            if (!m_Attributes.TryGetValue(attribute, out Attribute a))
            {
                return null;
            }
            bool lockedInParent = string.Equals(a.Lock, "mxlockedinparent", StringComparison.OrdinalIgnoreCase);
            switch (prop)
            {
                case "value": return a.Value;
                case "type": return TypeCode(a.Type);
                case "lock": return a.Lock ?? "mxunlocked";
                case "securityclassification": return a.Security ?? "mxsecurityfreeaccess";
                case "enumstringarray": return a.Enum;
                case "valuereadonly": return Flag(a, prop) || lockedInParent || ObjectReadOnly;
                case "lockreadonly": return Flag(a, prop) || lockedInParent || !IsTemplate || ObjectReadOnly;
                case "securityclassificationreadonly": return Flag(a, prop) || lockedInParent || !IsTemplate || ObjectReadOnly;
                default: return a.Properties.TryGetValue(prop, out string v) ? v : null;
            }
        }

        public string get_LocalizedText(string phraseId, string dictionary)
        {
            Dictionary<string, string> phrases = Phrases(dictionary ?? "");
            return phraseId != null && phrases.TryGetValue(phraseId, out string text) ? text : "";
        }
        #endregion

        #region writes
        public void set_Data(string attribute, string property, object value)
        {
            m_LastError = Write(attribute, string.IsNullOrEmpty(property) ? "value" : property.ToLowerInvariant(), value);
            if (m_LastError == ErrorNone)
            {
                Dirty = true;
            }
        }

        private int Write(string attribute, string prop, object value)
        {
            if (DIRequest(attribute, value))
            {
                return ErrorNone;
            }
            if (ObjectReadOnly)
            {
                return ErrorReadOnly;
            }
            if (WriteComposite(attribute, prop, value, out int composite))
            {
                return composite;
            }
            if (string.Equals(attribute, "_command", StringComparison.OrdinalIgnoreCase))
            {
                return UserDefinedCommand(System.Convert.ToString(value, CultureInfo.InvariantCulture));
            }
            if (m_Commands.TryGetValue(attribute, out XElement declared))
            {
                return PrimitiveCommand(declared, value);
            }
            if (prop == "value" && attribute.EndsWith("_AliasReference", StringComparison.OrdinalIgnoreCase))
            {
                m_AliasQueries[attribute.Substring(0, attribute.Length - "_AliasReference".Length)] = System.Convert.ToString(value);
                return ErrorNone;
            }
            if (prop == "value" && attribute.EndsWith("_ItemRemove", StringComparison.OrdinalIgnoreCase))
            {
                return RemoveItems(attribute.Substring(0, attribute.Length - "_ItemRemove".Length), value);
            }
            if (prop == "value" && attribute.EndsWith("AliasDatabase", StringComparison.OrdinalIgnoreCase) && value is string add && add.StartsWith("ADD:"))
            {
                return AddItem(attribute.Substring(0, attribute.Length - "AliasDatabase".Length), add.Substring(4));
            }
            if (!m_Attributes.TryGetValue(attribute, out Attribute a))
            {
                // Pseudo-attributes (beo:..., _command-like names) are kept as they are written.
                string last = attribute.Substring(attribute.LastIndexOf('.') + 1);
                if (!attribute.Contains(":") && !last.StartsWith("_"))
                {
                    return ErrorUnknownAttribute;
                }
                a = new Attribute { Name = attribute };
                Add(a);
            }
            switch (prop)
            {
                case "value":
                    if (System.Convert.ToBoolean(get_Data(attribute, "valuereadonly")))
                    {
                        return ErrorReadOnly;
                    }
                    object typed;
                    try
                    {
                        typed = value is Array array && !(value is string)
                            ? array.Cast<object>().Select(v => Convert(a.Type, System.Convert.ToString(v, CultureInfo.InvariantCulture))).ToArray()
                            : Convert(a.Type, value is string || value == null ? (string)value : ToText(value));
                    }
                    catch (FormatException) { return ErrorBadValue; }
                    catch (OverflowException) { return ErrorBadValue; }
                    if (a.Enum != null && typed is string s && s != "" && !a.Enum.Contains(s, StringComparer.OrdinalIgnoreCase))
                    {
                        return ErrorNotInEnum;
                    }
                    if (a.Enum != null && typed is string member && member != "")
                    {
                        typed = a.Enum.First(e => string.Equals(e, member, StringComparison.OrdinalIgnoreCase));
                    }
                    a.Value = typed;
                    return ErrorNone;
                case "lock":
                    if (System.Convert.ToBoolean(get_Data(attribute, "lockreadonly")))
                    {
                        return ErrorReadOnly;
                    }
                    string lockValue = System.Convert.ToString(value).ToLowerInvariant();
                    if (lockValue == "mxlocked" || lockValue == "mxlockedinme")
                    {
                        a.Lock = "mxlockedinme";
                    }
                    else if (lockValue == "mxunlocked")
                    {
                        a.Lock = "mxunlocked";
                    }
                    else
                    {
                        return ErrorBadValue;
                    }
                    return ErrorNone;
                case "securityclassification":
                    if (System.Convert.ToBoolean(get_Data(attribute, "securityclassificationreadonly")))
                    {
                        return ErrorReadOnly;
                    }
                    string security = System.Convert.ToString(value).ToLowerInvariant();
                    if (!security.StartsWith("mxsecurity"))
                    {
                        return ErrorBadValue;
                    }
                    a.Security = security;
                    return ErrorNone;
                case "type":
                case "enumstringarray":
                case "valuereadonly":
                case "lockreadonly":
                case "securityclassificationreadonly":
                    return ErrorReadOnly;
                default:
                    a.Properties[prop] = ToText(value);
                    return ErrorNone;
            }
        }

        /// <summary>
        /// The object's list commands: "CREATE:name:IntegerAttr" adds an attribute of that type,
        /// "DELETE:name" removes it with its sub-attributes, "ChangeType:name:FloatAttr" retypes it.
        /// </summary>
        private int Command(string command)
        {
            string[] parts = (command ?? "").Split(':');
            string verb = parts[0].ToUpperInvariant();
            if (parts.Length < 2 || parts[1] == "")
            {
                return ErrorBadCommand;
            }
            string name = parts[1];
            string type = parts.Length > 2 ? TypeFromCommand(parts[2]) : "string";
            switch (verb)
            {
                case "CREATE":
                    if (m_Attributes.ContainsKey(name) || type == null)
                    {
                        return ErrorBadCommand;
                    }
                    Add(new Attribute { Name = name, Type = type, Value = Convert(type, null), Lock = "mxunlocked" });
                    return ErrorNone;
                case "DELETE":
                    if (!m_Attributes.ContainsKey(name))
                    {
                        return ErrorUnknownAttribute;
                    }
                    foreach (Attribute gone in m_Order.Where(a => string.Equals(a.Name, name, StringComparison.OrdinalIgnoreCase)
                                                                || a.Name.StartsWith(name + ".", StringComparison.OrdinalIgnoreCase)).ToList())
                    {
                        m_Order.Remove(gone);
                        m_Attributes.Remove(gone.Name);
                    }
                    return ErrorNone;
                case "CHANGETYPE":
                    if (!m_Attributes.TryGetValue(name, out Attribute retyped) || type == null)
                    {
                        return ErrorBadCommand;
                    }
                    object old = retyped.Value;
                    retyped.Type = type;
                    try
                    {
                        retyped.Value = Convert(type, old == null ? null : ToText(old));
                    }
                    catch (FormatException)
                    {
                        retyped.Value = Convert(type, null);
                    }
                    return ErrorNone;
                default:
                    return ErrorBadCommand;
            }
        }

        /// <summary>Adds primitives to, removes them from or renames them in a declared list.</summary>
        private int PrimitiveCommand(XElement command, object value)
        {
            Attribute list = Find((string)command.Attribute("list"));
            if (list == null)
            {
                return ErrorUnknownAttribute;
            }
            List<object> names = (list.Value as object[] ?? new object[0]).ToList();
            IEnumerable<string> arguments = value is Array many && !(value is string) ? many.Cast<object>().Select(v => System.Convert.ToString(v)) : new[] { System.Convert.ToString(value) };
            foreach (string argument in arguments)
            {
                if (string.Equals((string)command.Attribute("action"), "add", StringComparison.OrdinalIgnoreCase))
                {
                    if (argument == "" || Has(names, argument))
                    {
                        return ErrorBadCommand;
                    }
                    names.Add(argument);
                    foreach (XElement template in command.Elements("attribute"))
                    {
                        Add(Parse(template, argument + "."));
                    }
                }
                else
                {
                    string[] rename = argument.Split(',');
                    int index = names.FindIndex(n => string.Equals(System.Convert.ToString(n), rename[0], StringComparison.OrdinalIgnoreCase));
                    if (index < 0 || (rename.Length > 1 && (rename[1] == "" || Has(names, rename[1]))))
                    {
                        return ErrorBadCommand;
                    }
                    foreach (Attribute child in m_Order.Where(c => c.Name.StartsWith(rename[0] + ".", StringComparison.OrdinalIgnoreCase)).ToList())
                    {
                        m_Attributes.Remove(child.Name);
                        if (rename.Length > 1)
                        {
                            child.Name = rename[1] + child.Name.Substring(rename[0].Length);
                            m_Attributes[child.Name] = child;
                        }
                        else
                        {
                            m_Order.Remove(child);
                        }
                    }
                    if (rename.Length > 1)
                    {
                        names[index] = rename[1];
                    }
                    else
                    {
                        names.RemoveAt(index);
                    }
                }
            }
            list.Value = names.ToArray();
            return ErrorNone;
        }

        /// <summary>"alias\t@\t&amp;reference" into a primitive's item list (a known alias gets the new reference).</summary>
        private int AddItem(string prefix, string pair)
        {
            int split = pair.IndexOf(TokenDelimiter, StringComparison.Ordinal);
            string alias = split < 0 ? pair : pair.Substring(0, split);
            if (alias.Trim() == "")
            {
                return ErrorBadValue;
            }
            Attribute items = Find(prefix + "ItemList") ?? NewAttribute(prefix + "ItemList");
            Attribute database = Find(prefix + "AliasDatabase") ?? NewAttribute(prefix + "AliasDatabase");
            List<object> aliases = (items.Value as object[] ?? new object[0]).ToList();
            if (!Has(aliases, alias))
            {
                aliases.Add(alias);
            }
            items.Value = aliases.ToArray();
            database.Value = (database.Value as object[] ?? new object[0]).Where(e => !IsEntryOf(e, alias)).Concat(new object[] { split < 0 ? alias + TokenDelimiter : pair }).ToArray();
            return ErrorNone;
        }

        private int RemoveItems(string prefix, object value)
        {
            Attribute items = Find(prefix + "ItemList");
            if (items == null)
            {
                return ErrorUnknownAttribute;
            }
            string[] gone = (value is Array many && !(value is string) ? many.Cast<object>() : new[] { value }).Select(v => System.Convert.ToString(v)).ToArray();
            items.Value = (items.Value as object[] ?? new object[0]).Where(n => !gone.Contains(System.Convert.ToString(n), StringComparer.OrdinalIgnoreCase)).ToArray();
            Attribute database = Find(prefix + "AliasDatabase");
            if (database != null)
            {
                database.Value = (database.Value as object[] ?? new object[0]).Where(e => !gone.Any(g => IsEntryOf(e, g))).ToArray();
            }
            return ErrorNone;
        }

        private string ReferenceOf(string prefix, string alias)
        {
            object entry = (Find(prefix + "AliasDatabase")?.Value as object[] ?? new object[0]).FirstOrDefault(e => IsEntryOf(e, alias));
            string text = System.Convert.ToString(entry ?? "");
            int split = text.IndexOf(TokenDelimiter, StringComparison.Ordinal);
            return split < 0 ? "" : text.Substring(split + TokenDelimiter.Length);
        }

        private static bool Has(IEnumerable<object> names, string name)
        {
            return names.Any(n => string.Equals(System.Convert.ToString(n), name, StringComparison.OrdinalIgnoreCase));
        }

        private static bool IsEntryOf(object entry, string alias)
        {
            return System.Convert.ToString(entry).StartsWith(alias + TokenDelimiter, StringComparison.OrdinalIgnoreCase);
        }

        private Attribute Find(string name)
        {
            return name != null && m_Attributes.TryGetValue(name, out Attribute a) ? a : null;
        }

        private Attribute NewAttribute(string name)
        {
            Attribute a = new Attribute { Name = name, Value = new object[0] };
            Add(a);
            return a;
        }

        /// <summary>"IntegerAttr" -> "integer", "DiscreteAttr" -> "boolean".</summary>
        private static string TypeFromCommand(string text)
        {
            string t = text.ToLowerInvariant();
            if (t.EndsWith("attr"))
            {
                t = t.Substring(0, t.Length - 4);
            }
            if (t == "discrete" || t == "bool")
            {
                t = "boolean";
            }
            return Array.IndexOf(TypeNames, t) >= 0 ? t : null;
        }

        public void Apply(object options)
        {
        }

        /// <summary>Writes the attributes back to the object file.</summary>
        public bool Commit(out string error)
        {
            error = "";
            if (ObjectReadOnly)
            {
                error = "The object is open read-only.";
                return false;
            }
            m_Object.Elements("attribute").Remove();
            foreach (Attribute a in m_Order.Where(a => !a.Name.Contains(":")))
            {
                XElement element = new XElement("attribute", new XAttribute("name", a.Name), new XAttribute("type", a.Type));
                if (a.Value is object[] items)
                {
                    element.Add(items.Select(i => new XElement("item", ToText(i))));
                }
                else if (a.Value != null)
                {
                    element.Add(new XAttribute("value", ToText(a.Value)));
                }
                if (a.Lock != null) element.Add(new XAttribute("lock", a.Lock));
                if (a.Security != null) element.Add(new XAttribute("security", a.Security));
                if (a.Enum != null) element.Add(new XAttribute("enum", string.Join("|", a.Enum)));
                foreach (KeyValuePair<string, string> p in a.Properties)
                {
                    element.Add(new XAttribute(p.Key, p.Value));
                }
                m_Object.Add(element);
            }
            try
            {
                if (FilePath != null)
                {
                    using (System.Xml.XmlWriter writer = System.Xml.XmlWriter.Create(FilePath, new System.Xml.XmlWriterSettings { Indent = true, Encoding = new System.Text.UTF8Encoding(false), CheckCharacters = false }))
                    {
                        m_Object.Document.Save(writer);
                    }
                }
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                error = ex.Message;
                return false;
            }
            Dirty = false;
            return true;
        }

        public void Execute(string action, object options)
        {
        }

        public void Dispose()
        {
        }
        #endregion

        #region helpers
        private void Add(Attribute a)
        {
            m_Order.Add(a);
            m_Attributes[a.Name] = a;
        }

        private static bool Flag(Attribute a, string property)
        {
            return a.Properties.TryGetValue(property, out string v) && string.Equals(v, "true", StringComparison.OrdinalIgnoreCase);
        }

        private static int TypeCode(string type)
        {
            int code = Array.IndexOf(TypeNames, type);
            return code >= 0 ? code : int.TryParse(type, out int n) ? n : 0;
        }

        /// <summary>Text of a file value to the attribute's type ("" or null gives the type's default).</summary>
        private static object Convert(string type, string text)
        {
            bool empty = string.IsNullOrEmpty(text);
            switch (type)
            {
                case "boolean": return !empty && bool.Parse(text.Trim());
                case "integer": return empty ? 0 : int.Parse(text.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture);
                case "float": return empty ? 0f : float.Parse(text.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture);
                case "double": return empty ? 0d : double.Parse(text.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture);
                case "time": return empty ? DateTime.MinValue : DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
                case "elapsedtime": return empty ? TimeSpan.Zero : TimeSpan.Parse(text.Trim(), CultureInfo.InvariantCulture);
                default: return text ?? "";
            }
        }

        private static string ToText(object value)
        {
            switch (value)
            {
                case null: return "";
                case bool b: return b ? "true" : "false";
                case DateTime t: return t.ToString("o", CultureInfo.InvariantCulture);
                case float f: return f.ToString("R", CultureInfo.InvariantCulture);
                case double d: return d.ToString("R", CultureInfo.InvariantCulture);
                case IFormattable f: return f.ToString(null, CultureInfo.InvariantCulture);
                default: return value.ToString();
            }
        }

        /// <summary>The phrase table of a dictionary, from the files beside the object file.</summary>
        private Dictionary<string, string> Phrases(string dictionary)
        {
            if (!m_Dictionaries.TryGetValue(dictionary, out Dictionary<string, string> phrases))
            {
                phrases = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                if (m_Folder != null && Directory.Exists(m_Folder))
                {
                    foreach (string file in Directory.GetFiles(m_Folder, "*.xml"))
                    {
                        XElement root;
                        try
                        {
                            root = XDocument.Load(file).Root;
                        }
                        catch (System.Xml.XmlException)
                        {
                            continue;
                        }
                        if (root.Name == "dictionary" && string.Equals((string)root.Attribute("name"), dictionary, StringComparison.OrdinalIgnoreCase))
                        {
                            foreach (XElement phrase in root.Elements("phrase"))
                            {
                                phrases[(string)phrase.Attribute("id")] = phrase.Value;
                            }
                        }
                    }
                }
                m_Dictionaries[dictionary] = phrases;
            }
            return phrases;
        }
        #endregion
    }
}
