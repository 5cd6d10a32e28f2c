using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using ElleLix.AlarmGrid.Common.Localization;

namespace ElleLix.AlarmGrid.Common.Util
{
    /// <summary>Combo-box binding, the invariant culture of stored dates and the InTouch alarm
    /// group file ("ALMGRP.CSV" in the InTouch application: lines "group,provider[,provider...]").</summary>
    public static class Util
    {
        public const string AlarmGroupFileName = "ALMGRP.CSV";

        public static CultureInfo GetDefaultCultureInfo()
        {
            return CultureInfo.InvariantCulture;
        }

        /// <summary>Selects the item whose text is the value.</summary>
        public static void BindComboValue(ComboBox combo, string value)
        {
            for (int i = 0; i < combo.Items.Count; i++)
            {
                if (string.Equals(combo.GetItemText(combo.Items[i]), value, StringComparison.OrdinalIgnoreCase))
                {
                    combo.SelectedIndex = i;
                    return;
                }
            }
        }

        /// <summary>Selects the NameDesc item whose name or description is the value.</summary>
        public static void BindComboNameDescValue(ComboBox combo, string value)
        {
            for (int i = 0; i < combo.Items.Count; i++)
            {
                if (combo.Items[i] is EnumDescriptionAttribute.NameDesc nd
                    && (string.Equals(nd.Name, value, StringComparison.OrdinalIgnoreCase)
                        || string.Equals(nd.Description, value, StringComparison.OrdinalIgnoreCase)))
                {
                    combo.SelectedIndex = i;
                    return;
                }
            }
        }

        /// <summary>True when the alarm group file exists; its path is returned in the argument.</summary>
        public static bool IsAlrmgrpFileExist(ref string path)
        {
            string folder = AlmCmtLocalization.InTouchAppPath;
            if (string.IsNullOrEmpty(folder))
            {
                return false;
            }
            path = Path.Combine(folder, AlarmGroupFileName);
            return File.Exists(path);
        }

        /// <summary>The providers of an alarm group in the group file; a one-element array holding
        /// null when the group is not in it.</summary>
        public static string[] GetProviderStrs(string group, string alarmGroupFile)
        {
            if (File.Exists(alarmGroupFile))
            {
                foreach (string line in File.ReadAllLines(alarmGroupFile))
                {
                    string[] f = line.Split(',');
                    if (f.Length >= 2 && string.Equals(f[0].Trim(), group.Trim(), StringComparison.OrdinalIgnoreCase))
                    {
                        var providers = new List<string>();
                        for (int i = 1; i < f.Length; i++)
                        {
                            if (f[i].Trim().Length > 0)
                            {
                                providers.Add(f[i].Trim());
                            }
                        }
                        if (providers.Count > 0)
                        {
                            // Callers read up to the first null slot.
                            providers.Add(null);
                            return providers.ToArray();
                        }
                    }
                }
            }
            return new string[] { null };
        }
    }

    /// <summary>Constants shared by the configuration pages.</summary>
    public static class ConstValues
    {
        public const string FIRST_SORT_COLUMN_DEFAULT = "Time";
        public const string PROPERTY_NAME_QUERYFILTERS = "QueryFilters";
    }

    /// <summary>The .NET date and time format tags a time format may be made of.</summary>
    public static class TimeFormatConst
    {
        public static readonly string[] NETTimeFormatTag = { "yyyy", "yy", "MMMM", "MMM", "MM", "dd", "ddd", "HH", "hh", "mm", "ss", "tt" };
    }
}
