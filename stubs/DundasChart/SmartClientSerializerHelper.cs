// Stand-in for the missing half of the chart library's SmartClientSerializerHelper (part 020
// holds the property tables): getting and setting a chart element's property by name as text.
using System;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;

namespace Dundas.Charting.WinControl.Utilities
{
	internal partial class SmartClientSerializerHelper
	{
		/// <summary>The value of the property (a dotted path such as "LabelStyle.Font"), or null
		/// when the element has no such property.</summary>
		internal static object GetPropertyValue(object obj, string name)
		{
			if (!Resolve(ref obj, name, out PropertyInfo property))
				return null;
			return property.GetValue(obj, null);
		}

		/// <summary>Sets the property (a dotted path) from invariant text; unknown names are ignored.</summary>
		internal static void SetPropertyValue(object obj, string name, string value)
		{
			if (!Resolve(ref obj, name, out PropertyInfo property) || !property.CanWrite)
				return;
			object converted = TypeDescriptor.GetConverter(property.PropertyType).ConvertFromInvariantString(value);
			property.SetValue(obj, converted, null);
			if (obj is Chart chart)
				chart.Invalidate();
		}

		private static bool Resolve(ref object obj, string name, out PropertyInfo property)
		{
			property = null;
			if (obj == null || string.IsNullOrEmpty(name))
				return false;
			string[] parts = name.Split('.');
			for (int i = 0; i < parts.Length; i++)
			{
				property = obj.GetType().GetProperty(parts[i], BindingFlags.Public | BindingFlags.Instance);
				if (property == null || property.GetIndexParameters().Length > 0)
					return false;
				if (i < parts.Length - 1)
				{
					obj = property.GetValue(obj, null);
					if (obj == null)
						return false;
				}
			}
			return true;
		}
	}
}
