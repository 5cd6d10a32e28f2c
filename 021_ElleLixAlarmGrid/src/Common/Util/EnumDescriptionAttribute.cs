using System;
using System.Collections.Generic;
using System.Reflection;

namespace ElleLix.AlarmGrid.Common.Util
{
    /// <summary>The display text of an enum value; when absent the value's name is used.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class EnumDescriptionAttribute : Attribute
    {
        public EnumDescriptionAttribute(string description)
        {
            Description = description;
        }

        public string Description { get; }

        /// <summary>An enum value with its name and display text.</summary>
        public class NameDesc
        {
            public NameDesc(Enum value, string name, string description)
            {
                Value = value;
                Name = name;
                Description = description;
            }

            public Enum Value { get; }
            public string Name { get; set; }
            public string Description { get; set; }

            public override string ToString() => Description;
        }

        public static NameDesc GetEnumNameValue(Enum value)
        {
            string name = value.ToString();
            FieldInfo field = value.GetType().GetField(name);
            var attribute = field == null ? null : (EnumDescriptionAttribute)GetCustomAttribute(field, typeof(EnumDescriptionAttribute));
            return new NameDesc(value, name, attribute?.Description ?? name);
        }

        /// <summary>The value of the sample's enum whose name or display text is the text; the
        /// sample's own when none matches.</summary>
        public static NameDesc GetEnumNameValue(Enum sample, string text)
        {
            return GetEnumNameValue((Enum)DescriptionToEnum(sample, text));
        }

        /// <summary>All values of the enum that the sample belongs to, in declaration order.</summary>
        public static List<NameDesc> GetEnumNameValues(Enum sample)
        {
            var list = new List<NameDesc>();
            foreach (Enum value in Enum.GetValues(sample.GetType()))
            {
                list.Add(GetEnumNameValue(value));
            }
            return list;
        }

        /// <summary>The value of the sample's enum whose display text (or name) is the description,
        /// ignoring case; the sample itself when none matches.</summary>
        public static object DescriptionToEnum(Enum sample, string description)
        {
            foreach (NameDesc nd in GetEnumNameValues(sample))
            {
                if (string.Equals(nd.Description, description, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(nd.Name, description, StringComparison.OrdinalIgnoreCase))
                {
                    return nd.Value;
                }
            }
            return sample;
        }
    }
}
