// Stand-in for the runtime engine's attribute storage (the engine is a host program and is not
// rebuilt): the attributes of one object, keyed by primitive and attribute ID, plus the other
// objects' attributes that its references point at. Read from an object file:
//
//   <object tagname="SQLData_001" primitive="100">
//     <attribute id="100" name="DBName" type="String">Orders</attribute>     (primitive defaults to the object's)
//     <attribute primitive="2" id="100" name="Tagname" type="String">SQLData_001</attribute>
//     <attribute id="168" name="AttrWriteStatus" type="Status" array="true" />
//     <attribute id="143" type="Enum" sethandler="false">3</attribute>
//     <reference name="Tank_001.Level" type="Float" quality="192">12.5</reference>
//     <registry key="SOFTWARE\Vendor\Product" name="RootPath">ViewEngine</registry>
//   </object>
//
// Types: Boolean, Integer, Float, Double, String, BigString, Time (UTC, ISO 8601), ElapsedTime
// (TimeSpan), Enum (an integer), Status. Quality is the OPC quality word (192 good, 0 bad).
// A value "@path" is a custom structure holding the bytes of the file (path relative to the
// current folder), "base64:..." one holding the bytes given, whatever the type. A write to an
// array attribute takes its elements separated by ";". Registry values are HKLM values that
// Windows or the platform's installation would hold: the Host sets them while the object runs.
// The common primitive (2) gets its Tagname (attribute 100) from the object's tagname.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using ElleLix.Core;
using ElleLix.Core.Values;

namespace ArchestrA.Engine
{
    /// <summary>One attribute held by the engine.</summary>
    public class EngineAttribute
    {
        public short Primitive;
        public short Id;
        public string Name;
        public MxValue Value = new MxValue();
        public MxDataType DataType = MxDataType.MxNoData;
        public short Quality = EngineStore.QualityGood;
        /// <summary>Client writes go through the primitive's SetHandler; otherwise the engine stores them.</summary>
        public bool HasSetHandler = true;
        /// <summary>Declared array="true": writes take ";"-separated elements.</summary>
        public bool IsArray;
        internal int Version;
        internal int PrintedVersion = -1;

        public override string ToString()
        {
            short dims;
            Value.GetDimensionCount(out dims);
            string value = System.Text.RegularExpressions.Regex.Replace(Value.GetString(), @"\s*\n\s*", " ");
            if (dims == 0 && Value.GetDataType() == MxDataType.MxQualifiedStruct)
            {
                // A custom structure prints in the form a write takes.
                int tag;
                byte[] bytes = null;
                Value.GetCustomStructVB(out tag, ref bytes);
                value = "base64:" + Convert.ToBase64String(bytes);
            }
            string text = Name + " = " + (value.Length > 120 ? value.Substring(0, 117) + "..." : value);
            return Quality == EngineStore.QualityGood ? text : text + "  (quality " + Quality + ")";
        }
    }

    /// <summary>Thread-safe attribute store of one object: every member locks <see cref="Sync"/>.</summary>
    public class EngineStore
    {
        public const short QualityGood = 192;
        public const short QualityBad = 0;
        public const short CommonPrimitive = 2;
        public const short TagnameAttribute = 100;
        /// <summary>The type tag of custom structures given as "@file" or "base64:".</summary>
        public const int CustomStructTag = 255;

        public readonly object Sync = new object();
        private readonly List<EngineAttribute> attributes = new List<EngineAttribute>();
        private readonly Dictionary<string, EngineAttribute> references = new Dictionary<string, EngineAttribute>(StringComparer.OrdinalIgnoreCase);

        public string Tagname { get; private set; } = "Object_001";
        /// <summary>The ID handed to the runtime primitive in Initialize.</summary>
        public short PrimitiveId { get; set; } = 100;
        /// <summary>The file's HKLM values: key, value name, value.</summary>
        public List<Tuple<string, string, string>> RegistryValues { get; } = new List<Tuple<string, string, string>>();

        public static EngineStore Load(string path)
        {
            var doc = new XmlDocument { XmlResolver = null };
            doc.Load(path);
            return Load(doc);
        }

