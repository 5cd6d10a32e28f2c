/*
 * Exposes the chart's currently selected pen as a set of scriptable properties that read and write
 * that pen directly. Each getter reads the value live from the chart control's SelectedItem,
 * caches it in the matching m_ field and returns a neutral default when no pen is selected. The
 * fields are therefore only a last-read or last-written cache, not independent state. Each setter
 * applies the value to the chart item, and for some properties also to the pen's entry in the
 * owning control's PenData.PenList and its data subscriptions. It then refreshes the chart and
 * raises a change event on the TrendClient. With no pen selected, a setter only logs and shows an
 * informational message and changes nothing.
 */
#region Using declarations

using System;
using System.Collections.Generic;
using System.Drawing;

using ElleLix.HistClient.UI;
using ElleLix.HistClient.Util;
using ElleLix.HistClient.Database;
using System.Windows.Forms;

#endregion

namespace ElleLix.HistClient.UI.RTTrendProperties
{
    /// <summary>
    /// PenProperty impliments IBaseProperty interface, Represents the Pen property in the RTT Chart control
    /// </summary>
    public class PenProperty:BaseProperty,IBaseProperty,IDisposable,ICloneable
    {
        #region Private properties

        /// <summary>
        /// Cache of the selected pen's settings; the getters overwrite these on every read, so
        /// outside InitializeData they mirror whatever was last read or set rather than holding
        /// their own state.
        /// </summary>
        private Color m_color;
        private int m_count;
        private string m_description;
        private int m_format;
        private string m_historySource;
        private string m_historyTagName;
        private int m_index;
        private string m_name;
        private int m_precision;       
        private int m_retrievalMode;
        private int m_style;        
        private string m_expression;
        private double m_trendHi;
        private double m_trendLo;
        private int m_trendType;
        private string m_units;
        private bool m_visible;
        private int m_width;       

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor. Initializes the properties of Pen with default values
        /// </summary>
        /// <param name="control">TrendClient control</param>       
        public PenProperty(TrendClient control)
        {
            // Every property goes through m_chartControl.SelectedItem, so the selection at the
            // moment of the call decides which pen is read or changed, not the selection when this
            // object was built.
            m_rttcontrol = control;
            m_chartControl = control.ChartControl;
            m_color = Color.Blue;          
            m_count = 0;
            m_description = string.Empty;
            m_format = 0;                      
            m_historySource = string.Empty;
            m_historyTagName = string.Empty;
            // -1 is the same value the Index getter reports when no pen is selected.
            m_index = -1;
            m_name = string.Empty;
            m_precision = 0;            
            // The RetrievalMode setter's switch treats 12 as Visualization, so this default
            // matches the mode used for unknown values there.
            m_retrievalMode = 12;            
            m_style = 0;
            m_expression = string.Empty;
            m_trendHi = 100;
            m_trendLo = 0;
            // Steps is also the fallback the TrendType setter uses for unmatched values.
            m_trendType = (int)aaTrendType.Steps;
            m_units = string.Empty;            
            m_visible = true;
            m_width = 1;
        }

        #endregion

        #region IBaseProperty Members

        /// <summary>
        /// Initializes the data of Pen property in Realtime trend chart control
        /// </summary>
        void IBaseProperty.InitializeData()
        {
            // Snapshots the selected pen into the cache fields in one pass. When Items or
            // SelectedItem is null, the affected fields keep their previous values (the
            // constructor defaults on a new object) instead of being reset the way the individual
            // getters reset them.
            if (m_chartControl.Items != null)
            {
                m_count = m_chartControl.Items.Length;
            }

            if (m_chartControl.SelectedItem != null)
            {
                m_color = m_chartControl.SelectedItem.PenColor;
                m_description = (m_chartControl.SelectedItem as aaTrendItem).PenDescription;
                m_format = Convert.ToInt32(m_chartControl.SelectedItem.ValueFormat);
                m_historySource = (m_chartControl.SelectedItem as aaTrendItem).PenData.HistSource;
                // When the item has no Tag, m_historyTagName is left unchanged rather than
                // cleared, unlike the HistoryTagName getter, which returns "" in that case.
                if ((m_chartControl.SelectedItem as aaTrendItem).Tag != null)
                {
                    m_historyTagName = (m_chartControl.SelectedItem as aaTrendItem).Tag.Name;
                }
                // Uses the sort-independent index, so the value does not change when the chart's
                // item list is re-sorted.
                m_index = m_chartControl.GetSortIndependentIndex(m_chartControl.SelectedItem);
                m_name = (m_chartControl.SelectedItem as aaTrendItem).PenName;
                m_precision = m_chartControl.SelectedItem.DecimalPlaces;
                m_retrievalMode = Convert.ToInt32(m_chartControl.SelectedItem.ItemRetrievalMode);
                // Converts the chart's dash style into the integer form the Style property
                // accepts, so reading and then writing Style round-trips.
                m_style = aaTrendAppearanceEditorPage.GetForScriptIntFromaaDashStyle(m_chartControl.SelectedItem.Style);
                m_expression = (m_chartControl.SelectedItem as aaTrendItem).Name;
                m_trendHi = m_chartControl.SelectedItem.TopY;
                m_trendLo = m_chartControl.SelectedItem.BottomY;
                m_trendType = Convert.ToInt32(m_chartControl.SelectedItem.TrendType);
                m_units = (m_chartControl.SelectedItem as aaTrendItem).PenUnits;
                m_visible = m_chartControl.SelectedItem.Visible;
                m_width = m_chartControl.SelectedItem.PenWidth;    
            }
        }

