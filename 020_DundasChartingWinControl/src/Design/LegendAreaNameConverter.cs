/*
 * Fills the property grid drop-down for a chart area name property. GetStandardValues locates the
 * chart's area collection through the object being edited: a Legend, ChartArea, Title or
 * Annotation, or an array whose first element is one of these. It returns "NotSet" followed by the
 * area names in collection order. When a single ChartArea is being edited, its own name is left
 * out. The list is not exclusive, so a typed name that is not offered is still accepted.
 */
using System;
using System.Collections;
using System.Data;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel.Design.Serialization;
using Dundas.Charting.WinControl;



namespace Dundas.Charting.WinControl.Design
{
    /// <summary>
    /// Converty class used to set Legend.ChartArea property in the Visual Studio Properties Window.
    /// </summary>
    public class LegendAreaNameConverter : StringConverter
    {

        #region Override methods

        /// <summary>
        /// Get standard values supported.
        /// </summary>
        /// <param name="context">Component context.</param>
        /// <returns>Standard values supported flag.</returns>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            // Returning true makes the grid show a drop-down built from GetStandardValues.
            return true;
        }


        /// <summary>
        /// Get standard values exclusive.
        /// </summary>
        /// <param name="context">Component context.</param>
        /// <returns>Standard vallues exclusive flag.</returns>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // Returning false lets the grid accept a value typed by hand, not only one picked from
            // the list.
            return false;
        }


        /// <summary>
        /// Get chart area list.
        /// </summary>
        /// <param name="context">Component context.</param>
        /// <returns>List of chart areas.</returns>
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            ArrayList list = new ArrayList();
            // "NotSet" is always the first entry. When no chart area collection can be reached, it
            // is the only entry.
            list.Add("NotSet");

            ChartAreaCollection chartAreas = null;
            // Set only in the single ChartArea branch; every other branch leaves it unchanged for
            // the name filter below.
            string currentChartArea = "";
            
            // Get chart picture object
            if (context != null && context.Instance != null)
            {
                // Legend and ChartArea reach the areas through Common.ChartPicture, while Title
                // and Annotation go through Chart.chartPicture. If any link in that chain is null,
                // chartAreas stays null and only "NotSet" is returned.
                if (context.Instance is Dundas.Charting.WinControl.Legend)
                {
                    Dundas.Charting.WinControl.Legend legend = (Dundas.Charting.WinControl.Legend)context.Instance;
                    if(legend.Common != null && legend.Common.ChartPicture != null)
                    {
                        chartAreas = legend.Common.ChartPicture.ChartAreas;
                    }
                } 
                else if (context.Instance is Dundas.Charting.WinControl.ChartArea)
                {
                    Dundas.Charting.WinControl.ChartArea chartArea = (Dundas.Charting.WinControl.ChartArea)context.Instance;
                    if(chartArea.Common != null && chartArea.Common.ChartPicture != null)
                    {
                        chartAreas = chartArea.Common.ChartPicture.ChartAreas;
                        // Recording the edited area's name keeps an area from being offered as a
                        // target for itself. For example, with areas "A" and "B", editing "B"
                        // yields the list NotSet, A.
                        currentChartArea = chartArea.Name;
                    }
                }
                else if (context.Instance is Dundas.Charting.WinControl.Title)
                {
                    Dundas.Charting.WinControl.Title title = (Dundas.Charting.WinControl.Title)context.Instance;
                    if(title.Chart != null && title.Chart.chartPicture != null)
                    {
                        chartAreas = title.Chart.chartPicture.ChartAreas;
                    }
                }
                else if (context.Instance is Dundas.Charting.WinControl.Annotation)
                {
                    Dundas.Charting.WinControl.Annotation annotation = (Dundas.Charting.WinControl.Annotation)context.Instance;
                    if(annotation.Chart != null && annotation.Chart.chartPicture != null)
                    {
                        chartAreas = annotation.Chart.chartPicture.ChartAreas;
                    }
                }
                else if (context.Instance is System.Array)
                {
                     // An array is the context instance when several objects are selected
                     // together. Only element 0 decides the type and the chart used, and an empty
                     // array matches no branch.
                     if(((System.Array)context.Instance).Length > 0 && ((System.Array)context.Instance).GetValue(0) is Dundas.Charting.WinControl.Legend)
                     {
                        Dundas.Charting.WinControl.Legend legend = (Dundas.Charting.WinControl.Legend)((System.Array)context.Instance).GetValue(0);
                        if(legend.Common != null && legend.Common.ChartPicture != null)
                        {
                            chartAreas = legend.Common.ChartPicture.ChartAreas;
                        }
                     }
                    else if(((System.Array)context.Instance).Length > 0 && ((System.Array)context.Instance).GetValue(0) is Dundas.Charting.WinControl.ChartArea)
                    {
                        // Unlike the single ChartArea branch, currentChartArea is not set here, so
                        // every area name is listed for a multi-selection.
                        Dundas.Charting.WinControl.ChartArea chartArea = (Dundas.Charting.WinControl.ChartArea)((System.Array)context.Instance).GetValue(0);
                        if(chartArea.Common != null && chartArea.Common.ChartPicture != null)
                        {
                            chartAreas = chartArea.Common.ChartPicture.ChartAreas;
                        }
                    }
                    else if(((System.Array)context.Instance).Length > 0 && ((System.Array)context.Instance).GetValue(0) is Dundas.Charting.WinControl.Title)
                    {
                        Dundas.Charting.WinControl.Title title = (Dundas.Charting.WinControl.Title)((System.Array)context.Instance).GetValue(0);
                        if(title.Chart != null && title.Chart.chartPicture != null)
                        {
                            chartAreas = title.Chart.chartPicture.ChartAreas;
                        }
                    }
                    else if(((System.Array)context.Instance).Length > 0 && ((System.Array)context.Instance).GetValue(0) is Dundas.Charting.WinControl.Annotation)
                    {
                        Dundas.Charting.WinControl.Annotation annotation = (Dundas.Charting.WinControl.Annotation)((System.Array)context.Instance).GetValue(0);
                        if(annotation.Chart != null && annotation.Chart.chartPicture != null)
                        {
                            chartAreas = annotation.Chart.chartPicture.ChartAreas;
                        }
                    }
                }
            }

            // Add chart areas to the list
            if(chartAreas != null)
            {
                // Names are added in the collection's own order after "NotSet".
                foreach(Dundas.Charting.WinControl.ChartArea area in chartAreas)
                {
                    // Skips only the area recorded in currentChartArea; every other area name is
                    // added.
                    if(area.Name != currentChartArea)
                        list.Add(area.Name);
                }
            }

            // The grid shows the entries in this list's order.
            return new StandardValuesCollection(list);
        }

        #endregion
    }
}
