using System;
using System.ComponentModel;
using System.Data;
using System.Reflection;

namespace melretro.GalaxyToolbox.IDEExtensions.Models {
    /// <summary>
    /// Enum helpers for binding enums to combo boxes.
    /// </summary>
    public static class EnumUtils {
        /// <summary>
        /// One row per member of the enum, in declaration order: "Display" holds the member's
        /// localized description (its name when it has none) and "Value" the member itself. The
        /// Value column is typed object: a column typed as the enum would store the underlying
        /// integers, and SelectedValue and the "is StatusType" checks compare with enum values.
        /// </summary>
        public static DataTable ToLocalizedDataTable(Type enumType) {
            DataTable table = new DataTable(enumType.Name);
            table.Columns.Add("Display", typeof(string));
            table.Columns.Add("Value", typeof(object));
            foreach (FieldInfo field in enumType.GetFields(BindingFlags.Public | BindingFlags.Static)) {
                DescriptionAttribute description = (DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
                table.Rows.Add(description != null ? description.Description : field.Name, field.GetValue(null));
            }
            return table;
        }
    }
}