        /// <summary>
        /// Color of the selected pen object
        /// </summary>
        public Color Color
        {
            get
            {
                // Returns Color.Empty when nothing is selected, so a caller can tell "no pen"
                // apart from any real pen color.
                if (m_chartControl.SelectedItem != null)
                {
                    m_color = m_chartControl.SelectedItem.PenColor;
                }
                else
                {
                    m_color = Color.Empty;
                }     

                return m_color;
            }
            set
            {
                if (m_chartControl.SelectedItem != null)
                {
                    // The item color is set first so that the axis labels, the item editor and, in
                    // freeze mode, the point properties all pick up the new color when they are
                    // rebuilt in the following calls.
                    m_color =  value;
                    m_chartControl.SelectedItem.PenColor = value;                    
                    m_chartControl.SetValueAxisGridAndLabels();
                    m_chartControl.UpdateItemEditor(m_color, (int)aaRTItemPropertyIndices.PenColor);
                    // In freeze mode the point properties are applied again so the frozen display
                    // reflects the change; Style and Width do the same.
                    if (m_chartControl.FreezeModeOn)
                    {
                        m_chartControl.SetPointProperties();
                    }

                    m_rttcontrol.RaiseStateChangedEvent();
                }
                else
                {                    
                    TrendClient.LogAndShowInfoMessage(Resources.NoPenSelected_Msg);
                }               
            }
        }

        /// <summary>
        /// Number of pen objects
        /// </summary>
        public int Count
        {
            get
            {
                //Get number of elements in aaObj array
                if (m_chartControl.Items != null)
                {
                    // Returns 0 early when Items is null without touching m_count, so the field
                    // may still hold an older count.
                    m_count = m_chartControl.Items.Length;
                }
                else
                {
                    return 0;    
                }               

                return m_count;
            }            
        }        

        /// <summary>
        /// Description of the pen
        /// </summary>
        public string Description
        {
            get
            {
                if (m_chartControl.SelectedItem != null)
                {
                    m_description = (m_chartControl.SelectedItem as aaTrendItem).PenDescription;
                }
                else
                {
                    m_description = "";
                }     

                return m_description;
            }
            set
            {
                if (m_chartControl.SelectedItem != null)
                {
                    // Writes the new text to the chart item and the item editor before touching
                    // the subscription, so the display changes even when no subscription service
                    // exists.
                    m_description = value;
                    (m_chartControl.SelectedItem as aaTrendItem).PenDescription = m_description;

                    m_chartControl.UpdateItemEditor(m_description, (int)aaRTItemPropertyIndices.PenDescription);

                    aaPenItem penItem = null;                  
                    // The pen's entry in the control's shared PenList is looked up by the chart
                    // item's PenID; it holds the subscription handles and the userData keys used
                    // below.
                    penItem = m_rttcontrol.PenData.PenList[(m_chartControl.SelectedItem as aaTrendItem).PenID];

                    // Updating the subscription of pen param(Desc) key & Calling Unsubscribe.
                    if (m_rttcontrol.SubscriptionService != null)
                    {
                        // The old iDescHandle must be unsubscribed before Subscribe replaces it
                        // through the out parameter; done the other way round, the old handle
                        // would be lost while still subscribed. userData[3] is the key this class
                        // uses for the description subscription.
                        m_rttcontrol.SubscriptionService.Unsubscribe(penItem.iDescHandle);
                        penItem.TagDescriptionStr = m_description;
                        m_rttcontrol.SubscriptionService.Subscribe(penItem.TagDescriptionEx, m_rttcontrol, penItem.userData[3], out penItem.iDescHandle);
                        m_rttcontrol.SubscriptionService.Activate(penItem.iDescHandle);
                    }                      

                    (m_chartControl.SelectedItem as aaTrendItem).PenData.Description = m_description;

                    // PenData.Description is updated after resubscribing, so the pen data and the
                    // subscription both carry the new text before the chart repaints.
                    m_chartControl.Refresh();                 
                    m_rttcontrol.RaiseStateChangedEvent();
                }
                else
                {
                    TrendClient.LogAndShowInfoMessage(Resources.NoPenSelected_Msg);
                }               
            }
        }

