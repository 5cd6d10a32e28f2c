using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;


using Dundas.Charting.WinControl;



namespace Dundas.Charting.WinControl.Design
{
    /// <summary>
    /// Converter class used to display chart.Legends property.
    /// </summary>
    public class LegendConverter : NoNameExpandableObjectConverter
    {

        #region Override methods

        /// <summary>
        /// Gets a value indicating whether this object supports properties.
        /// </summary>
        /// <param name="context">Component context.</param>
        /// <returns>True.</returns>
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            // Get current chart object
            if (context != null && context.Instance != null && context.Instance is Chart)
            {
                // The context goes into a static field on Chart. It is shared by all charts and
                // holds the context of whichever Chart was last shown in the grid.
                Chart.controlCurrentContext = context;
            }

            return base.GetPropertiesSupported(context);
        }

        #endregion
    }
}
