/*
 * Supplies property-grid type converters for axis-related numeric values that are shown and typed
 * as dates when the value belongs to a date axis. Each date-aware converter first works out an
 * interval type, either from the owner's own property read by reflection or from an Axis, with
 * Auto resolved through the axis. It then either formats the double as an OLE Automation date or
 * hands off to DoubleConverter. Parsing tries a number first and a date second, returning dates as
 * OLE Automation day counts. An Int32 converter limited to four right-angle values and an interval
 * converter subclass that changes one inherited flag complete the set.
 */
using System;
using System.Data;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;


namespace Dundas.Charting.WinControl.Design
{
	/// <summary>
	/// Axis Label value converter class.
	/// </summary>
	public class AxisLabelDateValueConverter: DoubleConverter 
	{
		/// <summary>
		/// Convert object to System.String type.
		/// </summary>
		/// <param name="context">Descriptor context.</param>
		/// <param name="culture">Culture info.</param>
		/// <param name="value">Value to be converted.</param>
        /// <param name="destinationType">Destination type.</param>
		/// <returns>Converted value(string).</returns>
		public override object ConvertTo( ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) 
		{
			// Date formatting is attempted only when the grid supplies the owning object and a
			// string is wanted; everything else goes to DoubleConverter.
			if(context != null && context.Instance != null && destinationType == typeof( string )) 
			{
				DateTimeIntervalType type = DateTimeIntervalType.Auto;
				double interval = 0;
				// The owner is read by reflection because this converter serves properties of
				// several types; an owner without IntervalType or Interval keeps Auto and 0. The
				// casts assume those properties are DateTimeIntervalType and double.
				PropertyInfo intervalTypeProperty = context.Instance.GetType().GetProperty("IntervalType");
				if(intervalTypeProperty != null)
				{
					type = (DateTimeIntervalType)intervalTypeProperty.GetValue(context.Instance, null);
				}
				intervalTypeProperty = context.Instance.GetType().GetProperty("Interval");
				if(intervalTypeProperty != null)
				{
					interval = (double)intervalTypeProperty.GetValue(context.Instance, null);
				}
				// Auto defers to an axis, either the owner itself or the one returned by a public
				// parameterless GetAxis method. That axis's resolved interval type replaces Auto.
				if(type == DateTimeIntervalType.Auto)
				{
					Axis axis = null;
					if(context.Instance is Axis)
					{
						axis = (Axis)context.Instance;
					}
					else
					{
						MethodInfo methodInfo = context.Instance.GetType().GetMethod("GetAxis");
						if(methodInfo != null)
						{
							axis = (Axis)methodInfo.Invoke(context.Instance, null);
						}
					}
					if(axis != null)
					{
						type = axis.GetAxisIntervalType();
					}
				}
				// A StripLine with a non-zero Interval keeps plain numeric text; any other owner,
				// or a StripLine whose Interval is 0, may be shown as a date.
				if(context.Instance.GetType() != typeof(StripLine) || interval == 0)
				{
					// Number and still-unresolved Auto fall through to numeric formatting.
					if(type != DateTimeIntervalType.Number && type != DateTimeIntervalType.Auto)
					{
						// Interval types declared before Hours show only the date, while Hours and
						// later add the time. For example, an OLE Automation value of 2.5 shows as
						// 1 January 1900 in short date form, or with a time of 12:00 under the g
						// pattern. Both use the current culture, not the culture argument.
						if(type < DateTimeIntervalType.Hours)
						{
							DateTime tempTime = DateTime.FromOADate((double)value);
							return tempTime.ToShortDateString();
						}
						else
						{
							return DateTime.FromOADate((double)value).ToString("g", CultureInfo.CurrentCulture);
						}
					}
				}
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}

		/// <summary>
		/// Convert object from System.String type to double.
		/// </summary>
		/// <param name="context">Descriptor context.</param>
		/// <param name="culture">Culture info.</param>
		/// <param name="value">Value to be parsed.</param>
		public override object ConvertFrom(ITypeDescriptorContext context,CultureInfo culture,object value) 
		{
			object tempVal = null;

			bool isDate = false;
			if(context != null && context.Instance != null)
			{
				DateTimeIntervalType type = DateTimeIntervalType.Auto;
				// GetProperty is case-sensitive by default, so this looks for a property named
				// exactly intervalType, unlike ConvertTo, which reads IntervalType. When none is
				// found, the type stays Auto and is resolved through the axis below.
				PropertyInfo intervalTypeProperty = context.Instance.GetType().GetProperty("intervalType");
				if(intervalTypeProperty != null)
				{
					type = (DateTimeIntervalType)intervalTypeProperty.GetValue(context.Instance, null);
				}
				if(type == DateTimeIntervalType.Auto)
				{
					Axis axis = null;
					if(context.Instance is Axis)
					{
						axis = (Axis)context.Instance;
					}
					else
					{
						MethodInfo methodInfo = context.Instance.GetType().GetMethod("GetAxis");
						if(methodInfo != null)
						{
							axis = (Axis)methodInfo.Invoke(context.Instance, null);
						}
					}
					if(axis != null)
					{
						type = axis.GetAxisIntervalType();
					}
				}

				// Only a string on a date-typed owner forces a date parse; the Interval and
				// StripLine checks made in ConvertTo are not applied here.
				if(value is string)
				{
					if(type != DateTimeIntervalType.Number && type != DateTimeIntervalType.Auto)
					{
						isDate = true;
					}
				}
			}
			
			// The numeric parse is tried first and its failure is swallowed, so a string that is
			// not a number can still be accepted as a date.
			try
			{
				tempVal = base.ConvertFrom(context, culture, value);
			}
			catch(Exception)
			{
				tempVal = null;		
			}
			
			if(value is string)
			{
				// A date parse is tried either because the owner is date-typed or because the
				// numeric parse failed; on success the value is returned as its OLE Automation day
				// count.
				if(isDate || tempVal == null)
				{
					try 
					{ 
						tempVal = DateTime.Parse((string)value, CultureInfo.CurrentCulture).ToOADate();
						if(tempVal != null)
							return tempVal;
					}
					catch (Exception)
					{ 
						tempVal = null;
					}
				}
			}

			// Reached when no date was returned. A numeric string is parsed again and returned,
			// while a string that is neither a number nor a date makes this call throw the
			// DoubleConverter error to the caller. For example, 12.5 on a numeric axis ends here
			// as 12.5, and abc fails both parses and throws.
			return base.ConvertFrom( context, culture, value );
		}
	}

