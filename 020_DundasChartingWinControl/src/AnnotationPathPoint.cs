using System;
using System.ComponentModel;
using System.Reflection;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Globalization;
using System.ComponentModel.Design.Serialization;
using System.ComponentModel.Design;
using Dundas.Charting.WinControl.Utilities;


namespace Dundas.Charting.WinControl
{
	/// <summary>
	/// AnnotationPathPoint.
	/// </summary>
	[
	TypeConverter(typeof(AnnotationPathPoint.PathPointConverter)),
	Description("Polyline annotation path point.")
	]	
	public class AnnotationPathPoint 
	{
		#region Fields
		
		// Path point X coordinate
		private float x;

		// Path point Y coordinate
		private float y;

		// Path point type
		private byte pointType = (byte)PathPointType.Line;
		#endregion

		#region Constructors

		#region PathPointConverter type converter

		#region PathPointConverter class
		/// <summary>
		/// Lets the forms designer write a path point into generated code as a constructor call.
		/// </summary>
		internal class PathPointConverter : TypeConverter
		{
			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
			{
				if(destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
				{
					return true;
				}
				return base.CanConvertTo (context, destinationType);
			}

			public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
			{
				if(destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
				{
					// Uses the runtime type, so value must be non-null and its type must have a
					// public parameterless constructor.
					System.Reflection.ConstructorInfo constructorInfo = 
						value.GetType().GetConstructor(Type.EmptyTypes);

					// No arguments, and false marks the description incomplete, so the serializer
					// goes on to write the properties as assignments after the constructor call.
					return new  System.ComponentModel.Design.Serialization.InstanceDescriptor(constructorInfo, null, false);
				}
				return base.ConvertTo (context, culture, value, destinationType);
			}
		}
		#endregion

		#endregion

		/// <summary>
		/// Public constructor.
		/// </summary>
		public AnnotationPathPoint()
		{
		}

		/// <summary>
		/// Public constructor.
		/// </summary>
		/// <param name="x">X coordinate.</param>
		/// <param name="y">Y coordinate.</param>
		public AnnotationPathPoint( float x, float y)
		{
			// PointType keeps its Line default here.
			this.x = x;
			this.y = y;
		}

		/// <summary>
		/// Public constructor.
		/// </summary>
		/// <param name="x">X coordinate.</param>
		/// <param name="y">Y coordinate.</param>
		/// <param name="type">Point type.</param>
		public AnnotationPathPoint( float x, float y, byte type)
		{
			this.x = x;
			this.y = y;
			// Any byte is stored as given.
			this.pointType = type;
		}

		#endregion // Constructors

		#region Properties


		#region X property

		/// <summary>
		/// Gets or sets an annotation path point's X coordinate.
		/// </summary>
		[
		DefaultValue(0.0f),
		Category("Position"),
		Browsable(true),
		Description("Gets or sets an annotation path point's X coordinate.")
		]
		public float X
		{
			// DefaultValue 0 means the designer writes X only when it is non-zero.
			get
			{
				return this.x;
			}
			set
			{
				this.x = value;
			}
		}
		#endregion

		#region Y property

		/// <summary>
		/// Gets or sets annotation path point Y coordinate.
		/// </summary>
		[
		Category("Position"),
		DefaultValue(0.0f),
		Browsable(true),
		Description("Gets or sets annotation path point Y coordinate.")
		]
		public float Y
		{
			get
			{
				return this.y;
			}
			set
			{
				this.y = value;
			}
		}
		#endregion

		#region PathPointType property

		/// <summary>
		/// Gets or sets annotation path point type.
		/// </summary>
		[
		Browsable(false),
		DefaultValue((byte)PathPointType.Line),
		Category("Position"),
		EditorBrowsable(EditorBrowsableState.Never),
		Description("Gets or sets annotation path point type.")
		]
		public byte PointType
		{
			// The DefaultValue attribute must stay equal to the field's Line initializer, or a
			// default point would be reported as changed.
			get
			{
				return this.pointType;
			}
			set
			{
				this.pointType = value;
			}
		}

		#endregion

		#region Name property

		/// <summary>
		/// Gets annotation path point name.
		/// </summary>
		[
		Category("Misc"),
		DefaultValue("PathPoint"),
		Browsable(false),
		SerializationVisibilityAttribute( SerializationVisibility.Hidden ),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ),
		EditorBrowsable(EditorBrowsableState.Never),
		Description("Gets or sets annotation path point type.")
		]
		public string Name
		{
			// Every point returns the same fixed name; there is no setter, and it is hidden from
			// both serializers.
			get
			{
				return "PathPoint";
			}
		}
	
		#endregion
	    #endregion
	}
}
