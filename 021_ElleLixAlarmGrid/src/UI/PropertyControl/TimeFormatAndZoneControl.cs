using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using ElleLix.AlarmGrid.Common.Constants;
using ElleLix.AlarmGrid.UI.Grid;
using ElleLix.AlarmGrid.UI.UnredoEntity;
using ElleLix.HistClient.Database;
using ElleLix.HistClient.Util;
using ElleLix.Visualization.GraphicLibraryPublic;

namespace ElleLix.AlarmGrid.UI.PropertyControl
{
    /// <summary>
    /// The time format and time zone page: the format style (standard or ISO 8601), the format
    /// string, and the zone the times are shown in.
    /// </summary>
    internal class TimeFormatAndZoneControl : UserControl, IBaseControl
    {
        /// <summary>.NET format tags and their strftime-style ("Galleto") forms.</summary>
        private static readonly string[,] s_tags =
        {
            { "yyyy", "%Y" }, { "yy", "%y" }, { "MMMM", "%B" }, { "MMM", "%b" }, { "MM", "%m" }, { "ddd", "%a" },
            { "dd", "%d" }, { "HH", "%H" }, { "hh", "%I" }, { "mm", "%M" }, { "ss", "%S" }, { "tt", "%p" },
        };

        private const string IsoFormat = "yyyy-MM-dd HH:mm:ss";

        private readonly RadioButton m_standard = new RadioButton { Text = "Standard", AutoSize = true, Location = new Point(12, 12) };
        private readonly RadioButton m_iso = new RadioButton { Text = "International (ISO 8601)", AutoSize = true, Location = new Point(12, 36) };
        private readonly Label m_formatLabel = new Label { Text = "Time format:", AutoSize = true, Location = new Point(12, 68) };
        private readonly TextBox m_format = new TextBox { Location = new Point(110, 64), Width = 240 };
        private readonly Label m_zoneLabel = new Label { Text = "Time zone:", AutoSize = true, Location = new Point(12, 100) };
        private readonly ComboBox m_zone = new ComboBox { Location = new Point(110, 96), Width = 320, DropDownStyle = ComboBoxStyle.DropDownList };
        private AlarmClient m_gridControl;
        private bool m_hasErrors;

        public TimeFormatAndZoneControl(AlarmClient gridControl)
        {
            Controls.AddRange(new Control[] { m_standard, m_iso, m_formatLabel, m_format, m_zoneLabel, m_zone });
            Size = new Size(460, 140);
            m_iso.CheckedChanged += (s, e) =>
            {
                if (m_iso.Checked && m_gridControl != null)
                {
                    m_format.Text = ReformatTimeFormat(m_format.Text, TimeFormatType.ISO8601TimeFormat);
                }
            };
            GridControl = gridControl;
        }

        public AlarmClient GridControl
        {
            get { return m_gridControl; }
            set
            {
                m_gridControl = value;
                LoadData();
            }
        }

        public bool HasErrors => m_hasErrors;

        /// <summary>Converts a time format into the given style: strftime tags for Galleto, .NET tags
        /// for .NET, the ISO 8601 layout for ISO, the grid's default for standard.</summary>
        public static string ReformatTimeFormat(string format, TimeFormatType type)
        {
            format = format ?? string.Empty;
            switch (type)
            {
                case TimeFormatType.GalletoFormat:
                    return Replace(format, 0, 1);
                case TimeFormatType.NETFormat:
                    return Replace(format, 1, 0);
                case TimeFormatType.ISO8601TimeFormat:
                    return IsoFormat;
                case TimeFormatType.StandardTimeFormat:
                    return FENTEVEX.DefaultTimeFormat;
                case TimeFormatType.NoneFormat:
                    return string.Empty;
                default:
                    return format;
            }
        }

        /// <summary>Replaces each tag of one column by the other, longest tags first, left to right.</summary>
        private static string Replace(string format, int from, int to)
        {
            var sb = new StringBuilder();
            int i = 0;
            while (i < format.Length)
            {
                int best = -1;
                for (int t = 0; t < s_tags.GetLength(0); t++)
                {
                    string tag = s_tags[t, from];
                    if (string.CompareOrdinal(format, i, tag, 0, tag.Length) == 0
                        && (best < 0 || tag.Length > s_tags[best, from].Length))
                    {
                        best = t;
                    }
                }
                if (best >= 0)
                {
                    sb.Append(s_tags[best, to]);
                    i += s_tags[best, from].Length;
                }
                else
                {
                    sb.Append(format[i++]);
                }
            }
            return sb.ToString();
        }

        private void LoadData()
        {
            if (m_gridControl == null)
            {
                return;
            }
            TimeFormatAndZoneEntity entity = m_gridControl.TimeFormatAndZoneEntity;
            m_iso.Checked = m_gridControl.m_TimeFormatType == TimeFormatType.ISO8601TimeFormat;
            m_standard.Checked = !m_iso.Checked;
            m_format.Text = entity.TimeFormat;
            m_zone.Items.Clear();
            try
            {
                foreach (aaTimeZone zone in new aaServers().TimeZones.DisplayList)
                {
                    m_zone.Items.Add(zone.DisplayName);
                }
            }
            catch (Exception)
            {
                // No time-zone list on this machine: the grid's own zone stays the only choice.
            }
            string current = m_gridControl.TimeZone.TimeZone;
            if (!string.IsNullOrEmpty(current) && !m_zone.Items.Contains(current))
            {
                m_zone.Items.Add(current);
            }
            m_zone.SelectedItem = current;
        }

        public void Initialize(ICustomConfigurationSite editorSite)
        {
            Enabled = editorSite == null || !editorSite.IsReadOnly;
            LoadData();
        }

        /// <summary>Writes the page to the grid; a format made of unknown tags is refused.</summary>
        public void Commit()
        {
            TimeFormatType type = m_iso.Checked ? TimeFormatType.ISO8601TimeFormat : TimeFormatType.StandardTimeFormat;
            m_hasErrors = !m_gridControl.TimeFormatManager.CheckTimeFormat(m_format.Text, TimeFormatType.NETFormat);
            if (m_hasErrors)
            {
                return;
            }
            var entity = new TimeFormatAndZoneEntity
            {
                TimeFormat = m_format.Text,
                TimeFormatType = type,
                TimeZone = m_zone.SelectedItem as string ?? m_gridControl.TimeZone.m_TimeZone,
            };
            m_gridControl.TimeFormatAndZoneEntity = entity;
        }

        public void Cancel()
        {
            LoadData();
        }

        public void Clear()
        {
            LoadData();
        }

        public void UpdateThemeColors()
        {
        }
    }
}
