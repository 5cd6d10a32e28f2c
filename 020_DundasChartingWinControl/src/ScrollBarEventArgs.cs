using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Resources;

//	Original file name:	ScrollBarEventArgs.cs
//
//  Namespace:		Dundas.Charting.WinControl
//	Classes:		ScrollBarEventArgs
//
//  Purpose:		This is special event that occurs only when user interact
//					with scroll buttons of the scroll bar. It contains Axis,
//					ButtonType and Handled flag.
//




namespace Dundas.Charting.WinControl
{
	/// <summary>
	/// ScrollBaEventArgs event object. This event occurs when user click on the 
	/// scroll buttons inside scroll bar.
	/// </summary>
	public class ScrollBarEventArgs:EventArgs
	{
		#region Fields

		/// <summary>
		/// Set once by the constructor; both Axis and ChartArea are read from it.
		/// </summary>
		private Axis				axis = null;

		// Indicates that event is handled already
		private bool				handled = false;

		// Mouse cursor position
		private int					mousePositionX = 0;
		private int					mousePositionY = 0;

		// Type of the scroll button clicked
		private ScrollBarButtonType	buttonType = ScrollBarButtonType.None;

		#endregion


		#region Constructors
		
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="axis">Scroll bar axis.</param>
		/// <param name="x">X position of the mouse cursor.</param>
		/// <param name="y">Y position of the mouse cursor.</param>
		/// <param name="buttonType">Type of the button clicked.</param>
		public ScrollBarEventArgs(
			Axis					axis,			// Scroll bar axis
			int						x,				// X position of the mouse cursor
			int						y,				// Y position of the mouse cursor
			ScrollBarButtonType		buttonType )	// Type of the button clicked
		{
			// Set fields
			this.axis			= axis;
			// Position and button type are fixed at construction and exposed read-only; only
			// Handled can change after the event is raised.
			this.mousePositionX	= x;
			this.mousePositionY	= y;
			this.buttonType		= buttonType;

		}

		#endregion

		#region Public properties

		/// <summary>
		/// Axis of the event.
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
		/// Chart area of the event.
		/// </summary>
		[Description("Chart area of the event.")]
		public ChartArea ChartArea
		{
			get
			{
				// Dereferences the axis passed to the constructor, so reading this property throws
				// when the event was raised with a null axis.
				return this.axis.chartArea;
			}
		}

		/// <summary>
		/// Type of the scroll button clicked.
		/// </summary>
		[Description("Type of the scroll button clicked.")]
		public ScrollBarButtonType ButtonType
		{
			get
			{
				return this.buttonType;
			}
		}

		/// <summary>
		/// Indicates that event is handled by user and no further processing is required.
		/// </summary>
		[Description("Indicates that event is handled by user and no further processing is required.")]
		public bool Handled
		{
			get
			{
				return this.handled;
			}
			// A handler sets this to true to tell the raiser that no further processing is
			// required for this click.
			set
			{
				this.handled = value;
			}
		}

		
		/// <summary>
		/// Mouse cursor X position.
		/// </summary>
		[Description("Mouse cursor X position.")]
		public int MousePositionX
		{
			get
			{
				return this.mousePositionX;
			}
		}

		/// <summary>
		/// Mouse cursor Y position.
		/// </summary>
		[Description("Mouse cursor Y position.")]
		public int MousePositionY
		{
			get
			{
				return this.mousePositionY;
			}
		}

		#endregion
	}
}
