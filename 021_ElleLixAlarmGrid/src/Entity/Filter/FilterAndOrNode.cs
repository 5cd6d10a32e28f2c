/*
 * Models an and/or group in the filter tree: a node whose operator joins two or more child filter
 * nodes. Children are kept in ChildNodes and mirrored in the displayed Nodes collection. Each
 * child's ParentNode points back here, so all three have to change together. Adding, merging,
 * removing and replacing children keep the tree compact: a group left with one child is replaced
 * by that child, and a group left empty removes itself from its parent. The script methods hand
 * the child list to the AndOrOper to build SQL, display, save and grid-filter text.
 */
using System;
using System.Windows.Forms;
using ElleLix.AlarmGrid.Common.Constants;
using ElleLix.AlarmGrid.Common.Util;
using ElleLix.AlarmGrid.Entity.Configuration;

namespace ElleLix.AlarmGrid.Entity.Filter
{
    public class FilterAndOrNode : FilterNode
    {
        /// <summary>
        /// Child nodes.
        /// For node name usage:
        /// "and" indicate the node is an and node.
        /// "or" indicate the node is an or node;
        /// </summary>
        public System.Collections.Generic.List<FilterNode> ChildNodes
        {
            get
            {
                return m_ChildNodes;
            }
            set
            {
                this.m_ChildNodes = value;
            }
        }

        private System.Collections.Generic.List<FilterNode> m_ChildNodes =
            new System.Collections.Generic.List<FilterNode>();
        /// <summary>
        /// Answer a new FilterAndOrNode node with operator and.
        /// </summary>
        public FilterAndOrNode()
        {
            // Every new group starts as an and node; the Oper setter also gives it its name and
            // icon.
            this.Oper = new AndOrOper(FilterOperator.And);
        }

        public override Oper Oper
        {
            get
            {
                return base.Oper;
            }
            set
            {
                // Setting the operator also renames the node to the operator's description and
                // picks icon 1 for And and icon 2 for any other operator.
                base.Oper = value;
                NodeName = EnumDescriptionAttribute.GetEnumNameValue(value.Operator).Description;
                if (this.Oper.Operator == FilterOperator.And)
                {
                    ImageIndex = 1;
                    SelectedImageIndex = 1;
                }
                else
                {
                    ImageIndex = 2;
                    SelectedImageIndex = 2;
                }
            }
        }

        #region implement for FilterTree
        /// <summary>
        /// A node already in ChildNodes is ignored, so adding it twice leaves one copy. Returns
        /// this group, the node that now holds the child.
        /// </summary>
        public override FilterNode AddChild(FilterNode newNode)
        {
            if (!ChildNodes.Contains(newNode))
            {
                ChildNodes.Add(newNode);
                Nodes.Add(newNode);
                newNode.ParentNode = this;
            }
            return this;
        }

        /// <summary>
        /// Merges only an exact FilterAndOrNode with the same operator, moving its children in, so
        /// adding the and group {c, d} to the and group {a, b} gives {a, b, c, d} rather than a
        /// nested group. A group with the other operator, a subclass or a leaf is added as one
        /// child.
        /// </summary>
        public override FilterNode AddMergeChild(FilterNode newNode)
        {
            if (newNode.GetType() == typeof(FilterAndOrNode))
            {
                FilterAndOrNode andOrNode = (FilterAndOrNode)newNode;
                if (andOrNode.Oper.Operator == this.Oper.Operator)
                {
                    Mearge(andOrNode);
                    return this;
                }
            }
            return AddChild(newNode);
        }

