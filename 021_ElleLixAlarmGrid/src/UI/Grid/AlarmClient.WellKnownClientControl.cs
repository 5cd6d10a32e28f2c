/*
 * Implements the host-facing side of the alarm control: the graphic site supplies services at
 * Initialize, saved settings arrive through either Load overload, and the host asks for
 * expressions, localizable column names and configuration pages. m_ExpressionDataList is the
 * shared store: StartSubscribeReference adds reference expressions found in the alarm query or
 * selected filter, Compile compiles them, GetExpressions hands them out and GetRefValue reads
 * their values back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Xml;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;
using ElleLix.Visualization.GraphicLibraryPublic;
using ElleLix.AlarmGrid.Common.Constants;
using ElleLix.AlarmGrid.UI.Grid.GridManager;
using ElleLix.AlarmGrid.UI.Shared.Context;
using ElleLix.AlarmGrid.UI.Shared.Util;
using ElleLix.AlarmGrid.UI.Grid.Properties;
using ElleLix.AlarmGrid.UI.ConfigurationData;
using ElleLix.AlarmGrid.Entity.Configuration;
using ElleLix.AlarmGrid.UI.PropertyControl;
using ElleLix.AlarmGrid.Common.Log;


using ElleLix.AlarmGrid.Common.Util;
using ElleLix.AlarmGrid.Common;


namespace ElleLix.AlarmGrid.UI.Grid
{
    public partial class AlarmClient 
    {
        #region IWellKnownClientControl Members

        /// <summary>
        /// Compiles every entry of m_ExpressionDataList, including System and ref entries added by
        /// the helpers below, against the compiled data the host passes in.
        /// </summary>
        void IWellKnownClientControl.Compile(ICompiledData compiledData)
        {
           
                foreach (ExpressionData expressionData in m_ExpressionDataList)
                {
                    IExpression expression = expressionData as IExpression;
                    expression.Compile(compiledData);
                }
            
        }
        
        [Browsable(false)]
        ICustomConfigurationData[] IWellKnownClientControl.CustomConfigurations
        {
            get 
            {
                // Each read builds six new configuration objects bound to this control; their
                // array positions are fixed.
                ICustomConfigurationData[] result = new ICustomConfigurationData[6];

                result[0] = new AlarmModeConfigData(this);
                result[1] = new ColorsConfigData(this);
                result[2] = new ColumnsDetailConfigData(this);
                result[3] = new QueryFiltersConfigData(this);
                result[4] = new TimeFormatAndZoneConfigData(this);
                result[5] = new RuntimeBehaviorConfigData(this);

                return result;
            }
        }

        /// <summary>
        /// Returns a new list with the Expression of each entry, in list order, so reference
        /// expressions from CreateRefExpression are included.
        /// </summary>
        void IWellKnownClientControl.GetExpressions(out List<IExpression> expressions)
        {

                expressions = new List<IExpression>();

                foreach (ExpressionData expressionData in m_ExpressionDataList)
                {
                    expressions.Add(expressionData.Expression);
                }
            
        }

        void IWellKnownClientControl.GetLocalizedContent(out System.Collections.Generic.Dictionary<int, string> content)
        {
            // Keys are column positions and values are display names: columns A, B, C give {0:A,
            // 1:B, 2:C}, the same keys GetStringsForSubstitution produces.
            List<Column> columns = m_ColumnsManager.GetColumnList();
            content = new Dictionary<int, string>();
            for (int index = 0; index < columns.Count; ++index)
            {
                content.Add(index, columns[index].DisplayName);
            }
        }

        void IWellKnownClientControl.GetStringsForSubstitution(out System.Collections.Generic.List<int> content)
        {
            content = new List<int>();
            // Emits one key per column, 0 to n-1; with three columns the list is 0, 1, 2.
            int key = 0;
            List<Column> columns = m_ColumnsManager.GetColumnList();
            foreach (Column col in columns)
            {
                // based on testing we just need to send the keys
                // a call to Contains(value) will compare the content which is not what we want to do
                content.Add(key);
                key++;
            }
        }

        [Browsable(false)]
        bool IWellKnownClientControl.HasErrors
        {
            get { return false; }
        }

        [Browsable(false)]
        bool IWellKnownClientControl.HasLocalizableContent
        {
            get { return true; }
        }

        void IWellKnownClientControl.Initialize(IGraphicSite site)
        {
            // Services are fetched only when a site is given; with a null site the service fields
            // are left unchanged, and Initial still runs.
            m_graphicSite = site;
            if (site != null)
            {
                m_UndoService = site.GetService(typeof(IUndoRedoService)) as IUndoRedoService;
                m_SubscriptionService = site.GetService(typeof(IExpressionSubscription)) as IExpressionSubscription;
                m_StatusService = site.GetService(typeof(IUpdateErrorStatus)) as IUpdateErrorStatus;
                m_expCreator = site.GetService(typeof(IExpressionCreator)) as IExpressionCreator;
            }
            Initial();
        }

        /// <summary>
        /// Does nothing when Initialize obtained no expression creator.
        /// </summary>
        private void CreateSystemSubscription(string expressString)
        {
            if (m_expCreator != null)
            {
                IExpression tempExpression = m_expCreator.CreateExpression();
                // The error flag is read before the string is set, so only an error caused by
                // compiling this string is logged; the entry is added even when compiling failed.
                bool hasError = tempExpression.HasError;
                tempExpression.ExpressionString = expressString;
                tempExpression.Compile(null);
                if (tempExpression.HasError != hasError)
                {
                    MessageUtil.LogErrorMessage(StringUtil.GetErrorMessage("Error_Compile_Expression", expressString));
                }
                ExpressionData expressionData = new ExpressionData(tempExpression, 0);
                // The System provider name keeps this entry out of GetRefValue, which matches only
                // ref entries.
                expressionData.ProviderName = "System";//inner used provider name
                m_ExpressionDataList.Add(expressionData);
            }
        }

        /// <summary>
        /// False for a null or empty query, otherwise true when at least one reference is found.
        /// </summary>
        private bool IsRelativeReference(string query)
        {
            List<string> allRefStr = GetAllRefString(query);
            if (allRefStr == null)
            {
                return false;
            }
            return allRefStr.Count > 0;
        }

        private List<string> GetAllRefString(string query)
        {
            // Returns null rather than an empty list for a null or empty query.
            if (string.IsNullOrEmpty(query))
            {
                return null;
            }
            List<string> allRefStr = new List<string>();           
            string[] queryArray = StringUtil.SplitQuerys(query);
            for (int i = 0; i < queryArray.Length; i++)
            {
                if (!string.IsNullOrEmpty(queryArray[i]))
                {
                    string queryArr = queryArray[i];
                    // Each query part is split on '!'; only parts whose lowercased first segment
                    // ends with \galaxy are examined, and only their second and third segments, so
                    // X\Galaxy!a!b!c checks a and b and ignores c.
                    string[] queryarray22 = queryArr.Split('!');
                    string area = queryarray22[0].ToLower();

                    if (area.EndsWith("\\galaxy"))
                    {
                        string tempStr = "";
                        if (queryarray22.Length >= 2)
                        {
                            tempStr = queryarray22[1].ToLower();
                            if (ReferenceManager.IsStringContainRef(tempStr))
                            {
                                allRefStr.Add(ReferenceManager.GetRefString(tempStr));
                            }
                        }
                        if (queryarray22.Length >= 3)
                        {
                            tempStr = queryarray22[2].ToLower();
                            if (ReferenceManager.IsStringContainRef(tempStr))
                            {
                                allRefStr.Add(ReferenceManager.GetRefString(tempStr));
                            }
                        }
                    }
                }
            }
            return allRefStr;
        }

        private string GetRefValue(string refStr)
        {
            // Returns the Value of the first ref entry whose expression string matches refStr
            // ignoring case, or an empty string when none matches.
            foreach (ExpressionData expData in m_ExpressionDataList)
            {
                if (expData.ProviderName.ToLower() == "ref" && expData.Expression.ExpressionString.ToLower() == refStr.ToLower())
                {
                    return expData.Value;
                }
            }
            return string.Empty;
        }

        private void CreateRefExpression(string refStr)
        {

            // The list is created on demand so this works before anything else has filled it.
            if (m_ExpressionDataList == null)
            {
                m_ExpressionDataList = new List<ExpressionData>();
            }

            // Any entry with the same expression string, ignoring case and whatever its provider,
            // ends the method, so a reference used several times gets one expression.
            foreach (ExpressionData tempData in m_ExpressionDataList)
            {
                if (tempData != null && !string.IsNullOrEmpty(tempData.Expression.ExpressionString)
                    && (tempData.Expression.ExpressionString.ToLower() == refStr.ToLower()))
                {
                    return;
                }
            }

            // StartSubscribeReference returns before calling this when m_expCreator is null; the
            // compile check below matches CreateSystemSubscription.
            IExpression tempExpression = m_expCreator.CreateExpression();
            bool hasError = tempExpression.HasError;
            string sameRefStr = refStr;
            tempExpression.ExpressionString = sameRefStr;
            tempExpression.Compile(null);
            if (tempExpression.HasError != hasError)
            {
                MessageUtil.LogErrorMessage(StringUtil.GetErrorMessage("Error_Compile_Expression", sameRefStr));
            }
            ExpressionData tempData2 = new ExpressionData(tempExpression, 0);
            // The ref provider name is what GetRefValue looks for when reading the value back.
            tempData2.ProviderName = "ref";
            m_ExpressionDataList.Add(tempData2);
        }

        private void StartSubscribeReference()
        {
            // Skipped in design mode and when there is no expression creator, which
            // CreateRefExpression needs.
            if (DesignTimeMode || (m_expCreator == null))
            {
                return;
            }

            // In distributed mode references come from the query text, also kept in
            // m_SubscribeAlarmQuery; otherwise they come from the selected filter.
            if (IsDistributeAlarm())
            {
                m_SubscribeAlarmQuery = GetQuery();
                bool addRef = false;
                if (ReferenceManager.IsStringContainRef(m_SubscribeAlarmQuery))
                {
                    // Each reference gets at most one expression, then SubscribeOperator runs once
                    // after all are added.
                    List<string> allRefStr = GetAllRefString(m_SubscribeAlarmQuery);
                    foreach (string refStr in allRefStr)
                    {
                        CreateRefExpression(refStr);
                    }
                    addRef = true;
                }
                if (addRef)
                {
                    SubscribeOperator();
                }
            }
            else
            {
                // A FavoritesName that matches no filter falls back to the default filter.
                Filter filter = QueryFilters.GetFilterByName(FavoritesName);
                if (filter == null)
                {
                    filter = QueryFilters.DefaultFilter;
                }
                bool addRef = false;
                if (filter.IsRelativeReference())
                {
                    List<string> allRefStr = filter.GetRefStrs();
                    foreach (string refStr in allRefStr)
                    {
                        CreateRefExpression(refStr);
                    }
                    addRef = true;
                }
                if (addRef)
                {
                    SubscribeOperator();
                }
            }
        }

        private string ReplaceRef(string query)
        {
            // string.Replace is case-sensitive, so only these exact lowercase tokens are replaced:
            // both tag forms map to the current tag reference and both area forms to the current
            // area reference.
            query = query.Replace("me.tagname", m_CurrentTagRef);
            query = query.Replace("mytagname", m_CurrentTagRef);
            query = query.Replace("me.area", m_CurrentAreaRef);
            query = query.Replace("myarea", m_CurrentAreaRef);
            return query;
        }

        void IWellKnownClientControl.Load(XmlNode node)
        {
            // Once the properties are applied, the column list as it now stands is passed through
            // CloneColumnList and stored in the UI context under the OrigialColumnList key.
            SetPropertyValue(node, this);
            m_UIContext.AddParameter(ContextKey.OrigialColumnList.ToString(), m_ColumnsManager.CloneColumnList(m_ColumnsManager.GetColumnList()));
        }

        void IWellKnownClientControl.Load(IBinaryReader reader)
        {
            Logger.GetLog().Trace("Load(IBinaryReader reader) begin");
            ElleLix.AlarmGrid.Common.Util.WTSUtil.WriteLog("Load(IBinaryReader reader) begin-------------");
            Logger.GetLog().Trace("Load(IBinaryReader reader): Start to load column list");

            isLoading = true;           

            // AlarmClientLoadSave.Load reads the version from the stream first; 100 and above use
            // the current layout, so a version of 99 goes through LoadOldVersion.
            uint configVersion = AlarmClientLoadSave.Load(reader);
            if (configVersion >= 100u)
            {
                LoadLatestVersion(reader);
            }
            else
            {
                LoadOldVersion(reader);
            }

            Logger.GetLog().Trace("Load(IBinaryReader reader): Start to bind Column");

            // A column binding failure is only traced, so the load goes on to the status bar step.
            try
            {
                m_ColumnsManager.BindColumns();
            }
            catch (Exception e)
            {
                MessageUtil.LogTraceMessage("Load(IBinaryReader reader) bind columns error:" + e.Message);
            }

            if (!DesignTimeMode)
            { 
                Logger.GetLog().Trace("Load(IBinaryReader reader): Start to query alarm");
            }

            Logger.GetLog().Trace("Load(IBinaryReader reader): Start to set status bar");
            try
            {
                // The context menu is reset before the status bar data is set; an error in either
                // is traced and does not stop the load.
                contextMenu.ResetItems();
                m_AlarmStatusManager.SetStatusBarData();
            }
            catch (Exception e)
            {
                MessageUtil.LogTraceMessage("Load(IBinaryReader reader) status bar error:" + e.Message);
            }

            Logger.GetLog().Trace("Load(IBinaryReader reader) end");
            isLoading = false;
        }
        #endregion
    }
}
