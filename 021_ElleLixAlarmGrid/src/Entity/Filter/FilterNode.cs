/*
 * Base node of a filter expression tree, built on WinForms TreeNode, that gives each node a GUID
 * Name and its own ParentNode link apart from TreeNode's parent. The script builders, Validate and
 * Depth return empty text, false or zero here. AddChild, RemoveChild and ReplaceChildWith are
 * hooks whose return value is the node that now stands in the caller's place. AddMergeNode and
 * MoveTo build on these hooks to reshape the tree, wrapping a node in a new FilterAndOrNode when
 * it cannot take the new children itself.
 */
using Constants = ElleLix.AlarmGrid.Common.Constants;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ElleLix.AlarmGrid.Common;
using ElleLix.AlarmGrid.Entity.Configuration;
using ElleLix.AlarmGrid.Common.Exception;

namespace ElleLix.AlarmGrid.Entity.Filter
{
    public abstract class FilterNode : TreeNode
    {
        private Oper m_Oper = null;
        /// <summary>
        /// ContainsNode, IsNodeInTree, MoveTo and Delete walk or use this link rather than
        /// TreeNode.Parent, so it must be kept set for every attached node.
        /// </summary>
        private FilterNode m_ParentNode = null;

        public FilterNode()
        {
            // A fresh GUID gives each node a distinct TreeNode Name.
            Name = Guid.NewGuid().ToString();
        }

        public String NodeName
        {
            get { return Text; }
            set { Text = value; }
        }

        public virtual Oper Oper
        {
            get { return m_Oper; }
            set { m_Oper = value; }
        }

        public FilterNode ParentNode
        {
            get { return m_ParentNode; }
            set { m_ParentNode = value; }
        }

        public virtual String GetSQLScript()
        {
            return "";
        }

        public virtual String GetScriptForShow()
        {
            return "";
        }

        public virtual String GetScriptForSave()
        {
            return "";
        }

        public virtual String GetScriptForFilter()
        {
            return "";
        }

        public virtual FilterNode RemoveChild(FilterNode childNode)
        {
            return this;
        }

        public virtual FilterNode AddChild(FilterNode newNode)
        {
            return this;
        }

        /// <summary>
        /// The base version returns newNode as the node that now sits where the caller was.
        /// </summary>
        public virtual FilterNode ReplaceChildWith(FilterNode currentNode, FilterNode newNode)
        {
            return newNode;
        }

        public virtual FilterNode AddMergeChild(FilterNode newNode)
        {
            return AddChild(newNode);
        }

        /// <summary>
        /// A root or an And node takes newnodes directly. Any other node creates a FilterAndOrNode,
        /// puts it in this node's place under ParentNode, then adds newnodes and this node to it,
        /// so ParentNode must be set on that path. Example: merging [B] into leaf A under root R
        /// gives R holding a new FilterAndOrNode that holds B and A. The return value is whatever
        /// node now occupies this position.
        /// </summary>
        public virtual FilterNode AddMergeNode(List<FilterNode> newnodes)
        {
            // These are exact type checks, so a subclass of FilterRootNode or FilterAndOrNode
            // takes the wrapping path.
            if (GetType() == typeof(FilterRootNode))
            {
                AddNodes(this, newnodes);
                return this;
            }
            if (GetType() == typeof(FilterAndOrNode))
            {
                if (Oper.Operator == Constants.FilterOperator.And)
                {
                    AddNodes(this, newnodes);
                    return this;
                }
            }

            var newOperator = new FilterAndOrNode();
        	ParentNode.ReplaceChildWith(this, newOperator);
            AddNodes(newOperator, newnodes);
            newOperator.AddChild(this);
            return newOperator;
        }

        private void AddNodes(FilterNode node, List<FilterNode> nodelist)
        {
            foreach (FilterNode newNode in nodelist)
            {
                node.AddChild(newNode);
            }
        }

        /// <summary>
        /// A clone is attached instead of this node, so the source stays where it is.
        /// </summary>
        public virtual void CopyTo(FilterNode toNode)
        {
            FilterNode newNode = (FilterNode) Clone();
            toNode.AddChild(newNode);
        }

        /// <summary>
        /// A move into this node's own subtree throws. If the target lies under this node's parent,
        /// or is unrelated, this node is detached and the target merges it in. If the target is an
        /// ancestor, the node that RemoveChild returns merges this node back when the target is no
        /// longer in that node's tree; otherwise the target merges it.
        /// </summary>
        public virtual FilterNode MoveTo(FilterNode toNode)
        {
            if (ContainsNode(toNode))
            {
                throw new MoveNodeToChildException(this, toNode);
            }
            if (ParentNode.ContainsNode(toNode))
            {
                ParentNode.RemoveChild(this);
            }
            else if (toNode.ContainsNode(this))
            {
                FilterNode newNode = ParentNode.RemoveChild(this);
                if (!newNode.IsNodeInTree(toNode))
                    return newNode.AddMergeChild(this);
            }
            else
            {
                ParentNode.RemoveChild(this);
            }

            return toNode.AddMergeChild(this);
        }

        /// <summary>
        /// The walk goes upward from childnode, so the result is true only for proper descendants,
        /// and false for this node itself or for a node without ParentNode. Example: with R above A
        /// above B, R.ContainsNode(B) climbs from B to A to R and returns true.
        /// </summary>
        public bool ContainsNode(FilterNode childnode)
        {
            if (childnode == null)
                return false;
            if (childnode.ParentNode == null)
                return false;

            FilterNode parentNode = childnode;

            while (parentNode.ParentNode != null)
            {
                parentNode = parentNode.ParentNode;
                if (parentNode.Equals(this))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Climbs to the topmost node through ParentNode, then checks whether node is that root or
        /// lies beneath it.
        /// </summary>
        public virtual bool IsNodeInTree(FilterNode node)
        {
            FilterNode rootnode = this;
            while (rootnode.ParentNode != null)
                rootnode = rootnode.ParentNode;

            return rootnode.Equals(node) || rootnode.ContainsNode(node);
        }


        /// <summary>
        /// ParentNode must be set; the parent's RemoveChild decides how the tree is reshaped around
        /// the gap.
        /// </summary>
        public virtual void Delete()
        {
            ParentNode.RemoveChild(this);
        }

        public virtual Boolean Validate()
        {
            return false;
        }

        public override Object Clone()
        {
            return base.Clone();
        }

        public virtual int Depth()
        {
            return 0;
        }
    }
}
