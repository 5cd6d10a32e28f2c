/*
 * Turns a parsed filter-expression tree into filter nodes, checking each comparison against the
 * configured columns. BuildFilterNode recurses from the root: AND/OR nodes become FilterAndOrNode
 * with their children converted in order, and every other node becomes a validated
 * FilterCompareNode.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using ElleLix.AlarmGrid.Entity.Configuration;
using ElleLix.AlarmGrid.Common.Exception;

#endregion Using Directives

namespace ElleLix.AlarmGrid.Entity.Filter
{
    /// <summary>
    /// One node of a parsed filter: either a logical operator with ChildNodes, or a single
    /// Column/Oper/Value comparison.
    /// </summary>
    public class ParseNode
    {
        #region Members

        private string m_NodeString;
        private string m_column;
        private string m_oper;
        private string m_value;
        /// <summary>
        /// Starts as an empty list, so leaf nodes can be iterated without a null check.
        /// </summary>
        private List<ParseNode> m_ChildNodes = new List<ParseNode>();

        #endregion Members

        #region Properties

        public string NodeString
        {
            get { return m_NodeString; }
            set { m_NodeString = value; }
        }

        public List<ParseNode> ChildNodes
        {
            get { return m_ChildNodes; }
            set { m_ChildNodes = value; }
        }

        public string Column
        {
            get { return m_column; }
            set { m_column = value; }
        }

        public string Oper
        {
            get { return m_oper; }
            set { m_oper = value; }
        }

        public string Value
        {
            get { return m_value; }
            set { m_value = value; }
        }

        #endregion Properties

        #region Constructor

        public ParseNode(string column, string oper, string value)
        {
            m_column = column;
            m_oper = oper;
            m_value = value;
        }

        #endregion Constructor

        #region Functions

        /// <summary>
        /// Throws InvalidColumnException for an unknown column, FormatException when a Time value
        /// does not match the expected pattern, and whatever Validate throws.
        /// </summary>
        public FilterNode BuildFilterNode(List<Column> columns)
        {
            Oper oper = FilterNodeFactory.CreateInstance().BuildOper(Oper);
            // The type test is exact, so a subclass of AndOrOper, or a null operator, falls
            // through to the comparison branch.
            if (oper != null && oper.GetType() == typeof(AndOrOper))
            {
                FilterAndOrNode filterAndOrNode = new FilterAndOrNode();
                filterAndOrNode.Oper = oper;

                foreach (ParseNode childNode in ChildNodes)
                {                    
                    filterAndOrNode.AddChild(childNode.BuildFilterNode(columns));
                }

                return filterAndOrNode;
            }
            else
            {
                FilterCompareNode filterCompareNode = new FilterCompareNode();
                Column col = FilterNodeFactory.CreateInstance().GetColumn(columns, Column);
                if (col == null)
                {
                    throw new InvalidColumnException(Column);
                }

                filterCompareNode.NodeColumn = col;

                // A null Value leaves NodeValue unset, as for operators that take no operand.
                if (Value != null)
                {
                    if (col.Type == Common.Constants.ColumnType.Time)
                    {
                        // Every single quote is removed, not just the outer pair, and the text
                        // must match "yyyy-MM-dd HH:mm:ss" exactly under the default culture. It
                        // is then re-rendered with DateTime.ToString() in the current culture.
                        DateTime date = DateTime.ParseExact(Value.Replace("'", "").Trim(), "yyyy-MM-dd HH:mm:ss", global::ElleLix.AlarmGrid.Common.Util.Util.GetDefaultCultureInfo().DateTimeFormat);
                        filterCompareNode.NodeValue = date.ToString();
                    }
                    else
                    {
                        // For example, "'abc '" becomes "abc".
                        filterCompareNode.NodeValue = Value.Replace("'", "").Trim();
                    }
                }

                filterCompareNode.Oper = oper;
                // Validate runs after column, value and operator are all set.
                filterCompareNode.Validate();
                return filterCompareNode;
            }
        }
        #endregion Functions
    }
}