    /// <summary>
    /// Axis MinMax value converter class.
    /// </summary>
    public class AxisMinMaxValueConverter : DoubleConverter
    {
        /// <summary>
        /// Convert object to System.String type.
        /// </summary>
        /// <param name="context">Descriptor context.</param>
        /// <param name="culture">Culture info.</param>
        /// <param name="value">Value to be converted.</param>
        /// <param name="destinationType">Destination type.</param>
        /// <returns>Converted value(string).</returns>
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType) 
        {
            // Applies only when the owner is an Axis; unlike the label converter, it reads the
            // axis interval type directly, with no reflection.
            if (context != null &&
                context.Instance != null &&
                context.Instance is Axis)
            {
                Axis axis = (Axis)context.Instance;
                if (destinationType == typeof(string))
                {
                    // Dated values or default axis values
                    if (axis.InternalIntervalType == DateTimeIntervalType.Auto)
                    {
                        // With an Auto interval type the decision rests on the axis value type.
                        // DateTime, Time and Date values are all shown with the g pattern, so even
                        // Date values include a time part.
                        if (axis.GetAxisValuesType() == ChartValueTypes.DateTime || 
                            axis.GetAxisValuesType() == ChartValueTypes.Time ||
                            axis.GetAxisValuesType() == ChartValueTypes.Date)
                        {
                            DateTime tempTime = DateTime.FromOADate((double)value);
                            return tempTime.ToString("g", CultureInfo.CurrentCulture);
                        }
                    }

                    // Dated values
                    else if(axis.InternalIntervalType != DateTimeIntervalType.Number)
                    {
                        // An explicit non-Number interval type chooses the format as in the label
                        // converter: types before Hours give the short date only.
                        if (axis.InternalIntervalType < DateTimeIntervalType.Hours)
                        {
                            DateTime tempTime = DateTime.FromOADate((double)value);
                            return tempTime.ToShortDateString();
                        }
                        else
                        {
                            return DateTime.FromOADate((double)value).ToString("g", CultureInfo.CurrentCulture);
                        }
                    }
                }
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }


        /// <summary>
        /// Convert object from System.String type to double.
        /// </summary>
        /// <param name="context">Descriptor context.</param>
        /// <param name="culture">Culture info.</param>
        /// <param name="value">Value to be parsed.</param>
        public override object ConvertFrom(ITypeDescriptorContext context,CultureInfo culture,object value) 
        {
                object tempVal = null;
                bool isDate = false;
                // The same value-type and interval-type tests as ConvertTo decide whether a string
                // must be read as a date; non-string values never are.
                if (context != null &&
                    context.Instance != null &&
                    context.Instance is Axis)
                {
                    Axis axis = (Axis)context.Instance;
                    if (value is string)
                    {
                        if (axis.InternalIntervalType == DateTimeIntervalType.Auto)
                        {
                            if (axis.GetAxisValuesType() == ChartValueTypes.DateTime ||
                                axis.GetAxisValuesType() == ChartValueTypes.Date ||
                                axis.GetAxisValuesType() == ChartValueTypes.Time)
                            {
                                isDate = true;
                            }
                        }
                        else if (axis.InternalIntervalType != DateTimeIntervalType.Number)
                        {
                            isDate = true;
                        }
                    }
                }

                // From here the parse order matches the label converter: number first, then date,
                // then a final numeric parse that throws on failure.
                try
                {
                    tempVal = base.ConvertFrom(context, culture, value);
                }
                catch(Exception)
                {
                    tempVal = null;        
                }
                
                if(value is string)
                {
                    if(isDate || tempVal == null)
                    {
                        try 
                        { 
                            tempVal = DateTime.Parse((string)value, CultureInfo.CurrentCulture).ToOADate();
                            if(tempVal != null)
                                return tempVal;
                        }
                        catch (Exception)
                        { 
                            tempVal = null;
                        }
                    }
                }

            return base.ConvertFrom( context, culture, value );
        }
    }

