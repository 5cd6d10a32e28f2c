/*
 * Holds a named alarm filter. Its criteria string is parsed by FilterNodeFactory into a tree of
 * root, and/or and compare nodes, built against the current column list. Setting FilterCriteria
 * parses the string and caches two results: the SQL script (FilterValue) and the filter script
 * (FilterScript). Reference handling looks only at compare nodes on the group or name columns. It
 * either collects the references they contain or replaces them with expression values and rebuilds
 * the cached scripts from the changed tree; FilterCriteria itself is left as it was. Columns must
 * be set before the criteria are parsed. The filter is saved as binary (name, then criteria) or as
 * one XML Filter element.
 */
using System;
using System.Collections.Generic;
using ElleLix.Visualization.GraphicLibraryPublic;
using System.Xml.Serialization;
using System.Xml;
using System.Xml.Schema;
using ElleLix.AlarmGrid.Entity.Filter;
using ElleLix.AlarmGrid.UI.Grid.GridManager;
using ElleLix.AlarmGrid.UI.Grid.Properties;

namespace ElleLix.AlarmGrid.Entity.Configuration
{
    [Serializable]
    public class Filter : ICloneable, IXmlSerializable, IDisposable
    {
        private List<Column> m_columns;
        private string m_FilterName;
        private string m_DisplayName;
        public string FilterName
        {
            get { return m_FilterName; }
            set {
                m_FilterName = value;
                // Any casing of "Default" gets a localized display name; any other name becomes
                // the display name as well.
                if (m_FilterName.ToLower() == "Default".ToLower())
                {
                    m_DisplayName = Common.Util.StringUtil.GetLocalizationString("DefaultFilter_DisplayName", new object[0]);
                }
                else
                {
                    m_DisplayName = value;
                }
            }
        }

        public string DisplayName
        {
            get { return m_DisplayName; }
            set { m_DisplayName = value; }
        }

