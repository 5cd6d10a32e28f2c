// Stand-in for the IDE's configuration access (IaaEditorFormLib.aaCAS), continued: array elements and
// enumerations whose strings are another attribute's value, as the device editors read them.
//
//   <attribute name="StateNames" type="string"><item>Passive</item><item>Active1</item>...</attribute>
//   <attribute name="FieldInputToPVMap" type="integer" enumsource="StateNames"><item>1</item>...</attribute>
//   <attribute name="PV" type="boolean" value="false" enumsource="StateNames" />
//   <attribute name="InputNames" type="string" primitives="true"><item>Input1</item>...</attribute>
//
// "Name[i]" is element i (from 1) of an array attribute: its value is the element, its lock, security
// and read-only flags are the array's. An attribute with enumsource stores an ordinal (a boolean:
// false the first string, true the second; an integer: n the n-th) and reads and writes it as the
// source's string. Renaming an element of a primitives array renames its primitive's attributes
// ("Input1.InputSource" becomes "OpenLS.InputSource").
using System;
using System.Globalization;
using System.Linq;

namespace IaaEditorFormLib
{
    public partial class aaCAS
    {
        /// <summary>Reads an array element or an enumeration that takes its strings from another attribute.</summary>
        private bool ReadComposite(string attribute, string prop, out object result)
        {
            result = null;
            if (Element(attribute, out Attribute array, out int index))
            {
                switch (prop)
                {
                    case "value":
                        object[] items = array.Value as object[];
                        result = items == null || index >= items.Length ? null : EnumText(array, items[index]);
                        return true;
                    case "enumstringarray":
                        result = EnumStrings(array) ?? array.Enum;
                        return true;
                    default:
                        result = get_Data(array.Name, prop);
                        return true;
                }
            }
            if (m_Attributes.TryGetValue(attribute, out Attribute a) && !(a.Value is object[]) && EnumStrings(a) != null)
            {
                if (prop == "value")
                {
                    result = EnumText(a, a.Value);
                    return true;
                }
                if (prop == "enumstringarray")
                {
                    result = EnumStrings(a);
                    return true;
                }
            }
            return false;
        }

        /// <summary>Writes an array element or an enumeration that takes its strings from another attribute.</summary>
        private bool WriteComposite(string attribute, string prop, object value, out int code)
        {
            code = ErrorNone;
            if (Element(attribute, out Attribute array, out int index))
            {
                if (prop != "value")
                {
                    code = Write(array.Name, prop, value);
                    return true;
                }
                object[] items = (object[])array.Value;
                if (index >= items.Length)
                {
                    code = ErrorUnknownAttribute;
                    return true;
                }
                if (System.Convert.ToBoolean(get_Data(array.Name, "valuereadonly")))
                {
                    code = ErrorReadOnly;
                    return true;
                }
                if (!Stored(array, value, out object element, out code))
                {
                    return true;
                }
                object old = items[index];
                items = (object[])items.Clone();
                items[index] = element;
                array.Value = items;
                if (Flag(array, "primitives"))
                {
                    RenamePrimitive(System.Convert.ToString(old), System.Convert.ToString(element));
                }
                return true;
            }
            if (prop == "value" && m_Attributes.TryGetValue(attribute, out Attribute a) && !(a.Value is object[]) && EnumStrings(a) != null)
            {
                if (System.Convert.ToBoolean(get_Data(attribute, "valuereadonly")))
                {
                    code = ErrorReadOnly;
                }
                else if (Stored(a, value, out object stored, out code))
                {
                    a.Value = stored;
                }
                return true;
            }
            return false;
        }

        /// <summary>"Name[i]" naming an element of an array attribute (index from 0 on return).</summary>
        private bool Element(string attribute, out Attribute array, out int index)
        {
            array = null;
            index = -1;
            int open = attribute.LastIndexOf('[');
            if (open <= 0 || !attribute.EndsWith("]") || m_Attributes.ContainsKey(attribute))
            {
                return false;
            }
            if (!int.TryParse(attribute.Substring(open + 1, attribute.Length - open - 2), NumberStyles.None, CultureInfo.InvariantCulture, out int number) || number < 1)
            {
                return false;
            }
            if (!m_Attributes.TryGetValue(attribute.Substring(0, open), out array) || !(array.Value is object[]))
            {
                array = null;
                return false;
            }
            index = number - 1;
            return true;
        }

        /// <summary>The strings of an enumeration sourced from another attribute's value (null when it has none).</summary>
        private string[] EnumStrings(Attribute a)
        {
            return a.Properties.TryGetValue("enumsource", out string source) && m_Attributes.TryGetValue(source, out Attribute names) && names.Value is object[] items
                ? items.Select(i => System.Convert.ToString(i, CultureInfo.InvariantCulture)).ToArray()
                : null;
        }

        /// <summary>A stored ordinal as its string; other values as they are.</summary>
        private object EnumText(Attribute a, object stored)
        {
            string[] names = EnumStrings(a);
            if (names == null || stored == null)
            {
                return stored;
            }
            int index = stored is bool b ? (b ? 1 : 0) : System.Convert.ToInt32(stored, CultureInfo.InvariantCulture) - 1;
            return index >= 0 && index < names.Length ? names[index] : ToText(stored);
        }

        /// <summary>A written value as the attribute stores it: a string of a sourced enumeration as its ordinal.</summary>
        private bool Stored(Attribute a, object value, out object stored, out int code)
        {
            stored = null;
            code = ErrorNone;
            string[] names = EnumStrings(a);
            string text = value is string s || value == null ? (string)value : ToText(value);
            if (names != null)
            {
                int index = Array.FindIndex(names, n => string.Equals(n, text, StringComparison.OrdinalIgnoreCase));
                if (index < 0 || (a.Type == "boolean" && index > 1))
                {
                    code = ErrorNotInEnum;
                    return false;
                }
                stored = a.Type == "boolean" ? (object)(index == 1) : index + 1;
                return true;
            }
            try
            {
                stored = Convert(a.Type, text);
            }
            catch (Exception ex) when (ex is FormatException || ex is OverflowException)
            {
                code = ErrorBadValue;
                return false;
            }
            if (a.Enum != null && stored is string member && member != "" && !a.Enum.Contains(member, StringComparer.OrdinalIgnoreCase))
            {
                code = ErrorNotInEnum;
                return false;
            }
            return true;
        }

        /// <summary>The attributes of primitive "old" ("old.InputSource", ...) take the new name.</summary>
        private void RenamePrimitive(string oldName, string newName)
        {
            if (string.IsNullOrEmpty(oldName) || string.IsNullOrEmpty(newName) || string.Equals(oldName, newName, StringComparison.OrdinalIgnoreCase)
                || m_Attributes.Keys.Any(k => k.StartsWith(newName + ".", StringComparison.OrdinalIgnoreCase)))
            {
                return;
            }
            foreach (Attribute child in m_Order.Where(c => c.Name.StartsWith(oldName + ".", StringComparison.OrdinalIgnoreCase)).ToList())
            {
                m_Attributes.Remove(child.Name);
                child.Name = newName + child.Name.Substring(oldName.Length);
                m_Attributes[child.Name] = child;
            }
        }
    }
}