        public static EngineStore Parse(string xml)
        {
            var doc = new XmlDocument { XmlResolver = null };
            doc.LoadXml(xml);
            return Load(doc);
        }

        private static EngineStore Load(XmlDocument doc)
        {
            var store = new EngineStore();
            XmlElement root = doc.DocumentElement;
            if (root.HasAttribute("tagname"))
            {
                store.Tagname = root.GetAttribute("tagname");
            }
            if (root.HasAttribute("primitive"))
            {
                store.PrimitiveId = short.Parse(root.GetAttribute("primitive"), CultureInfo.InvariantCulture);
            }
            EngineAttribute tag = store.GetOrAdd(CommonPrimitive, TagnameAttribute);
            tag.Name = "Tagname";
            tag.Value.PutString(store.Tagname);
            tag.DataType = MxDataType.MxString;
            foreach (XmlElement e in root.GetElementsByTagName("attribute"))
            {
                short prim = e.HasAttribute("primitive") ? short.Parse(e.GetAttribute("primitive"), CultureInfo.InvariantCulture) : store.PrimitiveId;
                EngineAttribute a = store.GetOrAdd(prim, short.Parse(e.GetAttribute("id"), CultureInfo.InvariantCulture));
                if (e.HasAttribute("name"))
                {
                    a.Name = e.GetAttribute("name");
                }
                Fill(a, e);
            }
            foreach (XmlElement e in root.GetElementsByTagName("reference"))
            {
                var a = new EngineAttribute { Name = e.GetAttribute("name"), HasSetHandler = false };
                Fill(a, e);
                store.references[a.Name] = a;
            }
            foreach (XmlElement e in root.GetElementsByTagName("registry"))
            {
                store.RegistryValues.Add(Tuple.Create(e.GetAttribute("key"), e.GetAttribute("name"), e.InnerText));
            }
            return store;
        }

        private static void Fill(EngineAttribute a, XmlElement e)
        {
            a.DataType = ParseType(e.GetAttribute("type"));
            if (e.GetAttribute("array") == "true")
            {
                a.IsArray = true;
                a.Value.SetDimensionSize(0);
            }
            else
            {
                a.Value = ParseValue(a.DataType, e.InnerText);
            }
            if (e.HasAttribute("quality"))
            {
                a.Quality = short.Parse(e.GetAttribute("quality"), CultureInfo.InvariantCulture);
            }
            if (e.HasAttribute("sethandler"))
            {
                a.HasSetHandler = e.GetAttribute("sethandler") != "false";
            }
        }

        public static MxDataType ParseType(string name)
        {
            switch (name)
            {
                case "Boolean": return MxDataType.MxBoolean;
                case "Integer": case "Enum": return MxDataType.MxInteger;
                case "Float": return MxDataType.MxFloat;
                case "Double": return MxDataType.MxDouble;
                case "String": return MxDataType.MxString;
                case "BigString": return MxDataType.MxBigString;
                case "Time": return MxDataType.MxTime;
                case "ElapsedTime": return MxDataType.MxElapsedTime;
                case "Status": return MxDataType.MxStatusType;
                case "": return MxDataType.MxNoData;
                default: throw new FormatException("unknown attribute type: " + name);
            }
        }

