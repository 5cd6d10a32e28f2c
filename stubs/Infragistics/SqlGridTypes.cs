// Stand-in for Infragistics.Win.UltraWinGrid, Infragistics.Win.Misc, Infragistics.Win.UltraWinScrollBar
// and Infragistics.Shared: the event arguments, enums, button, scroll-bar look and resource customizer
// that the SQL data grid (040) uses beyond the alarm grid's.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
    public delegate void InitializeLayoutEventHandler(object sender, InitializeLayoutEventArgs e);
    public delegate void CellEventHandler(object sender, CellEventArgs e);
    public delegate void DoubleClickCellEventHandler(object sender, DoubleClickCellEventArgs e);
    public delegate void BeforeRowsDeletedEventHandler(object sender, BeforeRowsDeletedEventArgs e);
    public delegate void BeforeSummaryDialogEventHandler(object sender, BeforeSummaryDialogEventArgs e);

    public class InitializeLayoutEventArgs : EventArgs
    {
        public InitializeLayoutEventArgs(UltraGridLayout layout)
        {
            Layout = layout;
        }

        public UltraGridLayout Layout { get; }
    }

    public class CellEventArgs : EventArgs
    {
        public CellEventArgs(UltraGridCell cell)
        {
            Cell = cell;
        }

        public UltraGridCell Cell { get; }
    }

    public class DoubleClickCellEventArgs : CellEventArgs
    {
        public DoubleClickCellEventArgs(UltraGridCell cell) : base(cell)
        {
        }
    }

    public class BeforeRowsDeletedEventArgs : CancelEventArgs
    {
        public BeforeRowsDeletedEventArgs(UltraGridRow[] rows)
        {
            Rows = rows;
        }

        public UltraGridRow[] Rows { get; }
        /// <summary>Whether the grid asks the user before deleting.</summary>
        public bool DisplayPromptMsg { get; set; } = true;
    }

    public class BeforeSummaryDialogEventArgs : CancelEventArgs
    {
        public BeforeSummaryDialogEventArgs(UltraGridColumn column, Form dialog)
        {
            Column = column;
            SummaryDialog = dialog;
        }

        public UltraGridColumn Column { get; }
        public Form SummaryDialog { get; }
    }

    [Flags]
    public enum AllowMultiCellOperation { None = 0, Copy = 1, CopyWithHeaders = 2, Cut = 4, Delete = 8, Paste = 16, Undo = 32, Redo = 64, Default = 128 }
    public enum AllowRowSummaries { Default, False, True, SingleSummary, BasedOnDataType, SingleSummaryBasedOnDataType }
    [Flags]
    public enum SummaryDisplayAreas { None = 0, Top = 1, TopFixed = 2, Bottom = 4, BottomFixed = 8, GroupByRowsFooter = 16, InGroupByRows = 32, RootRowsFootersOnly = 64, HideDataRowFootersInGroupByRows = 128, Default = 256 }
    public enum FilterUIType { Default, HeaderIcons, FilterRow }
    public enum SummaryType { Sum, Average, Minimum, Maximum, Count }

    /// <summary>A summary (aggregate) of one column's values.</summary>
    public class SummarySettings
    {
        internal SummarySettings(string key, SummaryType type, UltraGridColumn column)
        {
            Key = key;
            SummaryType = type;
            SourceColumn = column;
        }

        public string Key { get; }
        public SummaryType SummaryType { get; }
        public UltraGridColumn SourceColumn { get; }

        /// <summary>The aggregate over the rows the grid shows.</summary>
        public object Value
        {
            get
            {
                var values = new List<double>();
                foreach (DataGridViewRow row in SourceColumn.GridColumn.DataGridView.Rows)
                {
                    object v = row.IsNewRow ? null : row.Cells[SourceColumn.Index].Value;
                    if (v != null && v != DBNull.Value && row.Visible)
                    {
                        values.Add(SummaryType == SummaryType.Count ? 1 : Convert.ToDouble(v));
                    }
                }
                switch (SummaryType)
                {
                    case SummaryType.Count: return values.Count;
                    case SummaryType.Sum: return values.Count == 0 ? 0.0 : System.Linq.Enumerable.Sum(values);
                    case SummaryType.Average: return values.Count == 0 ? (object)null : System.Linq.Enumerable.Average(values);
                    case SummaryType.Minimum: return values.Count == 0 ? (object)null : System.Linq.Enumerable.Min(values);
                    default: return values.Count == 0 ? (object)null : System.Linq.Enumerable.Max(values);
                }
            }
        }
    }

    public class SummarySettingsCollection : List<SummarySettings>
    {
        public SummarySettings Add(string key, SummaryType type, UltraGridColumn column)
        {
            var s = new SummarySettings(key, type, column);
            Add(s);
            return s;
        }
    }

    /// <summary>The grid assembly's resources: its customizable strings.</summary>
    public static class Resources
    {
        public static Infragistics.Shared.ResourceCustomizer Customizer { get; } = new Infragistics.Shared.ResourceCustomizer();
    }
}

namespace Infragistics.Shared
{
    /// <summary>Replacement texts for a component's built-in strings, by resource name.</summary>
    public class ResourceCustomizer
    {
        private readonly Dictionary<string, string> m_strings = new Dictionary<string, string>();

        public void SetCustomizedString(string name, string value)
        {
            m_strings[name] = value;
        }

        public string GetCustomizedString(string name) => m_strings.TryGetValue(name, out string v) ? v : null;

        public void ResetCustomizedString(string name) => m_strings.Remove(name);
    }
}

namespace Infragistics.Win.UltraWinScrollBar
{
    /// <summary>The look of the grid's scroll bars.</summary>
    public class ScrollBarLook
    {
        public AppearanceBase ButtonAppearance { get; set; } = new Appearance();
        public AppearanceBase Appearance { get; set; } = new Appearance();
    }
}

namespace Infragistics.Win.Misc
{
    /// <summary>Stand-in for Infragistics' UltraButton: a WinForms button showing its appearance's image.</summary>
    public class UltraButton : Button
    {
        private AppearanceBase m_appearance = new Appearance();

        public AppearanceBase Appearance
        {
            get { return m_appearance; }
            set
            {
                // The appearance's Image and BackColor are copied only once, when the appearance
                // is set, so later changes to that appearance object do not reach the button here,
                // whereas Infragistics' UltraButton redraws when its appearance changes.
                m_appearance = value ?? new Appearance();
                Image = m_appearance.Image;
                if (!m_appearance.BackColor.IsEmpty) BackColor = m_appearance.BackColor;
            }
        }

        /// <summary>
        /// These three properties are only stored, and this button is drawn no differently for any
        /// value of them, whereas in Infragistics they change how the button and its image are
        /// drawn.
        /// </summary>
        public System.Drawing.Color ImageTransparentColor { get; set; }
        public bool ShowFocusRect { get; set; } = true;
        public bool ShowOutline { get; set; } = true;

        public DefaultableBoolean UseFlatMode
        {
            // The value lives only in FlatStyle, so setting Default reads back as False here,
            // unlike Infragistics, where the property keeps the value that was set.
            get { return FlatStyle == FlatStyle.Flat ? DefaultableBoolean.True : DefaultableBoolean.False; }
            set { FlatStyle = value == DefaultableBoolean.True ? FlatStyle.Flat : FlatStyle.Standard; }
        }
    }
}

namespace Infragistics.Win
{
    public abstract partial class AppearanceBase
    {
        public System.Drawing.Image Image { get; set; }
    }
}
