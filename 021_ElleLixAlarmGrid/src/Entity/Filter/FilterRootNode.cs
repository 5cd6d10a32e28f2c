/*
 * Serves as the named top of a filter tree, holding at most one child: a comparison or an and/or
 * group. Validation, depth and each script pass straight to that child. An empty root is valid,
 * has depth 0 and yields empty text.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace ElleLix.AlarmGrid.Entity.Filter
{
    public class FilterRootNode : FilterNode
    {
        /// <summary>
        /// Create a empty FilterRoot without child.
        /// </summary>
        public FilterRootNode()
        {
        }

        private FilterNode m_ChildNode;
        public FilterNode ChildNode
        {
            get
            {
                return m_ChildNode;
            }
            set
            {
                m_ChildNode = value;
            }
        }
        #region overide for FilterTree
        /// <summary>
        /// The first node added becomes the child, and later nodes go to that child's AddChild. A
        /// comparison child then wraps itself and the new node in an and group that replaces it
        /// here, while a group child simply takes the node in. Returns the root in every case.
        /// </summary>
        public override FilterNode AddChild(FilterNode newNode)
        {
            if (m_ChildNode == null)
            {
                m_ChildNode = newNode;
                newNode.ParentNode = this;
                Nodes.Add(newNode);
            }
            else
            {
                m_ChildNode.AddChild(newNode);
            }
            return this;
        }

        public override FilterNode RemoveChild(FilterNode childNode)
        {
            // Only the current child can be removed; any other node is returned unchanged and the
            // root keeps its child.
            if (m_ChildNode == childNode)
            {
                // Off whichever collection shows it: the editor's tree view takes the root's child
                // into its own nodes.
                childNode.Remove();
                childNode.ParentNode = null;
                m_ChildNode = null;
                return this;
            }
            return childNode;
        }

        public override FilterNode ReplaceChildWith(FilterNode currentNode, FilterNode newNode)
        {
            // The removal has to come first: AddChild stores a node only while the root is empty
            // and would otherwise pass it to the old child. Returns whichever child the root holds
            // afterwards.
            if (ContainsNode(currentNode) && !ContainsNode(newNode))
            {
                RemoveChild(currentNode);
                AddChild(newNode);
            }
            return m_ChildNode;
        }

        #endregion

        public override bool Validate()
        {
            // An empty root is a valid filter with no conditions.
            if (ChildNode == null)
            {
                return true;
            }
            return ChildNode.Validate();
        }

        public override string GetScriptForShow()
        {
            if (ChildNode == null)
            {
                return "";
            }
            return ChildNode.GetScriptForShow();
        }

        public override string GetSQLScript()
        {
            if (ChildNode == null)
            {
                return "";
            }
            return ChildNode.GetSQLScript();
        }

        public override string GetScriptForSave()
        {
            if (ChildNode == null)
            {
                return "";
            }
            return ChildNode.GetScriptForSave();
        }

        public override string GetScriptForFilter()
        {
            if (ChildNode == null)
            {
                return "";
            }
            return ChildNode.GetScriptForFilter();
        }

        public override int Depth()
        {
            if (ChildNode == null)
            {
                return 0;
            }
            return ChildNode.Depth();
        }

        public override object Clone()
        {
            FilterRootNode root = new FilterRootNode();
            root.NodeName = this.NodeName;
            if (ChildNode != null)
            {
                root.AddChild((FilterNode)ChildNode.Clone());
            }
            return root;
        }
    }
}
