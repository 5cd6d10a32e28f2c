/*
 * Represents one comparison in the filter tree: a column, an operator and a value, shown as the
 * node's text. Each of the three setters refreshes Text from GetScriptForShow. Setting the column
 * also asks FilterNodeFactory for the validation that fits the column's type. The script methods
 * hand column and value to the operator and return empty text while no operator is set. A leaf
 * cannot hold children, so adding one wraps this node and the new node in a new and group.
 */
using System.Windows.Forms;
using ElleLix.AlarmGrid.Common.Constants;
using ElleLix.AlarmGrid.Common.Util;
using ElleLix.AlarmGrid.Entity.Configuration;

namespace ElleLix.AlarmGrid.Entity.Filter
{
    /// <summary>
    /// Filter Node with compare operator like more than,less than.
    /// </summary>
    public class FilterCompareNode : FilterNode
    {
        /// <summary>
        /// Constructor use system default column.
        /// </summary>
        public FilterCompareNode()
        {
            // No column means no validation is built, so Validate returns false until NodeColumn
            // is set.
            Init();
        }

        /// <summary>
        /// Constructor use customized column.
        /// </summary>
        /// <param name="column">customized column.</param>
        public FilterCompareNode(Column column)
        {
            Init();
            this.NodeColumn = column;
        }

        /// <summary>
        /// Init.
        /// </summary>
        private void Init()
        {
            // Icon 0 marks a comparison, while and/or groups use 1 and 2; the operator starts as
            // NotSet.
            this.ImageIndex = 0;
            this.SelectedImageIndex = 0;
            this.Oper = new CompareOper(FilterOperator.NotSet);
        }

        private Column m_NodeColumn;
        /// <summary>
        /// Column of FilterCompareNode.
        /// </summary>
        public Column NodeColumn
        {
            get
            {
                return m_NodeColumn;
            }
            set
            {
                m_NodeColumn = value;
                this.Text = GetScriptForShow();
                // BuildValidation reads the column's Type, so the column set here must not be
                // null.
                this.Validation = FilterNodeFactory.CreateInstance().BuildValidation(value);
            }
        }
        private string m_NodeValue = "";
        /// <summary>
        /// Right operator of FilterCompareNode.
        /// </summary>
        public string NodeValue
        {
            get
            {
                return m_NodeValue;
            }
            set
            {
                m_NodeValue = value;
                this.Text = GetScriptForShow();
            }
        }

        /// <summary>
        /// Operator of FilterCompareNode
        /// </summary>
        public override Oper Oper
        {
            get
            {
                return base.Oper;
            }
            set
            {
                base.Oper = value;
                Text = GetScriptForShow();
            }
        }

        private FilterNodeValidation m_Validation;
        public FilterNodeValidation Validation
        {
            get { return m_Validation; }
            set { m_Validation = value; }
        }

        public override string GetSQLScript()
        {
            if (this.Oper == null)
            {
                return "";
            }
            return Oper.GetSQLScript(m_NodeColumn, m_NodeValue);
        }

        /// <summary>
        /// With no operator the display falls back to the column's display name, or to empty text
        /// when there is no column either.
        /// </summary>
        public override string GetScriptForShow()
        {
            if (this.Oper == null)
            {
                if (m_NodeColumn != null)
                {
                    return m_NodeColumn.DisplayName;
                }
                else
                {
                    return "";
                }
            }
            return Oper.GetShowScript(m_NodeColumn, m_NodeValue);
        }

        public override string GetScriptForSave()
        {
            if (this.Oper == null)
            {
                return "";
            }
            return Oper.GetSaveScript(m_NodeColumn, m_NodeValue);
        }

        public override string GetScriptForFilter()
        {
            if (this.Oper == null)
            {
                return "";
            }
            return Oper.GetScriptForFilter(m_NodeColumn, m_NodeValue);
        }

        /// <summary>
        /// Answer that this is not a normal node, this method will turn this
        /// node to a FilterAndOrNode node, and then add a node to it.
        /// </summary>
        /// <param name="newNode"></param>
        /// <returns></returns>
        public override FilterNode AddChild(FilterNode newNode)
        {
            // Replacing first takes this node out of its parent before it is added under the new
            // group. The new and group then holds this node followed by newNode and is returned in
            // this node's place. Needs a non-null ParentNode.
            FilterAndOrNode andOrNode = new FilterAndOrNode();
            ParentNode.ReplaceChildWith(this, andOrNode);
            andOrNode.AddChild(this);
            andOrNode.AddChild(newNode);
            return andOrNode;
        }

        /// <summary>
        /// Clone a new FilterCompareNode
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // Column and operator are cloned and set through their setters, which also rebuild the
            // copy's Text and its validation for the column.
            FilterCompareNode node = (FilterCompareNode)base.Clone();
            if (this.NodeColumn != null)
            {
                node.NodeColumn = (Column)this.NodeColumn.Clone();
            }
            if (this.Oper != null)
            {
                node.Oper = (Oper)this.Oper.Clone();
            }
            node.NodeValue = this.NodeValue;
            return node;
        }

        public override bool Validate()
        {
            // No validation, as when no column has been set, counts as invalid.
            if (m_Validation == null)
            {
                return false;
            }
            else
            {
                return m_Validation.Validate(this);
            }
        }

        /// <summary>
        /// A comparison is a leaf, counted as one level by the and/or groups above it.
        /// </summary>
        public override int Depth()
        {
            return 1;
        }
        
    }
}