        /// <summary>
        /// Valur format of the selected pen object
        /// </summary>
        public int Format
        {
            get
            {
                if (m_chartControl.SelectedItem != null)
                {
                    m_format = Convert.ToInt32(m_chartControl.SelectedItem.ValueFormat);
                }
                else
                {
                    m_format = 0;
                }            

                return m_format;
            }
            set
            {
                if (m_chartControl.SelectedItem != null)
                {
                    m_format = value;
                    // Only 1 selects Scientific; 0 and every other number select Decimal with no
                    // error message, unlike RetrievalMode, Style and TrendType. For example,
                    // setting 5 stores 5 in m_format, but the next get re-reads the item and
                    // returns the Decimal value.
                    switch (m_format)
                    {
                        case 0:
                            m_chartControl.SelectedItem.ValueFormat = (ElleLix.HistClient.Util.aaTrendValueFormat)aaTrendValueFormat.Decimal;
                            break;

                        case 1:
                            m_chartControl.SelectedItem.ValueFormat = (ElleLix.HistClient.Util.aaTrendValueFormat)aaTrendValueFormat.Scientific;
                            break;

                        default:
                            m_chartControl.SelectedItem.ValueFormat = (ElleLix.HistClient.Util.aaTrendValueFormat)aaTrendValueFormat.Decimal;
                            break;
                    }
                    // Axis labels and the item list are rebuilt because both show values in the
                    // pen's format.
                    m_chartControl.SetValueAxisGridAndLabels();                    
                    m_chartControl.UpdateItemList();
                    m_chartControl.Refresh();
                    m_rttcontrol.RaiseStateChangedEvent();
                }
                else
                {
                    TrendClient.LogAndShowInfoMessage(Resources.NoPenSelected_Msg);
                }               
            }
        }

        /// <summary>
        /// History source of pen object
        /// </summary>
        public string HistorySource
        {
            get
            {
                if (m_chartControl.SelectedItem != null)
                {
                    // Read-only here; the source is only changed through the pen data, and the
                    // HistoryTagName setter depends on it.
                    m_historySource =  (m_chartControl.SelectedItem as aaTrendItem).PenData.HistSource;
                }
                else
                {
                    m_historySource = "";
                }

                return m_historySource;
            }
        }

        /// <summary>
        /// History tag name of pen object
        /// </summary>
        public string HistoryTagName
        {
            get
            {
                // The && short-circuits, so Tag is only read when an item is selected; a missing
                // Tag yields "".
                if (m_chartControl.SelectedItem != null && (m_chartControl.SelectedItem as aaTrendItem).Tag != null)
                {
                    m_historyTagName = (m_chartControl.SelectedItem as aaTrendItem).Tag.Name;
                }
                else
                {
                    m_historyTagName = "";
                }

                return m_historyTagName;
            }
            set
            {
                if (m_chartControl.SelectedItem != null)
                {
                    // PenData.HistTag is written before the source is checked. With a null or
                    // empty history source, the new name is still stored on the pen data, but no
                    // tag is created, retrieval is not updated and no event is raised.
                    aaTag objTag = null;
                    m_historyTagName = value;
                    m_historySource = (m_chartControl.SelectedItem as aaTrendItem).PenData.HistSource;
                    (m_chartControl.SelectedItem as aaTrendItem).PenData.HistTag = m_historyTagName;
                    if (m_historySource != null)
                    {
                        if (m_historySource.Length > 0)
                        {
                            // A blank or whitespace name leaves objTag null, and that null is what
                            // UpdateRTItemsForRetrieval receives for this pen.
                            if (m_historyTagName.Trim().Length > 0)
                            {
                                // The tag is created only when the source names a known server.
                                // Otherwise objTag stays null and the item's existing Tag property
                                // is left as it was.
                                RTTServer currentServer = m_rttcontrol.Servers.GetServer(m_historySource);
                                if (currentServer != null)
                                {
                                    objTag = (m_chartControl.SelectedItem as aaTrendItem).Tag = m_rttcontrol.CreateTagForRTT(currentServer.Name, m_historyTagName);
                                }
                            }
                            else
                            {
                                objTag = null;
                            }
                            aaPenItem penItem = null;
                            // The pen entry keeps its own copy of the tag name alongside the chart
                            // item's pen data.
                            penItem = m_rttcontrol.PenData.PenList[(m_chartControl.SelectedItem as aaTrendItem).PenID];
                            penItem.HistTagStr = m_historyTagName;
                            // Retrieval is re-targeted with the new tag, or with null, for this
                            // PenID before the editor shows the new name.
                            m_chartControl.UpdateRTItemsForRetrieval(objTag, penItem.PenID);
                           
                            m_chartControl.UpdateItemEditor(m_historyTagName, (int)aaRTItemPropertyIndices.TagHist);

                            // Marks the owning control as modified and flags the pen as being on
                            // its first pass, so the next retrieval treats it as a new pen.
                            m_rttcontrol.m_isDirty = true;
                            penItem.IsFirstTime = true;

                            // Clearing the buffered rows and resetting the item's data discards
                            // values fetched for the previous tag, so old and new history are not
                            // mixed on one pen.
                            penItem.RTDataRowList.Clear();
                            (m_chartControl.SelectedItem as aaTrendItem).ResetData();                             
                            
                            m_rttcontrol.RaiseStateChangedEvent();
                        }
                    }                    
                }
                else
                {
                    TrendClient.LogAndShowInfoMessage(Resources.NoPenSelected_Msg);
                }               
            }
        }