    /// <summary>
    /// Title Angle Converter class
    /// </summary>
    public class StripLineTitleAngleConverter : Int32Converter
    {
        #region IStandardValues Implementation

        /// <summary>
        /// Determines if standard values are supported.
        /// </summary>
        /// <returns>Allways true.</returns>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context) 
        {
            return true;
        }

        /// <summary>
        /// Determines if list of possible values is exclusive.
        /// </summary>
        /// <returns>Allways true.</returns>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context) 
        {
            // Returning true here together with the standard-values flag makes the property grid
            // offer a drop-down limited to the listed angles.
            return true;
        }

        /// <summary>
        /// Gets the collection of standard values.
        /// </summary>
        /// <returns>Title angles.</returns>
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // Create list of angles to display in the property grid
            ArrayList list = new ArrayList();
            // The values are boxed ints, matching the Int32 type this converter handles.
            list.Add(0);
            list.Add(90);
            list.Add(180);
            list.Add(270);
            return new TypeConverter.StandardValuesCollection(list);
        }
        #endregion

    }

    // AxisElementIntervalValue converter.
    /// <summary>
    /// The AxisElementIntervalValueConverter class.
    /// </summary>
    public class AxisElementIntervalValueConverter : AxisIntervalValueConverter
    {
        /// <summary>
        /// Initializes a new instance of the AxisElementIntervalValueConverter class.
        /// </summary>
        public AxisElementIntervalValueConverter()
        {
            // Only clears the hideNotSet flag inherited from AxisIntervalValueConverter; all
            // conversion behaviour comes from the base class.
            hideNotSet = false;
        }
    }
}
