/*
 * Turns one filter condition, made of a column, an operator and a right-hand value, into four
 * texts: SQL, a display text using the column's display name, a saved text using the column name,
 * and a row-filter expression. Oper holds the operator and looks up its description, which is the
 * text written between operands. AndOrOper joins child nodes' scripts with that text, IsNullOper
 * writes Is Null forms, and CompareOper expands alarm-state groups into or-lists and normalizes
 * time values. FilterNodeValidation checks a compare node's column, operator and value, and its
 * subclasses check state, duration, range, numeric and time values.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ElleLix.AlarmGrid.Common;
using ElleLix.AlarmGrid.Entity.Configuration;
using ElleLix.AlarmGrid.Common.Log;
using System.Text.RegularExpressions;
using ElleLix.AlarmGrid.Common.Util;
using ElleLix.AlarmGrid.Common.HotBackUp;
using Constants = ElleLix.AlarmGrid.Common.Constants;

namespace ElleLix.AlarmGrid.Entity.Filter
{
    public class Oper : ICloneable
    {
        /// <summary>
        /// Enum name and description for m_Operator; the Operator setter keeps it in step with the
        /// operator.
        /// </summary>
        protected Common.Util.EnumDescriptionAttribute.NameDesc m_NameDesc;

        private Constants.FilterOperator m_Operator;

        public Constants.FilterOperator Operator
        {
            get { return m_Operator; }
            set
            {
                m_Operator = value;
                // The description found here is the operator text that each script method puts
                // between column and value.
                m_NameDesc = Common.Util.EnumDescriptionAttribute.GetEnumNameValue(value);
            }
        }

        /// <summary>
        /// Assigning through the property fills in the description at construction.
        /// </summary>
        public Oper(Constants.FilterOperator inOperator)
        {
            Operator = inOperator;
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside quotes in SQL or filter text; example:
        /// it's becomes it''s. Null stays null.
        /// </summary>
        protected static String EscapeValue(String value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Writes the SQL name, the description and the quoted, escaped value. Example: SQL name
        /// Priority, a description of &gt; and value 5 give Priority &gt; '5'. With NotSet only the
        /// SQL name is returned, and a null column gives empty text.
        /// </summary>
        public virtual String GetSQLScript(Column column, String rightparam)
        {
            if (column == null) return "";
            if (Operator == Constants.FilterOperator.NotSet) return column.GetSQlName();

            return column.GetSQlName() + " " + m_NameDesc.Description + " " + "'" + EscapeValue(rightparam) + "'";
        }

        /// <summary>
        /// Same layout as GetSQLScript, but with the trimmed display name and the value left
        /// unescaped, for showing to the user.
        /// </summary>
        public virtual String GetShowScript(Column column, String rightparam)
        {
            if (column == null) return "";
            if (Operator == Constants.FilterOperator.NotSet) return column.DisplayName.Trim();

            return column.DisplayName.Trim() + " " + m_NameDesc.Description + " " + "'" + rightparam + "'";
        }

        /// <summary>
        /// Same layout again, but with the trimmed ColumnName, which is the form the saved text
        /// uses; the value is not escaped.
        /// </summary>
        public virtual String GetSaveScript(Column column, String rightparam)
        {
            if (column == null) return "";
            if (Operator == Constants.FilterOperator.NotSet) return column.ColumnName.Trim();

            return column.ColumnName.Trim() + " " + m_NameDesc.Description + " " + "'" + rightparam + "'";
        }

        /// <summary>
        /// Builds the row-filter form. A group condition gives empty text, so AndOrOper leaves it
        /// out. For provider, a value that HotBackupHelper finds as a hot-backup item also gives
        /// empty text; otherwise the usual condition is written. Every other column goes through
        /// GetActualColumnName, so class becomes ClassBak.
        /// </summary>
        public virtual String GetScriptForFilter(Column column, String rightparam)
        {
            if (column == null) return "";

            if (String.Compare(column.ColumnName.ToString(), "group", true) == 0)
            {
            	return "";
            }
            
			if (String.Compare(column.ColumnName.ToString(), "provider", true) == 0 )
            {
                try
                {
                    // A new helper is made on each call, and any exception from the lookup falls
                    // back to writing the condition.
                    HotBackupHelper hotBackupHelper = new HotBackupHelper();
                    var hbItem = hotBackupHelper.GetHotBackup(rightparam);

                    if (hbItem != null)
                        return "";
                    else
                        return GetActualColumnName(column) + " " + m_NameDesc.Description + " " + "'" + EscapeValue(rightparam) + "'";

                }
                catch (Exception e)
                {
                    return GetActualColumnName(column) + " " + m_NameDesc.Description + " " + "'" + EscapeValue(rightparam) + "'";
                }
            }

            // NotSet gives only the mapped column name, as in the other forms.
            if (Operator == Constants.FilterOperator.NotSet) return GetActualColumnName(column);

            return GetActualColumnName(column) + " " + m_NameDesc.Description + " " + "'" + EscapeValue(rightparam) + "'";
        }

        /// <summary>
        /// Five names, compared without regard to case and without trimming, map to their Bak
        /// columns; any other name comes back trimmed. Example: State gives StateBak, Priority
        /// gives Priority.
        /// </summary>
        protected string GetActualColumnName(Column column)
        {
            string columnName = column.ColumnName;
            if (String.Compare(columnName, "class", true) == 0) return "ClassBak";
            if (String.Compare(columnName, "state", true) == 0) return "StateBak";
            if (String.Compare(columnName, "type", true) == 0) return "TypeBak";
            if (String.Compare(columnName, "alarmcomment", true) == 0) return "AlarmCommentBak";
            if (String.Compare(columnName, "tagcomment", true) == 0) return "TagCommentBak";

            return column.ColumnName.Trim();
        }

        /// <summary>
        /// MemberwiseClone keeps the runtime type and copies m_NameDesc along with the operator, so
        /// a clone writes the same operator text.
        /// </summary>
        public virtual Object Clone()
        {
            var oper = this.MemberwiseClone();
            return oper;
        }
    }

    /// <summary>
    /// Joins child node scripts with the operator's description and wraps the whole in parentheses.
    /// </summary>
    public class AndOrOper : Oper
    {
        public AndOrOper(Constants.FilterOperator inOperator)
            : base(inOperator)
        {
        }

        /// <summary>
        /// Example: children giving A = '1' and B = '2', with a description of AND, give (A = '1'
        /// AND B = '2'). An empty list gives ().
        /// </summary>
        public String GetSQLScript(List<FilterNode> nodes)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("(");
            for (int i = 0; i <= nodes.Count - 1; i++)
            {
                FilterNode node = nodes[i];
                builder.Append(node.GetSQLScript());
                if (i != nodes.Count - 1)
                    builder.Append(" " + m_NameDesc.Description + " ");
            }
            builder.Append(")");
            return builder.ToString();
        }

        /// <summary>
        /// Joins the children's display texts in the same way as GetSQLScript.
        /// </summary>
        public String GetShowScript(List<FilterNode> nodes)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("(");
            for (int i = 0; i <= nodes.Count - 1; i++)
            {
                FilterNode node = nodes[i];
                builder.Append(node.GetScriptForShow());
                if (i != nodes.Count - 1)
                    builder.Append(" " + m_NameDesc.Description + " ");
            }
            builder.Append(")");
            return builder.ToString();
        }

        /// <summary>
        /// Joins the children's saved texts in the same way as GetSQLScript.
        /// </summary>
        public String GetSaveScript(List<FilterNode> nodes)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("(");
            for (int i = 0; i <= nodes.Count - 1; i++)
            {
                FilterNode node = nodes[i];
                builder.Append(node.GetScriptForSave());
                if (i != nodes.Count - 1)
                    builder.Append(" " + m_NameDesc.Description + " ");
            }
            builder.Append(")");
            return builder.ToString();
        }

        /// <summary>
        /// Children with blank filter text are skipped, so dropped group or hot-backup conditions
        /// leave no stray operator. The separator is added only once builder holds more than the
        /// opening parenthesis. Example: scripts X, empty and Y with a description of AND give (X
        /// AND Y); all blank gives ().
        /// </summary>
        public String GetScriptForFilter(List<FilterNode> nodes)
        {
            StringBuilder builder = new StringBuilder();
            String script = "";
            builder.Append("(");
            for (int i = 0; i <= nodes.Count - 1; i++)
            {
                FilterNode node = nodes[i];
                script = node.GetScriptForFilter();
                if (script.Trim() != "")
                {
                    if (builder.Length > 1)
                        builder.Append(" " + m_NameDesc.Description + " ");

                    builder.Append(script);
                }
            }
            builder.Append(")");
            return builder.ToString();
        }

    }


    /// <summary>
    /// A compare node needs a column, and a node that has a value also needs an operator other than
    /// NotSet. A non-blank string value, with single quotes removed, then goes to the overridable
    /// Validate(Object). Failures are logged under a message key and return false.
    /// </summary>
    public class FilterNodeValidation
    {
        public virtual  Boolean Validate(FilterCompareNode node)
        {
            if (node.NodeColumn == null)
            {
                Logger.GetLog().Error(StringUtil.GetErrorMessage("Error_CompareNodeNoColumn"));
                return false;
            }

            // A node with a null value passes once it has a column, whatever its operator.
            if (node.NodeValue != null )
            {
                if (node.Oper == null || node.Oper.Operator == Common.Constants.FilterOperator.NotSet)
                {
                    Logger.GetLog().Error(StringUtil.GetErrorMessage("Error_CompareNodeNoOperator", node.NodeName));
                    return false;
                }

                string tmpValue ;
                if (node.NodeValue == null)
                    node.NodeValue = "";

                if (node.NodeValue.GetType() == typeof(String) )
                {
                    // Quotes are stripped before the type-specific check, so 'ACK' is checked as
                    // ACK; values that are not strings pass without it.
                    tmpValue = node.NodeValue.ToString().Replace("'", "");
                    if (tmpValue.Trim() != "")
                    {
                        return Validate(tmpValue);
                    }
                }          
            }
            return true;
        }

        /// <summary>
        /// The base rule accepts any value; the subclasses below narrow it.
        /// </summary>
        public virtual Boolean Validate(Object value)
        {
            return true;
        }
    }

    /// <summary>
    /// Accepts a blank string, or text for which GetEnumNameValue, given an AlarmState, returns a
    /// result. Values that are not strings fall to the base rule and pass.
    /// </summary>
    public class FilterNodeStateValidation : FilterNodeValidation
    {
        public override Boolean Validate(Object value)
        {
            if (value.GetType() == typeof(String))
            {
                if (value.ToString().Trim() == "")
                    return true;

                String tmpValue = value.ToString().Replace("'", "");
                var desc = EnumDescriptionAttribute.GetEnumNameValue(Constants.AlarmState.ACK, tmpValue);
                if (desc != null)
                    return true;
                else
                    return false;
            }
            else
                return base.Validate(value);
        }
    }

    /// <summary>
    /// Blank passes. Otherwise the text must contain three digits, a space, an hh:mm:ss time with
    /// hours 00 to 23 and minutes and seconds 00 to 59, a space and three more digits, e.g. 012
    /// 23:59:59 500. The pattern has no anchors, so extra text around a match still passes. The
    /// value is cast to string, so it must be one.
    /// </summary>
    public class FilterNodeDurationValidation : FilterNodeValidation
    {
        public override Boolean Validate(Object value)
        {
            if (value.ToString().Trim() == "")
                return true;

            Regex durationRegex = new Regex(@"[0-9]{3}\s([0-1][0-9]|[2][0-3])([:]([0-5][0-9])){2}\s[0-9]{3}");
            return durationRegex.IsMatch((string)value);
        }

    }

    /// <summary>
    /// Accepts blank, or an integer from 0 to 999 inclusive; 1000 fails. StringUtil.IsInteger
    /// decides what counts as an integer.
    /// </summary>
    public class FilterNodeInRangeValidation : FilterNodeValidation
    {
        public override Boolean Validate(Object value)
        {
            if (value.ToString().Trim() == "")
                return true;

            if (StringUtil.IsInteger(value.ToString()))
            {
                int intValue = Convert.ToInt32(value);
                if (intValue >= 0 && intValue <= 999)
                    return true;
            }

            return false;
        }

    }

    /// <summary>
    /// Accepts blank, or anything that StringUtil.IsNumeric accepts.
    /// </summary>
    public class FilterNodeNumericValidation : FilterNodeValidation
    {
        public override Boolean Validate(Object value)
        {
            if (value.ToString().Trim() == "")
                return true;

            if (StringUtil.IsNumeric(value.ToString()))
                return true;

            return false;
        }

    }

    /// <summary>
    /// Only strings pass. Blank passes; otherwise, with quotes removed, the text must be read by
    /// DateTime.TryParse under the current culture or, failing that, match yyyy-MM-dd HH:mm:ss
    /// exactly under Util's default culture. A parse exception gives false.
    /// </summary>
    public class FilterNodeTimeValidation : FilterNodeValidation
    {
        public override Boolean Validate(Object value)
        {
            if (value.GetType() == typeof(String))
            {
                if (value.ToString().Trim() == "")
                    return true;

                try
                {
                    var tmpValue = value.ToString().Replace("'", "");
                    DateTime dtFormat;
                    bool isValid = DateTime.TryParse(tmpValue, out dtFormat);
                    if (!isValid)
                        DateTime.ParseExact(tmpValue, "yyyy-MM-dd HH:mm:ss", Common.Util.Util.GetDefaultCultureInfo().DateTimeFormat);
                    return true;
                }
                catch (Exception e)
                {
                    return false;
                }
            }
            else
                return false;
        }
    }

    /// <summary>
    /// Writes column Is Null in all four forms and ignores rightparam; these overrides expect a
    /// non-null column.
    /// </summary>
    public class IsNullOper : Oper
    {
        public IsNullOper()
            : base(Constants.FilterOperator.IsNull)
        {
        }

        public override String GetSQLScript(Column column, String rightparam)
        {
            return column.GetSQlName() + " Is Null";
        }

        public override String GetShowScript(Column column, String rightparam)
        {
            return column.DisplayName.Trim() + " Is Null";
        }

        public override String GetSaveScript(Column column, String rightparam)
        {
            return column.ColumnName.Trim() + " Is Null";
        }

        /// <summary>
        /// A group condition gives empty text, as in the base filter form; other columns use the
        /// mapped Bak name.
        /// </summary>
        public override String GetScriptForFilter(Column column, String rightparam)
        {
            if (String.Compare(column.ColumnName, "group", true) == 0)
            {
            	return "";
            }
            
            return GetActualColumnName(column) + " Is Null";
        }
    }

    /// <summary>
    /// Comparison operator that expands the state groups into or-lists and normalizes time values
    /// before writing.
    /// </summary>
    public class CompareOper : Oper
    {
        public CompareOper(Constants.FilterOperator inOperator)
            : base(inOperator)
        {
        }

        public override String GetSQLScript(Column column, String rightparam)
        {
            if (column == null) return "";

            if (String.Compare(column.ColumnName, "state", true) == 0)
            {
                String script = "";
                // State values arrive as descriptions, and DescriptionToEnum turns them into
                // AlarmState. The four All_*_Records values expand to an or-list of the states
                // they cover, and any other state is written by its enum name.
                Constants.AlarmState state = (Constants.AlarmState)EnumDescriptionAttribute.DescriptionToEnum(Constants.AlarmState.ACK, rightparam);

                if (state == Constants.AlarmState.All_ACK_Records)
                {
                    script = "(" + base.GetSQLScript(column, "ACK") + " or " + base.GetSQLScript(column, "ACK_ALM") + " or " + base.GetSQLScript(column, "ACK_RTN") + ")" ;
                }
                else if (state == Constants.AlarmState.All_ALM_Records)
                {
                    // The SQL form of All_ALM_Records covers ACK_ALM and UNACK_ALM, while the
                    // row-filter form below also covers ACK and UNACK, the names live rows give
                    // them. Keep both in step when changing either.
                    script = "(" + base.GetSQLScript(column, "ACK_ALM") + " or " + base.GetSQLScript(column, Constants.AlarmState.UNACK_ALM.ToString()) + ")";
                }

                else if (state == Constants.AlarmState.All_RTN_Records)
                {
                    // Example: with a description of =, All_RTN_Records gives (state = 'ACK_RTN'
                    // or state = 'UNACK_RTN'), using the column's SQL name.
                    script = "(" + base.GetSQLScript(column, "ACK_RTN") + " or " + base.GetSQLScript(column, "UNACK_RTN") + ")";
                }
                else if (state == Constants.AlarmState.All_UNACK_Records)
                {
                    script = "(" + base.GetSQLScript(column, "UNACK_ALM") + " or " + base.GetSQLScript(column, "UNACK")  + " or " + base.GetSQLScript(column, "UNACK_RTN") + ")";
                }
                else
                {
                    script = base.GetSQLScript(column, state.ToString());
                }
                return script;
            }

            // Values for columns other than state are normalized first, so a time column gets
            // yyyy-MM-dd HH:mm:ss.
            rightparam = GetNodeValue(column, rightparam);
            return base.GetSQLScript(column, rightparam);
        }

        public override String GetShowScript(Column column, String rightparam)
        {
            if (column == null) return "";

            return base.GetShowScript(column, rightparam);
        }

        /// <summary>
        /// The save form also normalizes time values, while the display form keeps the value as
        /// typed.
        /// </summary>
        public override String GetSaveScript(Column column, String rightparam)
        {
            if (column == null) return "";

            rightparam = GetNodeValueForSave(column, rightparam);

            return base.GetSaveScript(column, rightparam);
        }


        public override String GetScriptForFilter(Column column, String rightparam)
        {
            if (column == null) return "";

            // The same state expansion as GetSQLScript, but each part is built in the filter form,
            // so the column is written as StateBak.
            if (String.Compare(column.ColumnName, "state", true) == 0)
            {
                String script = "";
                Constants.AlarmState state = (Constants.AlarmState)EnumDescriptionAttribute.DescriptionToEnum(Constants.AlarmState.ACK, rightparam);

                if (state == Constants.AlarmState.All_ACK_Records)
                {
                    script = "(" + base.GetScriptForFilter(column, "ACK") + " or " + base.GetScriptForFilter(column, "ACK_ALM") + " or " + base.GetScriptForFilter(column, "ACK_RTN") + ")";
                }
                else if (state == Constants.AlarmState.All_ALM_Records)
                {
                    script = "(" + base.GetScriptForFilter(column, Constants.AlarmState.ACK_ALM.ToString()) + " or " + base.GetScriptForFilter(column, Constants.AlarmState.ACK.ToString()) + " or " + base.GetScriptForFilter(column, "UNACK_ALM") + " or " + base.GetScriptForFilter(column, "UNACK") + ")";
                }

                else if (state == Constants.AlarmState.All_RTN_Records)
                {
                    script = "(" + base.GetScriptForFilter(column, "ACK_RTN") + " or " + base.GetScriptForFilter(column, "UNACK_RTN") + ")";
                }
                else if (state == Constants.AlarmState.All_UNACK_Records)
                {
                    script = "(" + base.GetScriptForFilter(column, "UNACK_ALM") + " or " + base.GetScriptForFilter(column, "UNACK")  + " or " + base.GetScriptForFilter(column, "UNACK_RTN") + ")";
                }
                else
                {
                    script = base.GetScriptForFilter(column, state.ToString());
                }
                return script;
            }

            // Only in the filter form, an equality test on the name column whose value contains *
            // becomes a like match with * turned into %. Example: TANK* gives name like 'TANK%'.
            if (Operator == Constants.FilterOperator.EqualTo)
                if (String.Compare(column.ColumnName, "name", true) == 0)
                    if(rightparam.IndexOf("*")>=0)
                         return GetActualColumnName(column) + " like '" + EscapeValue(rightparam.Replace("*", "%")) + "'";

            return base.GetScriptForFilter(column, rightparam);

        }

        /// <summary>
        /// A time value that DateTime.TryParse accepts is rewritten as yyyy-MM-dd HH:mm:ss. Text
        /// that does not parse, and values for other column types, pass through unchanged.
        /// </summary>
        protected String GetNodeValue(Column column, String rightparam)
        {
            if (column.Type == Constants.ColumnType.Time)
            {
                DateTime dt;
                if(DateTime.TryParse(rightparam, out dt))
                    return dt.ToString("yyyy-MM-dd HH:mm:ss");
                else
                    return rightparam;
            }

            return rightparam;
        }

        /// <summary>
        /// The same conversion as GetNodeValue, used by the save form.
        /// </summary>
        protected String GetNodeValueForSave(Column column, String rightparam)
        {
            if (column.Type == Constants.ColumnType.Time)
            {
                DateTime dt;
                if (DateTime.TryParse(rightparam, out dt))
                    return dt.ToString("yyyy-MM-dd HH:mm:ss");
                else
                    return rightparam;
            }

            return rightparam;
        }
    }
}