        /// <summary>
        /// Index of the selected pen object
        /// </summary>
        public int Index
        {
            get
            {
                if (m_chartControl.SelectedItem != null)
                {
                    // Returns -1 when nothing is selected. Otherwise it returns the position that
                    // does not depend on the current sort order.
                    m_index = m_chartControl.GetSortIndependentIndex(m_chartControl.SelectedItem);
                }
                else
                {
                    m_index = -1;
                }
          
                return m_index;
            }
        }

        /// <summary>
        /// Name of the pen object
        /// </summary>
        public string Name
        {
            get
            {
                if (m_chartControl.SelectedItem != null)
                {
                    m_name = (m_chartControl.SelectedItem as aaTrendItem).PenName;
                }
                else
                {
                    m_name = "";
                }
                
                return m_name;
            }
            set
            {
                if (m_chartControl.SelectedItem != null)
                {
                    // Only the item's display name and the editor change; unlike Description,
                    // Units and Expression, no subscription or pen-data field is touched.
                    m_name = value;
                    (m_chartControl.SelectedItem as aaTrendItem).PenName = m_name;
                    m_chartControl.UpdateItemEditor(m_name, (int)aaRTItemPropertyIndices.PenName);
                    m_rttcontrol.RaiseStateChangedEvent();
                }
                else
                {
                    TrendClient.LogAndShowInfoMessage(Resources.NoPenSelected_Msg);
                }               
            }
        }

        /// <summary>
        /// Precision of the pen object
        /// </summary>
        public int Precision
        {
            get
            {
                if (m_chartControl.SelectedItem != null)
                {
                    m_precision = m_chartControl.SelectedItem.DecimalPlaces;
                }
                else
                {
                    m_precision = 0;
                }              

                return m_precision;
            }
            set
            {
                if (m_chartControl.SelectedItem != null)
                {
                    //Clamping the values
                    m_precision = TrendClient.GetValuesInRage("Pen.Precision", 0, 15, value);
                    m_chartControl.SelectedItem.DecimalPlaces = m_precision;
                    // The item list and axis labels are refreshed after DecimalPlaces changes
                    // because both display values at the pen's precision.
                    m_chartControl.UpdateItemList();
                    m_chartControl.SetValueAxisGridAndLabels();
                    m_chartControl.Refresh();
                    m_rttcontrol.RaiseStateChangedEvent();
                }
                else
                {
                    TrendClient.LogAndShowInfoMessage(Resources.NoPenSelected_Msg);
                }               
            }
        }