        /// <summary>
        /// Is there any Relative SQL Reference in the filter criteria
        /// </summary>
        /// <returns></returns>
        public bool IsRelativeReference()
        {
            List<string> RefStrs = GetRefStrs();
            if (RefStrs.Count > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Parses the stored FilterCriteria again on each call, so the result reflects the original
        /// criteria, not any replacement made earlier by the Replace methods.
        /// </summary>
        public List<string> GetRefStrs()
        {
            List<string> RefStrs = new List<string>();
            FilterRootNode FilterRootNode = FilterNodeFactory.CreateInstance().GetFilterNode(FilterName, FilterCriteria, m_columns);
            GetNodeRefStrs(FilterRootNode, RefStrs);
            return RefStrs;
        }

        /// <summary>
        /// Walks the tree depth first and collects the reference strings found in group or name
        /// compare nodes into RefStrs.
        /// </summary>
        private void GetNodeRefStrs(FilterNode node, List<string> RefStrs)
        {
            // Dispatches on the exact runtime type, so a node of any other type, including a
            // subclass of these three, is not visited.
            if (node.GetType() == typeof(FilterCompareNode))
            {
                FilterCompareNode compareNode = (FilterCompareNode)node;
                if (string.Compare(compareNode.NodeColumn.ColumnName, "group", true) == 0 || string.Compare(compareNode.NodeColumn.ColumnName, "name", true) == 0)
                {
                    if (ReferenceManager.IsStringContainRef(compareNode.NodeValue))
                    {
                        // Skips adding when the trimmed node value is already present in the list.
                        if (RefStrs.IndexOf(compareNode.NodeValue.Trim()) < 0)
                        {
                            RefStrs.Add(ReferenceManager.GetRefString(compareNode.NodeValue));
                        }
                    }
                }
            }
            else if (node.GetType() == typeof(FilterAndOrNode))
            {
                FilterAndOrNode aNode = (FilterAndOrNode)node;
                foreach (FilterNode childNode in aNode.ChildNodes)
                {
                    GetNodeRefStrs(childNode, RefStrs);
                }
            }
            else if (node.GetType() == typeof(FilterRootNode))
            {
                FilterRootNode rootNode = (FilterRootNode)node;
                if (rootNode.ChildNode != null)
                {
                    GetNodeRefStrs(rootNode.ChildNode, RefStrs);
                }
            }
        }
        /// <summary>
        /// Replace the expression with it's value then replace the script
        /// </summary>
        /// <returns></returns>
        public bool ReplaceSqlScriptExpression(ExpressionData expressData)
        {
            // Works on a freshly parsed tree, fills in references that expressData can resolve,
            // and then rebuilds FilterValue and FilterScript from that tree.
            List<string> RefStrs = new List<string>();
            FilterRootNode FilterRootNode = FilterNodeFactory.CreateInstance().GetFilterNode(FilterName, FilterCriteria, m_columns);
            GetNodeRefStrs(FilterRootNode, RefStrs);
            int oldCnt = RefStrs.Count;
            if (RefStrs.Count > 0)
            {
                //Replace all references value to expression
                ReplaceNodeReference(FilterRootNode, expressData);
                //Replace the script
                m_FilterValue = FilterRootNode.GetSQLScript();
                m_FilterScript = FilterRootNode.GetScriptForFilter();

                RefStrs.Clear();

                //whether script has changed
                GetNodeRefStrs(FilterRootNode, RefStrs);
                // Returns true only if fewer distinct references remain. For example, 2 references
                // before and 1 after gives true; if nothing was resolved, the scripts are still
                // rebuilt but the result is false.
                if (RefStrs.Count < oldCnt)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Resolves references from a whole list of expressions. It returns true when no reference
        /// is left, including when there were none to begin with.
        /// </summary>
        public bool ReplaceSqlScript(List<ExpressionData> expressDataList)
        {
            List<string> RefStrs = new List<string>();
            FilterRootNode FilterRootNode = FilterNodeFactory.CreateInstance().GetFilterNode(FilterName, FilterCriteria, m_columns);
            GetNodeRefStrs(FilterRootNode, RefStrs);
            if (RefStrs.Count > 0)
            {
                ReplaeNodeReference(FilterRootNode, expressDataList);
                m_FilterValue = FilterRootNode.GetSQLScript();
                m_FilterScript = FilterRootNode.GetScriptForFilter();
                RefStrs.Clear();
                GetNodeRefStrs(FilterRootNode, RefStrs);
                // Any reference that is still unresolved makes the result false, even though the
                // cached scripts have already been rebuilt.
                if (RefStrs.Count > 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// Writes the replaced value back into the compare node. This changes only the tree passed
        /// in, not FilterCriteria.
        /// </summary>
        private void ReplaceNodeReference(FilterNode node, ExpressionData expressData)
        {
            if (node.GetType() == typeof(FilterCompareNode))
            {
                FilterCompareNode compareNode = (FilterCompareNode)node;
                if (string.Compare(compareNode.NodeColumn.ColumnName, "group", true) == 0 || string.Compare(compareNode.NodeColumn.ColumnName, "name", true) == 0)
                {
                    if (ReferenceManager.IsStringContainRef(compareNode.NodeValue))
                    {
                        compareNode.NodeValue = ReferenceManager.ReplaceSingleRefString(compareNode.NodeValue, expressData);
                    }
                }
            }
            else if (node.GetType() == typeof(FilterAndOrNode))
            {
                FilterAndOrNode aNode = (FilterAndOrNode)node;
                foreach (FilterNode childNode in aNode.ChildNodes)
                {
                    ReplaceNodeReference(childNode, expressData);
                }
            }
            else if (node.GetType() == typeof(FilterRootNode))
            {
                FilterRootNode rootNode = (FilterRootNode)node;
                if (rootNode.ChildNode != null)
                {
                    ReplaceNodeReference(rootNode.ChildNode, expressData);
                }
            }
        }

        /// <summary>
        /// Same walk as ReplaceNodeReference, but each value is resolved against the full
        /// expression list.
        /// </summary>
        private void ReplaeNodeReference(FilterNode node, List<ExpressionData> expressDataList)
        {
            if (node.GetType() == typeof(FilterCompareNode))
            {
                FilterCompareNode compareNode = (FilterCompareNode)node;
                if (string.Compare(compareNode.NodeColumn.ColumnName, "group", true) == 0 || string.Compare(compareNode.NodeColumn.ColumnName, "name", true) == 0)
                {
                    if (ReferenceManager.IsStringContainRef(compareNode.NodeValue))
                    {
                        compareNode.NodeValue = ReferenceManager.ReplaceRefString(compareNode.NodeValue, expressDataList);
                    }
                }
            }
            else if (node.GetType() == typeof(FilterAndOrNode))
            {
                FilterAndOrNode aNode = (FilterAndOrNode)node;
                foreach (FilterNode childNode in aNode.ChildNodes)
                {
                    ReplaeNodeReference(childNode, expressDataList);
                }
            }
            else if (node.GetType() == typeof(FilterRootNode))
            {
                FilterRootNode rootNode = (FilterRootNode)node;
                if (rootNode.ChildNode != null)
                {
                    ReplaeNodeReference(rootNode.ChildNode, expressDataList);
                }
            }
        }

        /// <summary>
        /// String of filter criteria
        /// </summary>
        private string m_FilterCriteria;
        public string FilterCriteria
        {
            get { return m_FilterCriteria; }
            set
            {
                try
                {
                    // Parses first and assigns m_FilterCriteria only after parsing succeeds, so a
                    // bad string never becomes the stored criteria.
                    FilterRootNode filterNode = FilterNodeFactory.CreateInstance().GetFilterNode(FilterName, value, m_columns);
                    m_FilterCriteria = value;
                    m_FilterValue = filterNode.GetSQLScript();
                    m_FilterScript = filterNode.GetScriptForFilter();
                }
                catch (Exception ex)
                {
                    // On a parse failure the error is logged rather than thrown. The criteria
                    // become "" and both scripts come from an empty root node named after the
                    // filter, so an invalid string reads back as an empty FilterCriteria.
                    FilterRootNode filterNode = new FilterRootNode();
                    filterNode.NodeName = FilterName;
                    Common.Log.Logger.GetLog().Error(ex.ToString());
                    m_FilterCriteria = "";
                    m_FilterValue = filterNode.GetSQLScript();
                    m_FilterScript = filterNode.GetScriptForFilter();
                }
            }
        }
        /// <summary>
        /// Has no setter; only the criteria setter and the Replace methods assign it.
        /// </summary>
        private string m_FilterValue;
        public string FilterValue
        {
            get { return m_FilterValue; }
        }

        private string m_FilterScript;
        public string FilterScript
        {
            get { return m_FilterScript; }
            set { m_FilterScript = value; }
        }

        #region Constructor

        /// <summary>
        /// Leaves the columns, name and criteria null; callers set the columns, name and criteria
        /// afterwards.
        /// </summary>
        internal Filter()
        { 
        }

        public Filter(string filtername, string filtercriteria,List<Column> columns)
        {
            // Assigns the fields directly, bypassing the FilterName setter, so a filter built this
            // way named "Default" keeps "Default" as its display name instead of the localized
            // one.
            m_FilterName = filtername;
            m_DisplayName = filtername;
            m_columns = columns;
            // Goes through the property so the criteria are parsed. The columns are stored on the
            // line before so that parsing can use them.
            FilterCriteria = filtercriteria;
        }

        #endregion

        #region Set Columns
        /// <summary>
        /// A null argument keeps the current columns. The criteria are not parsed again, so
        /// FilterValue stays as it was built with the earlier columns.
        /// </summary>
        public void SetColumns(List<Column> columns)
        {
            if (columns != null)
            {
                m_columns = columns;
            }
        }
        #endregion

        #region Filter Criteria

        /// <summary>
        /// Get the related Tree node according to the Filter Criteria. The Tree node inherit from FilterNode,
        /// that have three types of Node, CompareNode, LogicNode,and RootNode. 
        /// Compare Node is the basic condition expression, that a result of Compare "Column" "Operator" "Value",
        /// Logic Node combine Conditional expression with And or Or operator to form a tree, and the root node has only one child, which is LogicNode
        /// </summary>
        /// <returns></returns>
        public FilterRootNode GetFilterTree(List<Column> columns)
        {           
            // Replaces the stored columns only when a list is given, then builds the tree from the
            // stored criteria string on each call.
            if (columns != null)
            {
                m_columns = columns;
            }
            return FilterNodeFactory.CreateInstance().GetFilterNode(FilterName, FilterCriteria, m_columns);
        }

        public bool ValidateFilterCriteria(string filterCriteria, List<Column> columns)
        {
            if (columns != null)
            {
                m_columns = columns;
            }
            // Checks the string passed in, not FilterCriteria, and does not store it. A non-null
            // columns argument does replace the stored columns.
            FilterRootNode filterNode = FilterNodeFactory.CreateInstance().GetFilterNode(FilterName, filterCriteria, m_columns);
            return filterNode.Validate();
        }

        #endregion Filter Criteria


        #region ICloneable Members

        public object Clone()
        {
            // Goes through the public constructor, so the criteria are parsed again and the
            // scripts recomputed. Scripts changed by the Replace methods are therefore not copied,
            // and the column list is shared rather than copied.
            Filter filter = new Filter(m_FilterName, m_FilterCriteria, m_columns);
            filter.DisplayName = DisplayName;
            return filter;
        }

        #endregion

        #region IBinarySerializable Members

        /// <summary>
        /// Writes the name before the criteria; Load must read them in this order.
        /// </summary>
        public void Save(IBinaryWriter writer)
        {
            //Write properties.
            writer.Write(FilterName);
            writer.Write(FilterCriteria);
        }

        public Filter Load(IBinaryReader reader)
        {
            // The name is set first because parsing the criteria uses FilterName as the node name.
            // Load changes this instance and returns it.
            FilterName = reader.ReadString();
            FilterCriteria = reader.ReadString();
            return this;
        }

        #endregion
        #region IXmlSerializable Members
        public XmlSchema GetSchema()
        {
            // Returning null is the usual IXmlSerializable choice when no schema is provided.
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            // Reads both attributes of the current element without moving the reader;
            // FilterList.ReadXml advances it.
            FilterName = reader["FilterName"];
            FilterCriteria = reader["FilterCriteria"];

        }

        /// <summary>
        /// 输出配置到XML
        /// </summary>
        /// <param name="writer"></param>
        public void WriteXml(XmlWriter writer)
        {
            // Writes a single self-contained Filter element with two attributes and no child
            // content.
            writer.WriteStartElement("Filter");
            writer.WriteAttributeString("FilterName", FilterName);
            writer.WriteAttributeString("FilterCriteria", FilterCriteria);
            writer.WriteEndElement();
        }
        #endregion
        #region IDisposable Members

        /// <summary>
        /// Holds no resources; FilterList and FilterProperty still call it for each filter.
        /// </summary>
        public void Dispose()
        {
        }

        #endregion

    }
}
