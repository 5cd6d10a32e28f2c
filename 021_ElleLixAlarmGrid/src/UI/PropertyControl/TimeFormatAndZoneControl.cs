/*
 * Edits the grid's time format and time zone. Picking the ISO 8601 or Standard radio button
 * replaces the format text with that style's fixed layout, and every text change redraws a live
 * preview of the current time. LoadData fills the controls from the grid's TimeFormatAndZoneEntity
 * and the machine's time-zone list. Commit checks the text as a .NET format and writes a new
 * entity back to the grid only if the check passes; Cancel and Clear reload from the grid. The
 * static ReformatTimeFormat also converts between .NET and strftime-style tags through the s_tags
 * table.
 */
using System;
using System.Drawing;
using System.Linq;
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

        /// <summary>
        /// The layout that choosing ISO 8601 writes into the format box, replacing what was there.
        /// </summary>
        private const string IsoFormat = "yyyy-MM-dd HH:mm:ss";

        private readonly Label m_title = new Label { Name = "lblPageName", Text = "Time Format and Zone", AutoSize = true, Location = new Point(12, 10), Font = new Font(SystemFonts.DefaultFont, FontStyle.Bold) };
        private readonly RadioButton m_standard = new RadioButton { Name = "rdoStandard", Text = "Standard", AutoSize = true, Location = new Point(16, 40) };
        private readonly RadioButton m_iso = new RadioButton { Name = "rdoInternational", Text = "International (ISO 8601)", AutoSize = true, Location = new Point(16, 64) };
        private readonly Label m_formatLabel = new Label { Text = "Time format:", AutoSize = true, Location = new Point(16, 100) };
        private readonly TextBox m_format = new TextBox { Name = "txtTimeFormat", Location = new Point(120, 96), Width = 260 };
        private readonly Label m_preview = new Label { Name = "lblPreview", AutoSize = true, Location = new Point(390, 100) };
        private readonly Label m_zoneLabel = new Label { Text = "Time zone:", AutoSize = true, Location = new Point(16, 134) };
        private readonly ComboBox m_zone = new ComboBox { Name = "cmbTimeZone", Location = new Point(120, 130), Width = 420, DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "DisplayName" };
        private AlarmClient m_gridControl;
        private bool m_hasErrors;

        public TimeFormatAndZoneControl(AlarmClient gridControl)
        {
            Controls.AddRange(new Control[] { m_title, m_standard, m_iso, m_formatLabel, m_format, m_preview, m_zoneLabel, m_zone });
            Size = new Size(560, 170);
            // Choosing a style overwrites the typed format with that style's layout, so custom
            // text is lost on switching; the handlers do nothing until a grid is assigned.
            m_iso.CheckedChanged += (s, e) =>
            {
                if (m_iso.Checked && m_gridControl != null)
                {
                    m_format.Text = ReformatTimeFormat(m_format.Text, TimeFormatType.ISO8601TimeFormat);
                }
            };
            m_standard.CheckedChanged += (s, e) =>
            {
                if (m_standard.Checked && m_gridControl != null)
                {
                    m_format.Text = ReformatTimeFormat(m_format.Text, TimeFormatType.StandardTimeFormat);
                }
            };
            m_format.TextChanged += (s, e) => ShowPreview();
            // Assigning the grid loads its settings into the controls, which can fire the handlers
            // above.
            GridControl = gridControl;
        }

        /// <summary>The current time in the format being edited; empty while the format does not format.</summary>
        private void ShowPreview()
        {
            try
            {
                // In ISO mode the text is used as a .NET format directly; otherwise it goes
                // through ConvertTimeToNETFormatString first. A format that .NET rejects clears
                // the preview instead of throwing.
                m_preview.Text = string.IsNullOrEmpty(m_format.Text) ? string.Empty
                    : DateTime.Now.ToString(m_iso.Checked ? m_format.Text : ElleLix.AlarmGrid.Common.Util.DateUtil.ConvertTimeToNETFormatString(m_format.Text));
            }
            catch (FormatException)
            {
                m_preview.Text = string.Empty;
            }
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
            // Null is treated as an empty format.
            format = format ?? string.Empty;
            switch (type)
            {
                // Column 0 holds .NET tags and column 1 strftime-style tags, so Galleto converts
                // column 0 to 1 and NET converts 1 to 0. ISO and Standard ignore the input and
                // return a fixed layout, and an unknown type returns the input unchanged.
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
                // At each position every tag is tried and the longest match wins, so "yyyy" beats
                // "yy". For example, "yyyy-MM-dd HH:mm" becomes "%Y-%m-%d %H:%M". Matching is
                // ordinal and case-sensitive, which keeps "MM" (month) apart from "mm" (minute).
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
                    // Text that starts no tag, such as a separator or a lone "d", is copied one
                    // character at a time.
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
            // Any type other than ISO 8601 shows as Standard.
            m_iso.Checked = m_gridControl.m_TimeFormatType == TimeFormatType.ISO8601TimeFormat;
            m_standard.Checked = !m_iso.Checked;
            // The text is set after the radio buttons because setting them can fire the handlers
            // that overwrite the text with a style's default layout.
            m_format.Text = entity.TimeFormat;
            m_zone.Items.Clear();
            aaServers servers = new aaServers();
            try
            {
                m_zone.Items.AddRange(servers.TimeZones.DisplayList);
            }
            catch (Exception)
            {
                // No time-zone list on this machine: the grid keeps its own zone.
            }
            // The grid keeps the zone by its standard name; an empty name is the machine's zone.
            string current = m_gridControl.TimeZone.m_TimeZone;
            if (string.IsNullOrEmpty(current))
            {
                current = DateUtilZone(servers);
            }
            // The zone is matched by standard name, ignoring case; no match leaves nothing
            // selected, and that includes an empty name when the local zone cannot be read.
            m_zone.SelectedItem = m_zone.Items.Cast<aaTimeZone>().FirstOrDefault(z => string.Equals(z.StandardName, current, StringComparison.OrdinalIgnoreCase));
            ShowPreview();
        }

        private static string DateUtilZone(aaServers servers)
        {
            try
            {
                return servers.TimeZones.LocalTimeZone.StandardName;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        public void Initialize(ICustomConfigurationSite editorSite)
        {
            // A read-only editor site disables the whole page; with no site the page stays
            // editable.
            Enabled = editorSite == null || !editorSite.IsReadOnly;
            LoadData();
        }

        /// <summary>Writes the page to the grid; a format made of unknown tags is refused.</summary>
        public void Commit()
        {
            TimeFormatType type = m_iso.Checked ? TimeFormatType.ISO8601TimeFormat : TimeFormatType.StandardTimeFormat;
            // The format is made of .NET time tags; the date separator '/' counts as a separator too.
            m_hasErrors = !m_gridControl.TimeFormatManager.CheckTimeFormat(
                ElleLix.AlarmGrid.Common.Util.DateUtil.ConvertTimeToNETFormatString(m_format.Text).Replace('/', '-'), TimeFormatType.NETFormat);
            // On failure HasErrors reports it and the grid keeps its old settings.
            if (m_hasErrors)
            {
                return;
            }
            // A new entity replaces the grid's entity as a whole; with no zone selected, the
            // grid's current zone name is kept.
            var entity = new TimeFormatAndZoneEntity
            {
                TimeFormat = m_format.Text,
                TimeFormatType = type,
                TimeZone = (m_zone.SelectedItem as aaTimeZone)?.StandardName ?? m_gridControl.TimeZone.m_TimeZone,
            };
            m_gridControl.TimeFormatAndZoneEntity = entity;
        }

        public void Cancel()
        {
            // Discards the page's edits by reloading from the grid.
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