        /// <summary>
        /// Pen retrieval mode
        /// </summary>
        public int RetrievalMode
        {
            get
            {
                if (m_chartControl.SelectedItem != null)
                {
                    aaPenItem penItem = null;
                    // Unlike the other getters, this reads the mode from the pen entry's PenStyle
                    // rather than from the chart item. The setter writes both, so the two stay in
                    // step.
                    penItem = m_rttcontrol.PenData.PenList[(m_chartControl.SelectedItem as aaTrendItem).PenID];
                    m_retrievalMode = penItem.PenStyle.RetrievalMode;                   
                }
                else
                {
                    m_retrievalMode = 0;
                }            

                return m_retrievalMode;
            }
            set
            {
                if (m_chartControl.SelectedItem != null)
                {
                    aaPenItem penItem = null;
                    penItem = m_rttcontrol.PenData.PenList[(m_chartControl.SelectedItem as aaTrendItem).PenID];  
                    // Only the integer values of Cyclic, FullResolution and Visualization are
                    // accepted; anything else produces the invalid-value message and leaves the
                    // pen unchanged.
                    if (value == Convert.ToInt32(aaRetrievalMode.FullResolution) ||
                        value == Convert.ToInt32(aaRetrievalMode.Cyclic) ||
                        value == Convert.ToInt32(aaRetrievalMode.Visualization))
                    {
                        m_retrievalMode = value;                       

                        // The switch matches the literals 0, 2 and 12. An accepted value that
                        // matches none of them falls to the default case and becomes
                        // Visualization. Each case writes both the chart item and PenStyle so the
                        // getter, which reads PenStyle, returns the same mode.
                        switch (m_retrievalMode)
                        {
                            case 0 :
                                m_chartControl.SelectedItem.ItemRetrievalMode = aaRetrievalMode.Cyclic;
                                penItem.PenStyle.RetrievalMode = Convert.ToInt32(aaRetrievalMode.Cyclic);
                                break;

                            case 2:
                                m_chartControl.SelectedItem.ItemRetrievalMode = aaRetrievalMode.FullResolution;
                                penItem.PenStyle.RetrievalMode = Convert.ToInt32(aaRetrievalMode.FullResolution);
                                break;

                            case 12:
                                m_chartControl.SelectedItem.ItemRetrievalMode = aaRetrievalMode.Visualization;
                                penItem.PenStyle.RetrievalMode = Convert.ToInt32(aaRetrievalMode.Visualization);
                                break;

                            default:
                                m_chartControl.SelectedItem.ItemRetrievalMode = aaRetrievalMode.Visualization;
                                penItem.PenStyle.RetrievalMode = Convert.ToInt32(aaRetrievalMode.Visualization);
                                break;
                        }

                        m_chartControl.Refresh();
                        m_rttcontrol.RaiseStateChangedEvent();
                    }
                    else
                    {
                        // The message lists the valid integers in the order Cyclic,
                        // FullResolution, Visualization, formatted together with the rejected
                        // value and the property name.
                        string validValues = Convert.ToInt32(aaRetrievalMode.Cyclic).ToString() + ", " +
                                             Convert.ToInt32(aaRetrievalMode.FullResolution).ToString() + ", " +
                                             Convert.ToInt32(aaRetrievalMode.Visualization).ToString();
                        TrendClient.LogAndShowInfoMessage(string.Format(Resources.InvalidValueForProperty_Msg, value, "Pen.RetrievalMode", validValues));
                    }
                }
                else
                {
                    TrendClient.LogAndShowInfoMessage(Resources.NoPenSelected_Msg);
                }               
            }
        }

        /// <summary>
        /// Pen style
        /// </summary>
        public int Style
        {
            get
            {
                if (m_chartControl.SelectedItem != null)
                {
                    // Uses the same integer conversion that the setter reverses through
                    // GetForScriptaaDashStyleFromInt.
                    m_style = aaTrendAppearanceEditorPage.GetForScriptIntFromaaDashStyle(m_chartControl.SelectedItem.Style);
                }
                else
                {
                    m_style = 0;
                }            

                return m_style;
            }
            set
            {
                if (m_chartControl.SelectedItem != null)
                {
                    // Accepts only the five listed dash styles by their integer values; any other
                    // number goes to the message branch without a change.
                    if (value == Convert.ToInt32(aaDashStyle.Dash) ||
                        value == Convert.ToInt32(aaDashStyle.DashDot) ||
                        value == Convert.ToInt32(aaDashStyle.DashDotDot) ||
                        value == Convert.ToInt32(aaDashStyle.Dot) ||
                        value == Convert.ToInt32(aaDashStyle.Solid))
                    {
                        m_style = value;
                        // The script integer is converted back to a dash style before it is
                        // assigned, so the chart item always holds a dash-style value.
                        m_chartControl.SelectedItem.Style = aaTrendAppearanceEditorPage.GetForScriptaaDashStyleFromInt(m_style);

                        if (m_chartControl.FreezeModeOn)
                        {
                            m_chartControl.SetPointProperties();
                        }

                        m_chartControl.Refresh();
                        m_rttcontrol.RaiseStateChangedEvent();
                    }
                    else
                    {
                        string validValues = Convert.ToInt32(aaDashStyle.Solid).ToString() + ", " +
                                             Convert.ToInt32(aaDashStyle.Dash).ToString() + ", " +
                                             Convert.ToInt32(aaDashStyle.Dot).ToString() + ", "+
                                             Convert.ToInt32(aaDashStyle.DashDot).ToString() + ", "+
                                             Convert.ToInt32(aaDashStyle.DashDotDot).ToString();

                        TrendClient.LogAndShowInfoMessage(string.Format(Resources.InvalidValueForProperty_Msg, value, "Pen.Style", validValues));
                    }
                }
                else
                {
                    TrendClient.LogAndShowInfoMessage(Resources.NoPenSelected_Msg);
                }               
            }
        }

