/*
 * Supplies the like, not-equal and not-like operators, each turning a column and a value into text
 * for the database query, the grid filter and saved filters. All three give empty grid-filter text
 * for the group column, matched ignoring case. Not-equal on the state column reads the value as a
 * state description and expands grouped alarm states into several conditions.
 */
using System;
using ElleLix.AlarmGrid.Common.Util;
using ElleLix.AlarmGrid.Common.Constants;
using ElleLix.AlarmGrid.Common.Exception;
using ElleLix.AlarmGrid.Entity.Configuration;

namespace ElleLix.AlarmGrid.Entity.Filter
{
    /// <summary>
    /// The database query and grid filter text pass values through Escape; display and save
    /// text keep the value unchanged.
    /// </summary>
    internal static class SqlLiteral
    {
        /// <summary>
        /// Doubles single quotes so the value stays inside a quoted SQL literal.
        /// </summary>
        public static string Escape(string value)
        {
            if (value == null)
            {
                return null;
            }
            // Example: O'Neil becomes O''Neil, which reads back as O'Neil inside the quotes; a
            // null value stays null.
            return value.Replace("'", "''");
        }
    }

    public class LikeOper : CompareOper
    {
        public LikeOper()
            : base(FilterOperator.Like)
        {
        }
        public override string GetSQLScript(Column column, string rightparam)
        {
            // Uses the column's SQL name and the operator's description text from m_NameDesc as
            // the keyword.
            return column.GetSQlName() + " " + m_NameDesc.Description + " '" + SqlLiteral.Escape(rightparam) + "'";
        }

        public override string GetShowScript(Column column, string rightparam)
        {
            return column.DisplayName.Trim() + " " + m_NameDesc.Description + " '" + rightparam + "'";
        }

        public override string GetSaveScript(Column column, string rightparam)
        {
            return column.ColumnName.Trim() + " " + m_NameDesc.Description + " '" + rightparam + "'";
        }

        public override string GetScriptForFilter(Column column, string rightparam)
        {
            // The group column, matched ignoring case, gives empty grid-filter text.
            if (string.Compare(column.ColumnName,"group",true) == 0)
            {
                return "";
            }
            return GetActualColumnName(column) + " " + m_NameDesc.Description + " '" + SqlLiteral.Escape(rightparam) + "'";
        }
    }

    public class NotEqualToOper : CompareOper
    {
        public NotEqualToOper()
            : base(FilterOperator.NotEqualTo)
        {
        }

        public override string GetSQLScript(Column column, string rightparam)
        {
            // Each of the four grouped states becomes a bracketed and of '<>' tests over its
            // member states, and any other state becomes one '<>' test on its enum name. Example:
            // All_RTN_Records gives (col <> 'ACK_RTN' and col <> 'UNACK_RTN'), col being the
            // column name.
            if (string.Compare(column.ColumnName, "state", true) == 0)
            {
                string result = "";
                AlarmState state = (AlarmState)EnumDescriptionAttribute.DescriptionToEnum(AlarmState.ACK, rightparam);
                if (state == AlarmState.All_ACK_Records)
                {
                    // These tests use ColumnName rather than GetSQlName, and their values are enum
                    // names, which getscript quotes without escaping.
                    result = "(" + getscript(column.ColumnName, "<>", AlarmState.ACK.ToString()) + " and "
                        + getscript(column.ColumnName, "<>", AlarmState.ACK_ALM.ToString()) + " and "
                        + getscript(column.ColumnName, "<>", AlarmState.ACK_RTN.ToString()) + ")";
                }
                else if (state == AlarmState.All_ALM_Records)
                {
                    result = "(" + getscript(column.ColumnName, "<>", AlarmState.ACK_ALM.ToString()) + " and "
                        + getscript(column.ColumnName, "<>", AlarmState.ACK.ToString()) + " and "
                        + getscript(column.ColumnName, "<>", AlarmState.UNACK_ALM.ToString()) + ")";
                }
                else if (state == AlarmState.All_RTN_Records)
                {
                    result = "(" + getscript(column.ColumnName, "<>", AlarmState.ACK_RTN.ToString()) + " and "
                        + getscript(column.ColumnName, "<>", AlarmState.UNACK_RTN.ToString()) + ")";
                }
                else if (state == AlarmState.All_UNACK_Records)
                {
                    result = "(" + getscript(column.ColumnName, "<>", AlarmState.UNACK_ALM.ToString()) + " and "
                        + getscript(column.ColumnName, "<>", AlarmState.UNACK.ToString()) + " and "
                        + getscript(column.ColumnName, "<>", AlarmState.UNACK_RTN.ToString()) + ")";
                }
                else
                {
                    result = getscript(column.ColumnName, "<>", state.ToString());
                }
                return result;
            }
            else
            {
                // Other columns are compared under their SQL name with GetNodeValue's result,
                // escaped.
                return column.GetSQlName() + " <> '" + SqlLiteral.Escape(GetNodeValue(column, rightparam)) + "'";
            }
        }

