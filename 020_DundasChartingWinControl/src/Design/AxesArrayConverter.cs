using System;
using System.ComponentModel;
using System.Globalization;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Drawing.Design;



using Dundas.Charting.WinControl;

namespace Dundas.Charting.WinControl.Design
{
	/// <summary>
	/// AxesArrayConverter class.
	/// </summary>
	public class AxesArrayConverter : TypeConverter 
	{
		#region	Class methods


		/// <summary>
		/// Gets a value indicating whether this object supports properties. 
		/// </summary>
		/// <param name="context"></param>
		/// <returns></returns>
		public override bool GetPropertiesSupported(ITypeDescriptorContext context) 
		{
			// False stops the grid from offering to expand the axes array into sub-properties.
			return false;
		}

		#endregion

		#region	TypeConverter overriden methods
		

		/// <summary>
		/// Convert to string.
		/// </summary>
		/// <param name="context"></param>
		/// <param name="culture"></param>
		/// <param name="value"></param>
		/// <param name="destinationType"></param>
		/// <returns>Converted string.</returns>
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) 
		{
			if (destinationType == typeof(string)) 
			{
				// Any axes array shows as the fixed text "(Collection)", whatever its length.
				// Other target types go to the base converter.
				return "(Collection)";
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}
		#endregion

	}
}