        /// <summary>
        /// Textual expression of the selected pen object
        /// </summary>
        public string Expression
        {
            get
            {
                if (m_chartControl.SelectedItem != null)
                {
                    // The item's Name serves as the pen's expression; the Expression setter
                    // changes the editor, the pen entry and PenData.RTTagName rather than this
                    // Name directly.
                    m_expression = (m_chartControl.SelectedItem as aaTrendItem).Name;
                }
                else
                {
                    m_expression = "";
                }

                return m_expression;
            }
            set
            {
                if (m_chartControl.SelectedItem != null)
                {
                    m_expression = value;
                    // The editor is updated under the TagName index, since the expression is what
                    // the editor shows as the tag name.
                    m_chartControl.UpdateItemEditor(m_expression, (int)aaRTItemPropertyIndices.TagName);

                    aaPenItem penItem = null;
                    // Fetched before the subscription block; penItem.Expression is only changed
                    // inside that block, that is, when a subscription service exists.
                    penItem = m_rttcontrol.PenData.PenList[(m_chartControl.SelectedItem as aaTrendItem).PenID];

                    // Updating subscription of pen param(TagName) Key & calling Unsubscribe
                    if (m_rttcontrol.SubscriptionService != null)
                    {
                        // Same unsubscribe-then-subscribe order as Description, here with
                        // iTagNameExpHandle and the userData[0] key, so the old expression
                        // subscription is released before its handle is replaced.
                        m_rttcontrol.SubscriptionService.Unsubscribe(penItem.iTagNameExpHandle);
                        penItem.Expression = m_expression;
                        m_rttcontrol.SubscriptionService.Subscribe(penItem.TagNameExpression, m_rttcontrol, penItem.userData[0], out penItem.iTagNameExpHandle);
                        m_rttcontrol.SubscriptionService.Activate(penItem.iTagNameExpHandle);
                    }

                    (m_chartControl.SelectedItem as aaTrendItem).PenData.RTTagName = m_expression;
                    if (m_expression != null)
                    {
                        // The comparison lowercases the expression, so the prefixes match in any
                        // case. For example "MyArea.Level" becomes "myarea.level", matches
                        // "myarea.", and the chart is told the item's owning object changed.
                        if ((m_expression.ToLower().StartsWith("me.") ||
                            m_expression.ToLower().StartsWith("mycontainer.") ||
                            m_expression.ToLower().StartsWith("myarea.") ||
                            m_expression.ToLower().StartsWith("myplatform.") ||
                            m_expression.ToLower().StartsWith("myengine.")))
                        {
                            m_chartControl.OwningObjectChanged(m_chartControl.SelectedItem as aaTrendItem);
                        }
                    }

                    m_chartControl.Refresh();                    
                    m_rttcontrol.RaiseStateChangedEvent();
                }
                else
                {
                    TrendClient.LogAndShowInfoMessage(Resources.NoPenSelected_Msg);
                }               
            }
        }

        /// <summary>
        /// Top Y of the selected pen object
        /// </summary>
        public double TrendHi
        {
            get
            {
                if (m_chartControl.SelectedItem != null)
                {
                    m_trendHi = m_chartControl.SelectedItem.TopY;
                }
                else
                {
                    m_trendHi = 0;
                }   

                return m_trendHi;
            }
            set
            {
                if (m_chartControl.SelectedItem != null)
                {
                    m_trendHi = value;
                    // TopY is applied and the axis labels rebuilt before the subscription work, so
                    // the new upper bound is drawn on the next refresh.
                    m_chartControl.SelectedItem.TopY = m_trendHi;
                    m_chartControl.UpdateItemEditor(m_trendHi, (int)aaRTItemPropertyIndices.HighValue);
                    m_chartControl.SetValueAxisGridAndLabels();

                    // The PenList entry is located by PenData.PenID here, whereas the other
                    // setters use the item's own PenID.
                    aaPenItem penItem = m_rttcontrol.PenData.PenList[(m_chartControl.SelectedItem as aaTrendItem).PenData.PenID];
                    if (m_rttcontrol.SubscriptionService != null)
                    {
                        // Releases the subscription held in iMaxExpHandle without subscribing
                        // again, unlike Description or Units.
                        m_rttcontrol.SubscriptionService.Unsubscribe(penItem.iMaxExpHandle);
                    }

                    // The m_penIndexMap entry keyed by userData[2] is removed whether or not a
                    // subscription service exists; the value just written to TopY stays in place.
                    m_rttcontrol.m_penIndexMap.Remove(penItem.userData[2].ToString());

                    m_chartControl.Refresh();                    
                    m_rttcontrol.RaiseStateChangedEvent();
                }
                else
                {
                    TrendClient.LogAndShowInfoMessage(Resources.NoPenSelected_Msg);
                }               
            }
        }