        public override string GetSaveScript(Column column, string rightparam)
        {
            // Saved text writes '!=' and GetNodeValue's result unescaped, where queries use '<>'.
            return column.ColumnName.Trim() + " != '" + GetNodeValue(column, rightparam) + "'";
        }

        public override string GetScriptForFilter(Column column, string rightparam)
        {
            // Same expansion as the query form, except that All_ALM_Records here also excludes
            // UNACK, four states in all.
            if (string.Compare(column.ColumnName, "state", true) == 0)
            {
                string result = "";
                AlarmState state = (AlarmState)EnumDescriptionAttribute.DescriptionToEnum(AlarmState.ACK, rightparam);
                if (state == AlarmState.All_ACK_Records)
                {
                    result = "(" + getscript(column.ColumnName, "<>", AlarmState.ACK.ToString()) + " and "
                        + getscript(column.ColumnName, "<>", AlarmState.ACK_ALM.ToString()) + " and "
                        + getscript(column.ColumnName, "<>", AlarmState.ACK_RTN.ToString()) + ")";
                }
                else if (state == AlarmState.All_ALM_Records)
                {
                    result = "(" + getscript(column.ColumnName, "<>", AlarmState.ACK_ALM.ToString()) + " and "
                        + getscript(column.ColumnName, "<>", AlarmState.ACK.ToString()) + " and "
                        + getscript(column.ColumnName, "<>", AlarmState.UNACK_ALM.ToString()) + " and "
                        + getscript(column.ColumnName, "<>", AlarmState.UNACK.ToString()) + ")";
                }
                else if (state == AlarmState.All_RTN_Records)
                {
                    result = "(" + getscript(column.ColumnName, "<>", AlarmState.ACK_RTN.ToString()) + " and "
                        + getscript(column.ColumnName, "<>", AlarmState.UNACK_RTN.ToString()) + ")";
                }
                else if (state == AlarmState.All_UNACK_Records)
                {
                    result = "(" + getscript(column.ColumnName, "<>", AlarmState.UNACK_ALM.ToString()) + " and "
                        + getscript(column.ColumnName, "<>", AlarmState.UNACK.ToString()) + " and "
                        + getscript(column.ColumnName, "<>", AlarmState.UNACK_RTN.ToString()) + ")";
                }
                else
                {
                    result = getscript(column.ColumnName, "<>", state.ToString());
                }
                return result;
            }
            else if (string.Compare(column.ColumnName, "group", true) == 0)
            {
                return "";
            }
            else
            {
                // Grid-filter text uses GetActualColumnName and the raw value, escaped, rather
                // than GetNodeValue's result.
                return GetActualColumnName(column) + " <> '" + SqlLiteral.Escape(rightparam) + "'"; 
            }
        }

        /// <summary>
        /// Builds the column, the operator and the quoted value with no escaping; here it is given
        /// only enum names.
        /// </summary>
        private string getscript(string columnname, string operatorname, string valuename)
        {
            return columnname + " " + operatorname + " '" + valuename + "'";
        }
    }

    public class NotLikeOper : CompareOper
    {
        public NotLikeOper():base(FilterOperator.NotLike)
        {
        }
        public override string GetSQLScript(Column column, string rightparam)
        {
            // The query form negates the whole test, giving Not col Like 'v' with a leading space,
            // while the save and grid-filter forms write col Not Like 'v'.
            return " Not " + column.GetSQlName() + " Like '" + SqlLiteral.Escape(rightparam) + "'";
        }

        public override string GetSaveScript(Column column, string rightparam)
        {
            return column.ColumnName.Trim() + " Not Like '" + rightparam + "'";
        }

        public override string GetScriptForFilter(Column column, string rightparam)
        {
            if (string.Compare(column.ColumnName, "group", true) == 0)
            {
                return "";
            }
            return GetActualColumnName(column) + " Not Like '" + SqlLiteral.Escape(rightparam) + "'";
        }
    }
}
