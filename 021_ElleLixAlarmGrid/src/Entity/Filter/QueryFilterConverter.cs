/*
 * Translates between alarm query text of the form \\node\provider!group!name and filter trees, in
 * both directions. ConvertQuery parses each query with ConvertOneQuery into EqualTo compare nodes
 * on columns found by GetColumnByname, and joins several queries under one Or node. ConvertFilter
 * goes the other way. It builds a tree from a stored filter, prunes and reshapes it in
 * ConvertFilterTree until no And node directly holds an Or node, checks the shape with
 * isValidQueryTree, and writes it back as text with GetQueries. The column list given to the
 * constructor is the only state, and both directions read it.
 */
using System;
using System.Collections.Generic;
using ElleLix.AlarmGrid.Entity.Configuration;
using ElleLix.AlarmGrid.Common.Constants;
using ElleLix.AlarmGrid.Common.Util;


namespace ElleLix.AlarmGrid.Entity.Filter
{
    public class QueryFilterConverter
    {

        /// <summary>
        /// Held as given rather than copied, and shared with the caller; every column lookup and
        /// the tree factory read it.
        /// </summary>
        private List<ElleLix.AlarmGrid.Entity.Configuration.Column> m_columnlist;

        public QueryFilterConverter(List<ElleLix.AlarmGrid.Entity.Configuration.Column> columnlist)
        {
            m_columnlist = columnlist;
        }

        /// <summary>
        /// A lone query is not blank-checked, so a blank one becomes a Provider compare node with
        /// an empty value. With several queries, blank ones are skipped and the rest go under one
        /// Or node, giving Root → Or → [q1, q2].
        /// </summary>
        public FilterRootNode ConvertQuery(string querys)
        {
            string[] querylist = querys.SplitQuerys();
            FilterRootNode rootnode = new FilterRootNode();
            if (querylist.Length == 1)
            {
                rootnode.AddChild(ConvertOneQuery(querylist[0]));
            }
            else
            {
                FilterAndOrNode orandor = new FilterAndOrNode();
                orandor.Oper = new AndOrOper(ElleLix.AlarmGrid.Common.Constants.FilterOperator.Or);
                for (int i = 0 ;i< querylist.Length; i++)
                {
                    if (querylist[i].Trim() != "")
                        orandor.AddChild(ConvertOneQuery(querylist[i]));
                }
                rootnode.AddChild(orandor);
            }

            return rootnode;
        }