        /// <summary>
        /// Bottom Y of the selected pen object
        /// </summary>
        public double TrendLo
        {
            get
            {
                if (m_chartControl.SelectedItem != null)
                {
                    m_trendLo = m_chartControl.SelectedItem.BottomY;
                }
                else
                {
                    m_trendLo = 0;
                } 

                return m_trendLo;
            }
            set
            {
                if (m_chartControl.SelectedItem != null)
                {
                    m_trendLo = value;
                    // BottomY is applied and the axis labels rebuilt before the subscription work,
                    // so the new lower bound shows on the next refresh.
                    m_chartControl.SelectedItem.BottomY = m_trendLo;
                    m_chartControl.UpdateItemEditor(m_trendLo, (int)aaRTItemPropertyIndices.LowValue);
                    m_chartControl.SetValueAxisGridAndLabels();

                    aaPenItem penItem = m_rttcontrol.PenData.PenList[(m_chartControl.SelectedItem as aaTrendItem).PenData.PenID];
                    if (m_rttcontrol.SubscriptionService != null)
                    {
                        // Releases the subscription held in iMinExpHandle without subscribing
                        // again; this mirrors TrendHi, which uses the max handle.
                        m_rttcontrol.SubscriptionService.Unsubscribe(penItem.iMinExpHandle);
                    }

                    // Removes the m_penIndexMap entry keyed by userData[1], the min-value key,
                    // whether or not a subscription service exists.
                    m_rttcontrol.m_penIndexMap.Remove(penItem.userData[1].ToString());

                    m_chartControl.Refresh();
                    m_rttcontrol.RaiseStateChangedEvent();
                }
                else
                {
                    TrendClient.LogAndShowInfoMessage(Resources.NoPenSelected_Msg);
                }               
            }
        }

        /// <summary>
        /// Type of the trend
        /// </summary>
        public int TrendType
        {
            get
            {
                if (m_chartControl.SelectedItem != null)
                {
                    m_trendType = Convert.ToInt32(m_chartControl.SelectedItem.TrendType);
                }
                else
                {
                    m_trendType = 0;
                }          

                return m_trendType;
            }
            set
            {
                if (m_chartControl.SelectedItem != null)
                {
                    // Accepts only the integer values of Bars, Connect, SquareWave and Steps;
                    // other numbers produce the invalid-value message.
                    if (value == Convert.ToInt32(aaTrendType.Bars) ||
                        value == Convert.ToInt32(aaTrendType.Connect) ||
                        value == Convert.ToInt32(aaTrendType.SquareWave) ||
                        value == Convert.ToInt32(aaTrendType.Steps))
                    {
                        m_trendType = value;                       

                        // The switch maps the literals 0 to 3 to Bars, Connect, SquareWave and
                        // Steps. An accepted value outside 0 to 3 reaches the default case and
                        // becomes Steps.
                        switch (m_trendType)
                        {
                            case 0:
                                m_chartControl.SelectedItem.TrendType = aaTrendType.Bars;
                                break;

                            case 1:
                                m_chartControl.SelectedItem.TrendType = aaTrendType.Connect;
                                break;

                            case 2:
                                m_chartControl.SelectedItem.TrendType = aaTrendType.SquareWave;
                                break;

                            case 3:
                                m_chartControl.SelectedItem.TrendType = aaTrendType.Steps;
                                break;

                            default:
                                m_chartControl.SelectedItem.TrendType = aaTrendType.Steps;
                                break;
                        }
                        
                        m_chartControl.Refresh();
                        m_rttcontrol.RaiseStateChangedEvent();
                    }
                    else
                    {
                        string validValues = Convert.ToInt32(aaTrendType.Bars).ToString() + ", " +
                                             Convert.ToInt32(aaTrendType.Connect).ToString() + ", " +
                                             Convert.ToInt32(aaTrendType.SquareWave).ToString() + ", " +
                                             Convert.ToInt32(aaTrendType.Steps).ToString();

                        TrendClient.LogAndShowInfoMessage(string.Format(Resources.InvalidValueForProperty_Msg, value, "Pen.TrendType", validValues));
                    }
                }
                else
                {
                    TrendClient.LogAndShowInfoMessage(Resources.NoPenSelected_Msg);
                }               
            }
        }

