/*
 * Describes one grid column: its database column name, a display name, its type, visibility, width
 * and position. It keeps a copy of the first display name so the current one can be changed.
 * Columns compare by Order, so a list of them sorts into display order. GetSQlName turns the
 * column into the expression used in a SQL query, special-casing the name, group and time columns.
 */
using System;
using ElleLix.AlarmGrid.Common.Constants;

namespace ElleLix.AlarmGrid.Entity.Configuration
{
    [Serializable]
    public class Column : ICloneable, IComparable
    {
        private string m_ColumnName;
        private int m_Width;
        private string m_DisplayName;
        private int m_Order;
        private bool m_IsVisible;
        private ColumnType m_Type;
        private string m_OriginalDisplayName;

        public Column(string columnName, string displayName, ColumnType type, bool isVisible, int width, int order)
        {
            m_ColumnName = columnName;
            m_Width = width;
            m_DisplayName = displayName;
            m_Order = order;
            m_IsVisible = isVisible;
            m_Type = type;
            // Keeps the display name given at construction, so it is still available after
            // DisplayName is changed.
            m_OriginalDisplayName = displayName;
        }

        public string ColumnName
        {
            get { return m_ColumnName; }
            set { m_ColumnName = value; }
        }

        public string DisplayName
        {
            get { return m_DisplayName; }
            set { m_DisplayName = value; }
        }

        public int Width
        {
            get { return m_Width; }
            set { m_Width = value; }
        }

        public int Order
        {
            get { return m_Order; }
            set { m_Order = value; }
        }

        public ColumnType Type
        {
            get { return m_Type; }
            set { m_Type = value; }
        }

        public string OriginalDisplayName
        {
            get { return m_OriginalDisplayName; }
            set { m_OriginalDisplayName = value; }
        }

        public bool IsVisible
        {
            get { return m_IsVisible; }
            set { m_IsVisible = value; }
        }

        /// <summary>
        /// Leaves every field at its default (null strings, 0, false); Clone fills them in
        /// afterwards.
        /// </summary>
        public Column()
        {
        }

        #region ICloneable Members

        public object Clone()
        {
            // Copies all seven fields; they are strings, value types or an enum, so the copy
            // shares no mutable state with the original.
            Column column = new Column();
            column.ColumnName = ColumnName;
            column.DisplayName = DisplayName;
            column.Type = Type;
            column.Width = Width;
            column.Order = Order;
            column.OriginalDisplayName = OriginalDisplayName;
            column.IsVisible = IsVisible;
            return column;
        }

        #endregion ICloneable Members

        #region IComparable Members

        public int CompareTo(object obj)
        {
            // Orders only by Order: a column with Order 3 sorts after one with Order 1, and two
            // columns with equal Order compare as 0. The argument is expected to be a Column.
            if (Order > (obj as Column).Order)
            {
                return 1;
            }
            if (Order == (obj as Column).Order)
            {
                return 0;
            }
            return -1;
        }

        #endregion IComparable Members

        public string GetSQlName()
        {
            // The name check ignores case, so "Name" or "NAME" also map to TagName; "group" is put
            // in brackets because GROUP is a reserved word in SQL.
            if (ColumnName.ToLower() == "name")
            {
                return "TagName";
            }
            else if (ColumnName.ToLower() == "group")
            {
                return "[Group]";
            }
            else if (Type == ColumnType.Time)
            {
                // For a time column "AlarmTime" this gives Convert(varchar(19), AlarmTime, 120),
                // which is SQL Server's yyyy-mm-dd hh:mi:ss text of exactly 19 characters.
                return "Convert(varchar(19), " + ColumnName + ", 120)";
            }
            return ColumnName;
        }
    }
}