        /// <summary>
        /// Stops at the first non-blank query that ValidateQuery rejects, and blank queries count
        /// as valid. ValidateQuery parses the same way as ConvertOneQuery but returns false where
        /// that method throws.
        /// </summary>
        public bool ValidateQueries(string querys)
        {
            string[] querylist = querys.SplitQuerys();
            for(int i = 0; i < querylist.Length; i++)
            {
                if (querylist[i].Trim() != "")
                {
                    if (!ValidateQuery(querylist[i]))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Parses in the same order as ConvertOneQuery: an optional \\node ended by the next
        /// backslash, then \provider ended by the first '!', then !group with an optional !name.
        /// Bare text with neither character passes as a provider. 'prov!grp' fails: it has a '!'
        /// but no leading backslash, so provider stays empty.
        /// </summary>
        private bool ValidateQuery(string query)
        {
            string node = "";
            string provider = "";
            string group = "";
            string alarmname = "";
            string s = query;
            if (s.IndexOf("\\") < 0 && s.IndexOf("!") < 0)
            {
                return true;
            }
            // Without a backslash after the node name, IndexOf would give -1. Returning false here
            // covers the input on which ConvertOneQuery's Substring throws.
            if (s.StartsWith("\\\\"))
            {
                s = s.Substring(2);
                if (s.IndexOf("\\") < 0)
                    return false;
                node = s.Substring(0, s.IndexOf("\\"));
                s = s.Substring(node.Length);
            }
            if (s.StartsWith("\\"))
            {
                s = s.Substring(1);
                if (s.IndexOf("!") < 0)
                    return false;
                provider = s.Substring(0, s.IndexOf("!"));
                s = s.Substring(provider.Length);
            }
            if (s.StartsWith("!"))
            {
                s = s.Substring(1);
                if (s.IndexOf("!") > 0)
                {
                    group = s.Substring(0, s.IndexOf("!"));
                    s = s.Substring(group.Length);
                    if (s.Length > 0)
                        alarmname = s.Substring(1);
                }
                else
                {
                    if (s.Length > 0)
                        group = s.Substring(0);
                }
            }

            // Node and alarm name are optional, but any query that uses a backslash or '!' needs
            // both a provider and a group.
            if (provider.Trim() == "" || group.Trim() == "")
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Example: '\\srv\prov!grp!alarm' strips to 'srv\prov!grp!alarm' and takes node 'srv'.
        /// That leaves '\prov!grp!alarm' for provider 'prov', then group 'grp' and alarmname
        /// 'alarm'. The result is four EqualTo compare nodes under one FilterAndOrNode; an empty
        /// node or name field adds no compare node.
        /// </summary>
        private FilterNode ConvertOneQuery(string query)
        {
            string node = "";
            string provider = "";
            string group = "";
            string alarmname = "";
            string s = query;

            // Bare text becomes a single Provider EqualTo compare node with no and/or wrapper, the
            // form that isValidHotBackQueryNode accepts and GetHotBackUpQuery writes back.
            if (s.IndexOf("\\")<0 && s.IndexOf("!")<0)
            {
                FilterCompareNode providerlikenode = new FilterCompareNode(GetColumnByname("Provider"));
                providerlikenode.Oper.Operator = FilterOperator.EqualTo;
                providerlikenode.NodeValue = s.Trim();
                return providerlikenode;
            }
            // These steps do not check that the ending separator exists. When it is missing,
            // IndexOf returns -1 and Substring throws ArgumentOutOfRangeException, so text should
            // pass ValidateQuery first.
            if (s.StartsWith("\\\\"))
            {
                s = s.Substring(2);
                node = s.Substring(0, s.IndexOf("\\"));
                s = s.Substring(node.Length);
            }
            if (s.StartsWith("\\"))
            {
                s = s.Substring(1);
                provider = s.Substring(0, s.IndexOf("!"));
                s = s.Substring(provider.Length);
            }
            if (s.StartsWith("!"))
            {
                s = s.Substring(1);
                if (s.IndexOf("!") > 0)
                {
                    group = s.Substring(0, s.IndexOf("!"));
                    s = s.Substring(group.Length);
                    alarmname = s.Substring(1);
                }
                else
                {
                    group = s.Substring(0);
                }
            }
            // Reached by text such as '!grp', which sets a group but leaves the provider empty.
            if (provider.Trim() == "" || group.Trim() == "")
            {
                throw new Exception("Invalid query string.");
            }

            FilterAndOrNode andornode = new FilterAndOrNode(); 
            FilterCompareNode compnode;

            if (node.Trim() != "")
            {
                compnode = new FilterCompareNode(GetColumnByname("Node"));
                compnode.NodeValue = node.Trim();
                compnode.Oper = new Oper(FilterOperator.EqualTo);
                andornode.AddChild(compnode);
            }
            if (provider.Trim() != "")
            {
                compnode = new FilterCompareNode(GetColumnByname("Provider"));
                compnode.NodeValue = provider.Trim();
                compnode.Oper = new Oper(FilterOperator.EqualTo);
                andornode.AddChild(compnode);
            }
            if (group.Trim() != "")
            {
                compnode = new FilterCompareNode(GetColumnByname("Group"));
                compnode.NodeValue = group.Trim();
                compnode.Oper = new Oper(FilterOperator.EqualTo);
                andornode.AddChild(compnode);
            }
            if (alarmname.Trim() != "")
            {
                compnode = new FilterCompareNode(GetColumnByname("Name"));
                compnode.NodeValue = alarmname.Trim();
                compnode.Oper = new Oper(FilterOperator.EqualTo);
                andornode.AddChild(compnode);
            }

            return andornode;
        }

        /// <summary>
        /// Linear, case-insensitive search that returns the first match, or null when no column has
        /// that name.
        /// </summary>
        private ElleLix.AlarmGrid.Entity.Configuration.Column GetColumnByname(string columnname)
        {
            foreach (ElleLix.AlarmGrid.Entity.Configuration.Column col in m_columnlist)
            {
                if (string.Compare(col.ColumnName , columnname, true) == 0)
                {
                    return col;
                }

            }
            return null;
        }

        /// <summary>
        /// The tree comes from FilterNodeFactory using the filter's name and criteria, and a shape
        /// that fails validation yields an empty string. Example: Provider = p AND Group = g AND
        /// Severity &gt; 3 loses its Severity leaf in ConvertFilterTree; if the rest passes
        /// validation, it is written as '\p!g'.
        /// </summary>
        public string ConvertFilter(ElleLix.AlarmGrid.Entity.Configuration.Filter filter)
        {
            FilterRootNode root = FilterNodeFactory.CreateInstance().GetFilterNode(filter.FilterName, filter.FilterCriteria, m_columnlist);
            root = ConvertFilterTree(root);
            if (isValidQueryTree(root))
                return GetQueries(root);
            else
                return "";
        }

        /// <summary>
        /// ConvertFilterTree returns the very root it receives, so this check prunes and reshapes
        /// the caller's tree.
        /// </summary>
        public bool ValidateFilter(FilterRootNode root)
        {
            root = ConvertFilterTree(root);
            return isValidQueryTree(root);
        }


        public bool ValidateFilter(ElleLix.AlarmGrid.Entity.Configuration.Filter filter)
        {
            FilterRootNode root = FilterNodeFactory.CreateInstance().GetFilterNode(filter.FilterName, filter.FilterCriteria, m_columnlist);
            return ValidateFilter(root);
        }

        /// <summary>
        /// Leaves are gathered first and removed afterwards, so no child list changes while
        /// GetAllRemoveLeafNode walks it. Each loop pass then distributes And over Or. MergeLayer
        /// handles same-operator nesting and drops empty and/or nodes, and MergeNode drops
        /// duplicate compare nodes.
        /// </summary>
        private FilterRootNode ConvertFilterTree(FilterRootNode root)
        {
            List<FilterNode> removelist = new List<FilterNode>();
            GetAllRemoveLeafNode(root, removelist);

            foreach (FilterNode node in removelist)
            {
                node.ParentNode.RemoveChild(node);
            }


            // ExchangeLayer handles only the first Or child of each And node per pass, so several
            // Or operands need several passes; the loop ends when none remain.
            while(NeedExchangeLayer(root))
            {
                ExchangeLayer(root);
                MergeLayer(root);
                MergeNode(root);
            }

            return root;            
        }

        /// <summary>
        /// Marks compare nodes that query text cannot express: any column other than node,
        /// provider, group or name, and a name comparison that does not use EqualTo. Node, provider
        /// and group comparisons are kept whatever their operator; isValidQueryNode rejects the
        /// non-EqualTo ones later.
        /// </summary>
        private void GetAllRemoveLeafNode(FilterNode node, List<FilterNode> removelist)
        {
            if (node.GetType() == typeof(FilterCompareNode))
            {
                FilterCompareNode compnode = (FilterCompareNode)node;
                string columnname = compnode.NodeColumn.ColumnName;
                // Only those node, provider, group, and name can be converted. 
                if (string.Compare(columnname, "node", true) != 0 && string.Compare(columnname, "provider", true) != 0 && string.Compare(columnname, "group", true) != 0 && string.Compare(columnname, "name",true) != 0)
                {
                    removelist.Add(compnode);
                    return;
                }
                if (string.Compare(columnname, "name", true) == 0 && compnode.Oper.Operator != FilterOperator.EqualTo)
                {
                    removelist.Add(compnode);
                    return ;
                }
            }
            else if (node.GetType() == typeof(FilterRootNode))
            {
                FilterRootNode rootnode = (FilterRootNode)node;
                if (rootnode.ChildNode != null)
                {
                    GetAllRemoveLeafNode(rootnode.ChildNode, removelist);
                }
                return;
            }
            else if (node.GetType() == typeof(FilterAndOrNode))
            {
                FilterAndOrNode andornode = (FilterAndOrNode)node;
                foreach (FilterNode childnode in andornode.ChildNodes)
                {
                    // Children are visited only when this and/or node has a ParentNode; otherwise
                    // none of its leaves are marked.
                    if (node.ParentNode != null)
                    {
                        GetAllRemoveLeafNode(childnode, removelist);
                    }
                }
            }
        }

        /// <summary>
        /// Distributes an And node over its first Or child. A clone of the Or replaces the And in
        /// its parent, and each branch of the clone receives, through AddMergeNode, its own clones
        /// of the And's other operands. So A AND (B OR C) AND D becomes (B with A, D) OR (C with A,
        /// D). Other nodes are only recursed into.
        /// </summary>
        private void ExchangeLayer(FilterNode node)
        {
            FilterAndOrNode orandor = null;
            if (node.GetType() == typeof(FilterAndOrNode))
            {
                FilterAndOrNode andornode = (FilterAndOrNode)node;
                if (andornode.Oper.Operator == FilterOperator.And)
                {
                    orandor = GetFirstOrNode(andornode);
                    if (orandor != null)
                    {
                        FilterNode parentnode = node.ParentNode;
                        FilterAndOrNode newnode = (FilterAndOrNode)orandor.Clone();
                        parentnode.ReplaceChildWith(andornode, newnode);
                        List<FilterNode> othernodes = andornode.ChildNodes;
                        othernodes.Remove(orandor);
                        if (newnode.ChildNodes.Count > 0)
                        {

                            for (int i = newnode.ChildNodes.Count - 1; i >=0 ; i--)
                            {
                                FilterNode child = newnode.ChildNodes[i];
                                // Each branch gets a fresh set of clones, so no node instance sits
                                // under two parents.
                                List<FilterNode> merge = new List<FilterNode>();
                                foreach (FilterNode mergenode in othernodes)
                                {
                                    merge.Add((FilterNode)mergenode.Clone());
                                }
                                child.AddMergeNode(merge);
                            }
                        }

                        // Recursing into the new branches lets an Or that now sits under an And
                        // there be exchanged in the same pass.
                        if (orandor.ChildNodes.Count > 0)
                        {
                            for (int i = newnode.ChildNodes.Count - 1; i >= 0; i--)
                            {
                                FilterNode childnode = newnode.ChildNodes[i];
                                ExchangeLayer(childnode);
                            }
                        }
                        return;
                    }
                }

                // Walked from the end because an exchange replaces the visited child in this same
                // list.
                for (int i = andornode.ChildNodes.Count - 1; i >= 0; i--)
                {
                    FilterNode childnode = andornode.ChildNodes[i];
                    ExchangeLayer(childnode);
                }
            }
            else if (node.GetType() == typeof(FilterRootNode))
            {
                FilterRootNode rootnode = (FilterRootNode)node;
                if (rootnode.ChildNode != null)
                {
                    ExchangeLayer(rootnode.ChildNode);
                }   
            }

        }

        /// <summary>
        /// Returns true when an And node reachable through and/or nodes has a direct Or child;
        /// compare nodes and an empty root give false.
        /// </summary>
        private bool NeedExchangeLayer(FilterNode node)
        {
            
            bool result = false;
            FilterAndOrNode orandor = null;
            if (node.GetType() == typeof(FilterAndOrNode))
            {
                FilterAndOrNode andornode = (FilterAndOrNode)node;

                if (andornode.Oper.Operator == FilterOperator.And)
                {
                    orandor = GetFirstOrNode(andornode);
                    if (orandor != null)
                        result = true;
                }
                
                if (!result)
                {
                    foreach (FilterNode childnode in andornode.ChildNodes)
                    {
                        if (NeedExchangeLayer(childnode))
                        {
                            result = true;
                            break;
                        }
                    }
                }

            }
            else if (node.GetType() == typeof(FilterRootNode))
            {
                FilterRootNode rootnode = (FilterRootNode)node;
                if (rootnode.ChildNode != null)
                {
                    return NeedExchangeLayer(rootnode.ChildNode);
                }
            }
            return result;
            
        }

        /// <summary>
        /// A childless and/or node removes itself from its parent. Otherwise, each and/or child
        /// with the same operator is passed to AddMergeChild before the recursion.
        /// </summary>
        private void MergeLayer(FilterNode node)
        {
            if (node.GetType() == typeof(FilterRootNode))
            {
                FilterRootNode rootnode = (FilterRootNode)node;
                if (rootnode.ChildNode != null)
                {
                    MergeLayer(rootnode.ChildNode);
                }
            }
            else if (node.GetType() == typeof(FilterAndOrNode))
            {
                FilterAndOrNode andornode = (FilterAndOrNode)node;
                if (andornode.ChildNodes.Count == 0)
                {
                    // If this empties the root, isValidQueryTree later rejects the tree, since it
                    // requires a child under the root.
                    andornode.ParentNode.RemoveChild(andornode);
                    return;
                }
            

                //Copy all third level detail to second level
                if (andornode.ChildNodes.Count > 0)
                {
                    for (int i = andornode.ChildNodes.Count - 1; i >= 0; i--)
                    {
                        FilterNode detailchild = andornode.ChildNodes[i];
                        if (detailchild.GetType() == typeof(FilterAndOrNode))
                        {
                            if (detailchild.Oper.Operator == andornode.Oper.Operator)
                            {
                                andornode.AddMergeChild(detailchild);
                            }
                        }
                    }
                }


                if (andornode.ChildNodes.Count > 0)
                {
                    // Walked backwards, because a child that is empty removes itself from this
                    // list during the recursive call.
                    for (int i = andornode.ChildNodes.Count - 1; i >= 0; i--)
                    {
                        FilterNode childnode = andornode.ChildNodes[i];
                        MergeLayer(childnode);
                    }
                }
            
            }

        }

        /// <summary>
        /// Works bottom-up: nested and/or children are handled first. Then compare-node children
        /// are grouped by column, and a node whose NodeName has already appeared in its column is
        /// removed. Scanning from the end keeps the indices valid during removal and keeps the last
        /// occurrence, so [Provider p, Group g, Provider p] loses its first Provider node.
        /// </summary>
        private void MergeNode(FilterNode node)
        {
            if (node.GetType() == typeof(FilterRootNode))
            {
                FilterRootNode rootnode = (FilterRootNode)node;
                if (rootnode.ChildNode != null)
                {
                    MergeNode(rootnode.ChildNode);
                }
            }
            else if (node.GetType() == typeof(FilterAndOrNode))
            {
                FilterAndOrNode andornode = (FilterAndOrNode)node;

                //Make sure the first level node already been generated.
                if (andornode.ChildNodes.Count > 0)
                {
                    for (int i = andornode.ChildNodes.Count - 1; i >= 0; i--)
                    {
                        FilterNode child = andornode.ChildNodes[i];
                        if (child.GetType() == typeof(FilterAndOrNode))
                        {
                            MergeNode(child);
                        }
                    }
                }


                // The lists are local to this node, so only siblings are compared, and columns
                // other than these four are left alone.
                List<FilterCompareNode> nodelist = new List<FilterCompareNode>();
                List<FilterCompareNode> providerlist = new List<FilterCompareNode>();
                List<FilterCompareNode> grouplist = new List<FilterCompareNode>();
                List<FilterCompareNode> alarmnamelist = new List<FilterCompareNode>();
                if (andornode.ChildNodes.Count > 0)
                {
                    for (int i = andornode.ChildNodes.Count - 1; i >= 0; i--)
                    {
                        FilterNode child = andornode.ChildNodes[i];
                        if (child.GetType() == typeof(FilterCompareNode))
                        {
                            FilterCompareNode compnode = (FilterCompareNode)child;
                            string columnname = compnode.NodeColumn.ColumnName;
                            if (string.Compare(columnname, "node", true) == 0)
                            {
                                RemoveExistNode(nodelist, compnode);
                            }
                            else if (string.Compare(columnname, "provider", true) == 0)
                            {
                                RemoveExistNode(providerlist, compnode);
                            }
                            else if (string.Compare(columnname, "group", true) == 0)
                            {
                                RemoveExistNode(grouplist, compnode);
                            }
                            else if (string.Compare(columnname, "name", true) == 0)
                            {
                                RemoveExistNode(alarmnamelist, compnode);
                            }

                        }

                    }

                }


            }
        }

        /// <summary>
        /// Removes the node from its parent when the list already holds one with the same NodeName;
        /// otherwise records it as the one kept.
        /// </summary>
        private void RemoveExistNode(List<FilterCompareNode> nodelist, FilterCompareNode node)
        {
            if (NodeExist(nodelist, node))
            {
                node.ParentNode.RemoveChild(node);
            }
            else
            {
                nodelist.Add(node);
            }
        }

        /// <summary>
        /// Matches on NodeName alone, which is why callers keep one list per column.
        /// </summary>
        private bool NodeExist(List<FilterCompareNode> nodelist, FilterCompareNode node)
        {
            foreach (FilterCompareNode compnode in nodelist)
            {
                if (compnode.NodeName == node.NodeName)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the first direct child that is an Or and/or node, or null; grandchildren are not
        /// searched.
        /// </summary>
        private FilterAndOrNode GetFirstOrNode(FilterAndOrNode node)
        {
            foreach (FilterNode childnode in node.ChildNodes)
            {
                if (childnode.GetType() == typeof(FilterAndOrNode))
                {
                    FilterAndOrNode orandor = (FilterAndOrNode)childnode;
                    if (orandor.Oper.Operator == FilterOperator.Or)
                        return orandor;
                }
            }
            return null;
        }


        /// <summary>
        /// Accepts the three shapes that GetQueries writes. The first is an And node (root depth
        /// exactly 2) that isValidQueryNode accepts. The second is an Or node of depth at most 3
        /// whose children are such And nodes or provider EqualTo compare nodes. The third is a
        /// single provider EqualTo compare node. An empty root or any other operator fails.
        /// </summary>
        private bool isValidQueryTree(FilterRootNode root)
        {
            if (root.ChildNode == null)
                return false;
            if (root.ChildNode.GetType() == typeof(FilterAndOrNode))
            {
                FilterAndOrNode andornode = (FilterAndOrNode)(root.ChildNode);
                if (andornode.Oper.Operator == FilterOperator.And)
                {
                    if (root.Depth() != 2)
                        return false;
                    return isValidQueryNode(andornode);
                }
                if (andornode.Oper.Operator == FilterOperator.Or)
                {
                    if (andornode.Depth() > 3)
                        return false;
                    foreach (FilterNode childnode in andornode.ChildNodes)
                    {
                        if (childnode.GetType() == typeof(FilterAndOrNode))
                        {
                            // An and/or child of the Or must be an And; an Or directly under an Or
                            // fails.
                            if (childnode.Oper.Operator != FilterOperator.And)
                                return false;
                            if (!isValidQueryNode((FilterAndOrNode)childnode))
                                return false;
                        }
                        else
                        {
                            if (!isValidHotBackQueryNode(childnode))
                                return false;
                        }
                    }
                    return true;
                }
            }
            else
            {
                return isValidHotBackQueryNode(root.ChildNode);
            }
            return false;

        }
        
        /// <summary>
        /// True only for a provider compare node that uses EqualTo, which is the node
        /// ConvertOneQuery makes from bare text.
        /// </summary>
        private bool isValidHotBackQueryNode(FilterNode node)
        {
            if (node.GetType() == typeof(FilterCompareNode))
            {
                FilterCompareNode comparenode = (FilterCompareNode)node;
                if (string.Compare(comparenode.NodeColumn.ColumnName, "provider", true) == 0 && comparenode.Oper.Operator == FilterOperator.EqualTo)
                    return true;

            }
            return false;
        }

        /// <summary>
        /// Mirrors ConvertOneQuery's rules: every child uses EqualTo, with at most one node,
        /// exactly one provider, exactly one group and at most one name comparison. So And[provider
        /// p, provider q, group g] fails. Each child is cast to FilterCompareNode, so only compare
        /// children are expected.
        /// </summary>
        private bool isValidQueryNode(FilterAndOrNode andornode)
        {
            List<FilterCompareNode> nodelist = new List<FilterCompareNode>();
            List<FilterCompareNode> providerlist = new List<FilterCompareNode>();
            List<FilterCompareNode> grouplist = new List<FilterCompareNode>();
            List<FilterCompareNode> alarmnamelist = new List<FilterCompareNode>();
            foreach (FilterNode node in andornode.ChildNodes)
            {
                FilterCompareNode compnode = (FilterCompareNode)node;
                if (node.Oper.Operator != FilterOperator.EqualTo)
                    return false;

                string columnname = compnode.NodeColumn.ColumnName;
                if (string.Compare(columnname, "node", true) == 0)
                {
                    nodelist.Add(compnode);
                }
                else if (string.Compare(columnname, "provider", true) == 0)
                {
                    providerlist.Add(compnode);
                }
                else if (string.Compare(columnname, "group", true) == 0)
                {
                    grouplist.Add(compnode);
                }
                else if (string.Compare(columnname, "name", true) == 0)
                {
                    alarmnamelist.Add(compnode);
                }
            }
            if (nodelist.Count > 1 || providerlist.Count != 1 || grouplist.Count != 1 || alarmnamelist.Count > 1)
                return false;

            return true;
        }

        /// <summary>
        /// Under an Or node, And children go through GetQuery and compare children through
        /// GetHotBackUpQuery, each followed by one space. So Or[And(provider p, group g), provider
        /// q] gives '\p!g q ' with a trailing space. And/or children that are not And are skipped.
        /// </summary>
        private string GetQueries(FilterRootNode root)
        {
            if (root.ChildNode == null)
                return "";
            if (root.ChildNode.GetType() == typeof(FilterAndOrNode))
            {
                FilterAndOrNode andornode = (FilterAndOrNode)(root.ChildNode);
                if (andornode.Oper.Operator == FilterOperator.And)
                {
                    return GetQuery((FilterAndOrNode)andornode);
                    
                }
                if (andornode.Oper.Operator == FilterOperator.Or)
                {
                    string result = "";
                    foreach (FilterNode childnode in andornode.ChildNodes)
                    {
                        if (childnode.GetType() == typeof(FilterAndOrNode))
                        {
                            if (childnode.Oper.Operator == FilterOperator.And)
                            {
                                result = result + GetQuery((FilterAndOrNode)childnode) + " ";
                            }
                            continue;
                        }
                        else
                        {
                            result = result + GetHotBackUpQuery((FilterCompareNode)childnode) + " ";
                        }
                    }
                    return result;
                }
            }
            else if (root.ChildNode.GetType() == typeof(FilterCompareNode))
            {
                FilterCompareNode comparenode = (FilterCompareNode)(root.ChildNode);
                return GetHotBackUpQuery(comparenode); 
            }
            return "";
        }

        /// <summary>
        /// Only a provider EqualTo comparison has a bare-text form; anything else yields an empty
        /// string.
        /// </summary>
        private string GetHotBackUpQuery(FilterCompareNode comparenode)
        {
            if (string.Compare(comparenode.NodeColumn.ColumnName, "provider", true) == 0 && comparenode.Oper.Operator == FilterOperator.EqualTo)
                return comparenode.NodeValue;
            return "";
        }

        /// <summary>
        /// Writes \\node, \provider, !group and !name in that fixed order whatever the child order.
        /// Each part appears only when its column has a comparison, and only the first comparison
        /// per column is used. Node srv, Provider p, Group g and Name a give '\\srv\p!g!a'; a
        /// provider and group alone give '\p!g'.
        /// </summary>
        private string GetQuery(FilterAndOrNode andornode)
        {

            List<FilterCompareNode> nodelist = new List<FilterCompareNode>();
            List<FilterCompareNode> providerlist = new List<FilterCompareNode>();
            List<FilterCompareNode> grouplist = new List<FilterCompareNode>();
            List<FilterCompareNode> alarmnamelist = new List<FilterCompareNode>();
            string result;
            foreach (FilterNode node in andornode.ChildNodes)
            {
                FilterCompareNode compnode = (FilterCompareNode)node;

                string columnname = compnode.NodeColumn.ColumnName;
                if (string.Compare(columnname, "node", true) == 0)
                {
                    nodelist.Add(compnode);
                }
                else if (string.Compare(columnname, "provider", true) == 0)
                {
                    providerlist.Add(compnode);
                }
                else if (string.Compare(columnname, "group", true) == 0)
                {
                    grouplist.Add(compnode);
                }
                else if (string.Compare(columnname, "name", true) == 0)
                {
                    alarmnamelist.Add(compnode);
                }
            }

            result = "";
            // The literal is two backslash characters, the prefix that ConvertOneQuery strips.
            if (nodelist.Count > 0)
                result = result + "\\\\" + nodelist[0].NodeValue;
            if (providerlist.Count > 0)
                result = result + "\\" + providerlist[0].NodeValue;
            if (grouplist.Count > 0)
                result = result + "!" + grouplist[0].NodeValue;
            if (alarmnamelist.Count > 0)
                result = result + "!" + alarmnamelist[0].NodeValue;
            return result;
        }

    }
}
