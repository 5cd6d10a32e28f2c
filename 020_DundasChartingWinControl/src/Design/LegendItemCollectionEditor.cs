using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel.Design.Serialization;

using Dundas.Charting.WinControl;



namespace Dundas.Charting.WinControl.Design
{
	/// <summary>
	/// LegendItemCollectionEditor class.
	/// </summary>
	public class LegendItemCollectionEditor : ChartCollectionEditor
	{
		#region Constructors

		/// <summary>
		/// LegendItemCollectionEditor class constructor.
		/// </summary>
		public LegendItemCollectionEditor() : base( typeof( LegendItemsCollection ) )
		{
		}

		#endregion

		#region Overridden methods

		/// <summary>
		/// Edit value.
		/// </summary>
		/// <param name="context"></param>
		/// <param name="provider"></param>
		/// <param name="value"></param>
		/// <returns></returns>
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			// This delegates to ChartCollectionEditor.EditValue, which records the context on
			// Chart when the edited instance is a Chart before the item collection form opens.
			return base.EditValue(context, provider, value);
		}

		#endregion
	}
}
