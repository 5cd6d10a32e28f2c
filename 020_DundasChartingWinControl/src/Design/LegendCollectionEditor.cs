using System;
using System.Globalization;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel.Design.Serialization;

using Dundas.Charting.WinControl;

namespace Dundas.Charting.WinControl.Design
{
	/// <summary>
	/// LegendCollectionEditor class.
	/// </summary>
	public class LegendCollectionEditor : ChartCollectionEditor
	{
		#region Constructors

		/// <summary>
		/// LegendCollectionEditor class constructor.
		/// </summary>
		public LegendCollectionEditor() : base( typeof( LegendCollection ) )
		{
		}

		#endregion

		#region Overridden methods

		/// <summary>
		/// Can remove instance.
		/// </summary>
		/// <param name="value">Object value.</param>
		/// <returns>True if instance can be removed. False if default.</returns>
		protected override bool CanRemoveInstance(object value)
		{
			// The legend named "Default" cannot be removed in the editor, while every other legend
			// can. The cast requires every item to be a Legend.
			if(((Legend)value).Name == "Default")
				return false;
			else
				return true;
		}
        
		/// <summary>
        /// Create new chart element instance.
        /// </summary>
        /// <param name="itemType">Type of element.</param>
        /// <returns>New chart element.</returns>
        protected override object CreateInstance(Type itemType)
		{
			// Get legend collection object
			if(this.Context != null && this.Context.Instance != null)
			{
				// Context.Instance must be the Chart, or this cast throws InvalidCastException.
				Chart chart = (Chart)this.Context.Instance;

				// Count number of exsitsing, auto-generated legends
				int legendNumber = chart.Legends.Count + 1;

				// Find sutable legend name
				string legendName = "Legend" + legendNumber.ToString(CultureInfo.InvariantCulture);
				// Numbering starts at Count + 1 and goes upward until the name is free. With
				// legends "Legend1" and "Legend3", Count is 2, so "Legend3" is tried first, found
				// taken, and "Legend4" is used.
				bool nameReserved = true;
				while ( nameReserved )
				{
					nameReserved = false;
					foreach(Legend legend in chart.Legends)
					{
						if(legend.Name == legendName)
							nameReserved = true;
					}

					if (nameReserved)
					{
						++legendNumber;
						legendName = "Legend" + legendNumber.ToString(CultureInfo.InvariantCulture);
					}
				}

				Legend newLegend = new Legend(legendName);
				return newLegend;
			}

			// Without a context the base editor creates the item, so it gets no generated name.
			return base.CreateInstance(itemType);
		}

		#endregion
	}
}