        /// <summary>
        /// Units of the selected pen object
        /// </summary>
        public string Units
        {
            get
            {
                if (m_chartControl.SelectedItem != null)
                {
                    m_units = (m_chartControl.SelectedItem as aaTrendItem).PenUnits;
                }
                else
                {
                    m_units = "";
                }   

                return m_units;
            }
            set
            {
                if (m_chartControl.SelectedItem != null)
                {
                    m_units = value;
                    (m_chartControl.SelectedItem as aaTrendItem).PenUnits = m_units;
                    // Units follow the same sequence as Description: chart item, editor, then a
                    // resubscription with iUnitsHandle and the userData[4] key, and finally the
                    // pen data.
                    m_chartControl.UpdateItemEditor(m_units, (int)aaRTItemPropertyIndices.TagUnits);

                    aaPenItem penItem = null;
                    penItem = m_rttcontrol.PenData.PenList[(m_chartControl.SelectedItem as aaTrendItem).PenID];

                    // Updating subscription of pen param(Units) key & calling Unsubscribe
                    if (m_rttcontrol.SubscriptionService != null)
                    {
                        // Unsubscribe runs before Subscribe overwrites iUnitsHandle, so the
                        // previous units subscription is not left active under a lost handle.
                        m_rttcontrol.SubscriptionService.Unsubscribe(penItem.iUnitsHandle);
                        penItem.TagUnitsStr = m_units;
                        m_rttcontrol.SubscriptionService.Subscribe(penItem.TagUnitsEx, m_rttcontrol, penItem.userData[4], out penItem.iUnitsHandle);
                        m_rttcontrol.SubscriptionService.Activate(penItem.iUnitsHandle);
                    }

                    (m_chartControl.SelectedItem as aaTrendItem).PenData.Units = m_units;
                    m_chartControl.Refresh();                    
                    m_rttcontrol.RaiseStateChangedEvent();
                }
                else
                {
                    TrendClient.LogAndShowInfoMessage(Resources.NoPenSelected_Msg);
                }               
            }
        }

        /// <summary>
        /// Indicates whether the selected pen object is visible or not
        /// </summary>
        public bool Visible
        {
            get
            {
                if (m_chartControl.SelectedItem != null)
                {
                    // Returns false when nothing is selected, so a missing pen reads the same as a
                    // hidden one.
                    m_visible = m_chartControl.SelectedItem.Visible;
                }
                else
                {
                    m_visible = false;
                }   

                return m_visible;
            }
            set
            {
                if (m_chartControl.SelectedItem != null)
                {
                    m_visible = value;
                    m_chartControl.SelectedItem.Visible = m_visible;
                    // ChangeRTTrendItemState is given the item after Visible changes so the chart
                    // can act on the new state. This setter raises the pen-display event instead
                    // of the state-changed event the other setters raise.
                    m_chartControl.ChangeRTTrendItemState(m_chartControl.SelectedItem as aaTrendItem);                    
                    m_chartControl.Refresh();
                    m_rttcontrol.RaisePenDisplayChangedEvent();
                }
                else
                {
                    TrendClient.LogAndShowInfoMessage(Resources.NoPenSelected_Msg);
                }               
            }
        }

        /// <summary>
        /// Width of the selected pen object
        /// </summary>
        public int Width
        {
            get
            {
                if (m_chartControl.SelectedItem != null)
                {
                    m_width = m_chartControl.SelectedItem.PenWidth;
                }
                else
                {
                    m_width = 0;
                }   

                return m_width;
            }
            set
            {
                if (m_chartControl.SelectedItem != null)
                {
                    //Clamping the values
                    m_width = TrendClient.GetValuesInRage("Pen.Width", 1, 10, value);
                    m_chartControl.SelectedItem.PenWidth = m_width;
                    // SetTrendPen is called after PenWidth changes so the item's drawing pen is
                    // set again from the new width.
                    m_chartControl.SetTrendPen(m_chartControl.SelectedItem as aaTrendItem);

                    if (m_chartControl.FreezeModeOn)
                    {
                        m_chartControl.SetPointProperties();
                    }

                    m_chartControl.Refresh();
                    m_rttcontrol.RaiseStateChangedEvent();
                }
                else
                {
                    TrendClient.LogAndShowInfoMessage(Resources.NoPenSelected_Msg);
                }               
            }
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// IDisposable Dispose implementation
        /// </summary>
        public void Dispose()
        {
        }

        #endregion

        #region Clone

        /// <summary>
        /// Creates a new PenProperty object for the same control.
        /// </summary>
        /// <returns>PenProperty object</returns>
        public object Clone()
        {           
            // Only the control reference is carried over; the cache fields start at the
            // constructor defaults. Because the getters read the live selection, the clone still
            // reports the same selected pen as the original.
            return new PenProperty(m_rttcontrol);
        }

        #endregion
    }
}
