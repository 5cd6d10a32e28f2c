using System;
using System.ComponentModel;

namespace Dundas.Charting.WinControl
{
	/// <summary>
	/// Data container class used for axis view events
	/// </summary>
	public class ViewEventArgs : EventArgs
	{
		private Axis axis;
		/// <summary>
		/// NaN marks a value not supplied; the two-argument constructor leaves the size as NaN.
		/// </summary>
		private double newPosition = Double.NaN;
		private double newSize = Double.NaN;
		/// <summary>
		/// When the two-argument constructor is used, this keeps the enum default.
		/// </summary>
		private DateTimeIntervalType newSizeType;

		/// <summary>
		/// Constructor for ViewEventArgs
		/// </summary>
		/// <param name="axis">Axis</param>
		/// <param name="newPosition">New position</param>
		public ViewEventArgs(Axis axis, double newPosition)
		{
			this.axis = axis;
			this.newPosition = newPosition;
		}

		/// <summary>
		/// Constructor for ViewEventArgs
		/// </summary>
		/// <param name="axis">Axis</param>
		/// <param name="newPosition">New position</param>
		/// <param name="newSize">New size</param>
		/// <param name="newSizeType">New size type</param>
		public ViewEventArgs(Axis axis, double newPosition, double newSize, DateTimeIntervalType newSizeType)
		{
			this.axis = axis;
			this.newPosition = newPosition;
			this.newSize = newSize;
			this.newSizeType = newSizeType;
		}

		/// <summary>
		/// Axis of the event
		/// </summary>
		[Description("Axis of the event.")]
		public Axis Axis
		{
			get
			{
				return this.axis;
			}
		}

		/// <summary>
		/// Chart area of the event
		/// </summary>
		[Description("Chart area of the event.")]
		public ChartArea ChartArea
		{
			get
			{
				// This reads the axis on each call, so a null axis throws here rather than at
				// construction.
				return this.axis.chartArea;
			}
		}

		/// <summary>
		/// New data view start position
		/// </summary>
		[Description("New data view start position.")]
		public double NewPosition
		{
			get
			{
				return this.newPosition;
			}
			set
			{
				this.newPosition = value;
			}
		}

		/// <summary>
		/// New data view size
		/// </summary>
		[Description("New data view size.")]
		public double NewSize
		{
			get
			{
				return this.newSize;
			}
			set
			{
				this.newSize = value;
			}
		}

		/// <summary>
		/// Units type of the new data view size
		/// </summary>
		[Description("New data view size units type.")]
		public DateTimeIntervalType NewSizeType
		{
			get
			{
				return this.newSizeType;
			}
			set
			{
				// NotSet is never stored through this setter; it becomes Auto, so handlers cannot
				// clear the unit. The four-argument constructor assigns the field directly and can
				// still keep NotSet.
				this.newSizeType = (value != DateTimeIntervalType.NotSet) ? value : DateTimeIntervalType.Auto;
			}
		}
	}
}