        /// <summary>Makes a value of <paramref name="type"/> from its text form.</summary>
        public static MxValue ParseValue(MxDataType type, string text)
        {
            var v = new MxValue();
            text = text ?? "";
            if (text.StartsWith("@", StringComparison.Ordinal) || text.StartsWith("base64:", StringComparison.Ordinal))
            {
                byte[] bytes = text[0] == '@' ? File.ReadAllBytes(text.Substring(1)) : Convert.FromBase64String(text.Substring(7));
                v.PutCustomStructVB(CustomStructTag, ref bytes);
                return v;
            }
            switch (type)
            {
                case MxDataType.MxBoolean:
                    v.PutBoolean(text == "1" || text.Equals("true", StringComparison.OrdinalIgnoreCase));
                    break;
                case MxDataType.MxInteger:
                    v.PutInteger(text.Length == 0 ? 0 : int.Parse(text, CultureInfo.InvariantCulture));
                    break;
                case MxDataType.MxFloat:
                    v.PutFloat(text.Length == 0 ? 0 : float.Parse(text, CultureInfo.InvariantCulture));
                    break;
                case MxDataType.MxDouble:
                    v.PutDouble(text.Length == 0 ? 0 : double.Parse(text, CultureInfo.InvariantCulture));
                    break;
                case MxDataType.MxTime:
                    DateTime t = text.Length == 0 ? new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)
                        : DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal);
                    long ft = t.ToFileTimeUtc();
                    VBFILETIME f;
                    f.HighDateTime = (int)(ft >> 32);
                    f.LowDateTime = (int)(ft & 0xFFFFFFFF);
                    v.PutTime(ref f);
                    break;
                case MxDataType.MxElapsedTime:
                    long ticks = text.Length == 0 ? 0 : TimeSpan.Parse(text, CultureInfo.InvariantCulture).Ticks;
                    VB_LARGE_INTEGER li;
                    li.HighPart = (int)(ticks >> 32);
                    li.LowPart = (int)(ticks & 0xFFFFFFFF);
                    v.PutElapsedTime(ref li);
                    break;
                case MxDataType.MxNoData:
                    if (text.Length > 0)
                    {
                        v.PutString(text);
                    }
                    break;
                case MxDataType.MxStatusType:
                    var st = new MxStatus { success = -1 };
                    v.PutMxStatus(ref st);
                    break;
                default:
                    v.PutString(text);
                    break;
            }
            return v;
        }

        /// <summary>Makes an array of <paramref name="type"/> from its elements' text forms, separated by ";"
        /// (no text: no elements).</summary>
        public static MxValue ParseArray(MxDataType type, string text)
        {
            var v = new MxValue();
            v.SetDimensionSize(0);
            string[] items = string.IsNullOrEmpty(text) ? new string[0] : text.Split(';');
            for (int i = 0; i < items.Length; i++)
            {
                v.PutElement(i + 1, ParseValue(type, items[i]));
            }
            return v;
        }

        /// <summary>Converts <paramref name="v"/> to an attribute's declared simple type, as the
        /// engine does on a write; other types are kept as given.</summary>
        public static MxValue Coerce(IMxValue v, MxDataType type)
        {
            var source = (MxValue)v;
            short dims;
            source.GetDimensionCount(out dims);
            if (dims > 0 || source.GetDataType() == type)
            {
                return source.Clone();
            }
            var r = new MxValue();
            switch (type)
            {
                case MxDataType.MxBoolean: r.PutBoolean(source.GetBoolean()); return r;
                case MxDataType.MxInteger: r.PutInteger(source.GetInteger()); return r;
                case MxDataType.MxFloat: r.PutFloat(source.GetFloat()); return r;
                case MxDataType.MxDouble: r.PutDouble(source.GetDouble()); return r;
                case MxDataType.MxString:
                case MxDataType.MxBigString:
                    r.PutString(source.GetString()); return r;
                case MxDataType.MxTime:
                    // A time written as a 64-bit count (FILETIME) is kept as that time.
                    if (source.GetDataType() != MxDataType.MxElapsedTime)
                    {
                        return source.Clone();
                    }
                    VB_LARGE_INTEGER li = source.GetElapsedTime();
                    VBFILETIME ft;
                    ft.HighDateTime = li.HighPart;
                    ft.LowDateTime = li.LowPart;
                    r.PutTime(ref ft);
                    return r;
                default: return source.Clone();
            }
        }

        public EngineAttribute Find(short primitive, short id)
        {
            lock (Sync)
            {
                return attributes.FirstOrDefault(a => a.Primitive == primitive && a.Id == id);
            }
        }

        /// <summary>Finds an attribute of this object by name (any primitive), or null.</summary>
        public EngineAttribute Find(string name)
        {
            lock (Sync)
            {
                return attributes.FirstOrDefault(a => string.Equals(a.Name, name, StringComparison.OrdinalIgnoreCase));
            }
        }

        /// <summary>Resolves "Object.Attribute" ("me." is this object): this object's attributes
        /// by name, else the other objects' attributes from the file; null when unknown.</summary>
        public EngineAttribute Resolve(string reference, string context)
        {
            if (string.IsNullOrEmpty(reference))
            {
                return null;
            }
            int dot = reference.IndexOf('.');
            string obj = dot < 0 ? "" : reference.Substring(0, dot);
            string attribute = reference.Substring(dot + 1);
            if (obj.Equals("me", StringComparison.OrdinalIgnoreCase))
            {
                obj = context ?? Tagname;
                reference = obj + "." + attribute;
            }
            lock (Sync)
            {
                if (obj.Equals(Tagname, StringComparison.OrdinalIgnoreCase))
                {
                    return Find(attribute);
                }
                EngineAttribute a;
                return references.TryGetValue(reference, out a) ? a : null;
            }
        }

        public EngineAttribute GetOrAdd(short primitive, short id)
        {
            lock (Sync)
            {
                EngineAttribute a = Find(primitive, id);
                if (a == null)
                {
                    a = new EngineAttribute { Primitive = primitive, Id = id, Name = primitive + ":" + id };
                    attributes.Add(a);
                }
                return a;
            }
        }

        /// <summary>Adds a dynamic attribute to <paramref name="primitive"/> and returns its new ID.</summary>
        public short Add(short primitive, string name, bool hasSetHandler)
        {
            lock (Sync)
            {
                EngineAttribute existing = attributes.FirstOrDefault(a => a.Primitive == primitive && a.Name == name);
                if (existing != null)
                {
                    return existing.Id;
                }
                short id = (short)Math.Max(1000, attributes.Where(a => a.Primitive == primitive).Select(a => a.Id + 1).DefaultIfEmpty(0).Max());
                EngineAttribute added = GetOrAdd(primitive, id);
                added.Name = name;
                added.HasSetHandler = hasSetHandler;
                return id;
            }
        }

        /// <summary>Names the attributes that the file left unnamed from the runtime class's nested
        /// enum "ID" (the attribute IDs the primitive is written against).</summary>
        public void NameFrom(Type runtimeClass)
        {
            Type ids = runtimeClass.GetNestedType("ID", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
            if (ids == null || !ids.IsEnum)
            {
                return;
            }
            lock (Sync)
            {
                foreach (object value in Enum.GetValues(ids))
                {
                    EngineAttribute a = GetOrAdd(PrimitiveId, Convert.ToInt16(value, CultureInfo.InvariantCulture));
                    if (a.Name == a.Primitive + ":" + a.Id)
                    {
                        a.Name = Enum.GetName(ids, value);
                    }
                }
            }
        }

        /// <summary>Stores a value (a copy) and marks the attribute changed.</summary>
        public void Put(EngineAttribute a, MxValue value)
        {
            lock (Sync)
            {
                MxValue stored = a.DataType == MxDataType.MxNoData ? value.Clone() : Coerce(value, a.DataType);
                if (a.DataType == MxDataType.MxNoData)
                {
                    a.DataType = value.GetDataType();
                }
                if (stored.GetString() != a.Value.GetString() || stored.GetDataType() != a.Value.GetDataType())
                {
                    a.Version++;
                }
                a.Value = stored;
            }
        }

        public void PutQuality(EngineAttribute a, short quality)
        {
            lock (Sync)
            {
                if (a.Quality != quality)
                {
                    a.Quality = quality;
                    a.Version++;
                }
            }
        }

        public MxValue Get(EngineAttribute a)
        {
            lock (Sync)
            {
                return a.Value.Clone();
            }
        }

        public IList<EngineAttribute> All
        {
            get
            {
                lock (Sync)
                {
                    return attributes.OrderBy(a => a.Primitive).ThenBy(a => a.Id).Concat(references.Values).ToList();
                }
            }
        }

        /// <summary>Writes the attributes (only those changed since the last call when
        /// <paramref name="changedOnly"/>) one a line.</summary>
        public void Print(TextWriter output, bool changedOnly)
        {
            lock (Sync)
            {
                foreach (EngineAttribute a in All)
                {
                    if (!changedOnly || a.Version != a.PrintedVersion)
                    {
                        output.WriteLine("  " + a);
                    }
                    a.PrintedVersion = a.Version;
                }
            }
        }
    }
}
