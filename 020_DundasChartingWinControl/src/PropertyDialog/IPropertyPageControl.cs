namespace Dundas.Charting.WinControl.PropertyDialog
{
    using System.Diagnostics.CodeAnalysis;
    /// <summary>
    /// Interface used to provide basic functionality for the property dialog controls.
    /// </summary>
    internal interface IPropertyPageControl
    {
        /// <summary>
        /// Function called when selection has changed. Must change parent title. Actually it should be a property but 
        /// using property we cannot define arguments.
        /// </summary>
        /// <param name="parentForm">Parent form.</param>
        void PropertiesSelected(PropertyDialogForm parentForm);

        /// <summary>
        /// Function must be called each time before dialog is going to be opened. Notifies it what has been selected. 
        /// </summary>
        /// <param name="parentForm">Parent form.</param>
        /// <param name="chart">Chart.</param>
        /// <param name="context">Currently selected objects.</param>
        void SetContext(PropertyDialogForm parentForm, Chart chart, object[] context);

        /// <summary>
        /// Apply changes function.
        /// </summary>
        void ApplyChanges();
    }
}