        /// <summary>
        /// After removal, a group with two or more children stays and returns itself. With one
        /// child left, that child takes this group's place in the parent; with none left, the group
        /// removes itself from its parent, which may then shrink in turn. Both of these paths need
        /// a non-null ParentNode and return the parent, or whatever the parent's RemoveChild
        /// returns. Example: removing b from {a, b} puts a where the group was.
        /// </summary>
        public override FilterNode RemoveChild(FilterNode childNode)
        {
            ChildNodes.Remove(childNode);
            Nodes.Remove(childNode);
            if (ChildNodes.Count <= 1)
            {
                // Both collections are emptied before the last child is handed on, so that
                // survivor belongs only to its new parent.
                Nodes.Clear();
                System.Collections.Generic.List<FilterNode> nodes = ChildNodes;
                ChildNodes = new System.Collections.Generic.List<FilterNode>();
                FilterNode thenode = nodes.Count > 0 ? nodes[0] : null;
                FilterNode parent;
                if (thenode != null)
                {
                    parent = ParentNode;
                    thenode.ParentNode = null;
                    ParentNode.ReplaceChildWith(this, thenode);
                    ParentNode = null;
                    return parent;
                }
                else
                {
                    parent = ParentNode.RemoveChild(this);
                    ParentNode = null;
                    return parent;
                }
                
            }
            else
            {
                return this;
            }
        }

        /// <summary>
        /// Adds the new child before removing the old one, so a two-child group goes to three and
        /// back to two instead of collapsing in RemoveChild. The new child is appended at the end,
        /// not at the old child's position. Returns newNode when the swap happens and currentNode
        /// when ContainsNode rules it out.
        /// </summary>
        public override FilterNode ReplaceChildWith(FilterNode currentNode, FilterNode newNode)
        {
            if (ContainsNode(currentNode) && !ContainsNode(newNode))
            {
                AddChild(newNode);
                RemoveChild(currentNode);
                return newNode;
            }
            return currentNode;
        }
#endregion
        /// <summary>
        /// Deep copy: each child is cloned and added through AddChild, so the copies get new
        /// ParentNode links and display entries under the new group.
        /// </summary>
        public override object Clone()
        {
            FilterAndOrNode andorNode = new FilterAndOrNode();
            andorNode.NodeName = this.NodeName;
            andorNode.ChildNodes = new System.Collections.Generic.List<FilterNode>();
            andorNode.Oper = new AndOrOper(this.Oper.Operator);
            foreach (FilterNode childnode in this.ChildNodes)
            {
                andorNode.AddChild((FilterNode)childnode.Clone());
            }
            return andorNode;
        }

        /// <summary>
        /// Moves each child of newNode here through AddChild, which also sets its ParentNode, then
        /// empties newNode's child list.
        /// </summary>
        private void Mearge(FilterAndOrNode newNode)
        {
            foreach (FilterNode childnode in newNode.ChildNodes)
            {
                AddChild(childnode);
            }
            newNode.ChildNodes.Clear();
            newNode = null;
        }

        public override string GetSQLScript()
        {
            return ((AndOrOper)Oper).GetSQLScript(this.ChildNodes);
        }

        public override string GetScriptForShow()
        {
            return ((AndOrOper)Oper).GetShowScript(this.ChildNodes);
        }

        public override string GetScriptForSave()
        {
            return ((AndOrOper)Oper).GetSaveScript(this.ChildNodes);
        }

        public override string GetScriptForFilter()
        {
            return ((AndOrOper)Oper).GetScriptForFilter(this.ChildNodes);
        }

        /// <summary>
        /// A group is valid only with at least two children, each valid in turn. A short group logs
        /// an error with its child count, and the check stops at the first invalid child.
        /// </summary>
        public override bool Validate()
        {         
            if (ChildNodes.Count < 2)
            {
                Common.Log.ILog log = Common.Log.Logger.GetLog();
                log.Error(StringUtil.GetErrorMessage("Error_AndOrNodeChildCount", ChildNodes.Count));
                return false;
            }
            foreach (FilterNode node in ChildNodes)
            {
                if (!node.Validate())
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// One more than the deepest child. Comparisons count 1, so (a or b) and c gives 3, and a
        /// group without children gives 1.
        /// </summary>
        public override int Depth()
        {
            int max = 0;
            foreach (FilterNode node in ChildNodes)
            {
                if (node.Depth() > max)
                {
                    max = node.Depth();
                }
            }
            return max + 1;
        }

    }
}
