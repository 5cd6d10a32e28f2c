using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Resources;
using System.Windows.Forms;
using System.Windows.Forms.Design;


namespace Dundas.Charting.WinControl.ToolBox
{
	#region TripleResolutionImage class

	/// <summary>
	/// Defines a class for storing three different standard sizes of 
	/// the same image.
	/// </summary>
	[
	Description("Triple Resolution Image class.")
	]
	internal class TripleResolutionImage
	{
		#region Fields

		// List (16x16) image
		[Description("The list (16x16) image.")]
		private Image		listImage;

		// Icons (32x32) image
		[Description("The icon (32x32) image.")]
		private Image		iconImage;

		// Thumbnail (128x128) image
		[Description("The thumbnail (128x128) image.")]
		private Image		thumbnailImage;

		#endregion

		#region Constructors

		/// <summary>
		/// Default constructor.
		/// </summary>
		[
		Description("Constructor.")
		]
		public TripleResolutionImage()
		{
		}

		/// <summary>
		/// Initilaization constructor.
		/// </summary>
		/// <param name="listImage">List (16x16) image.</param>
		/// <param name="iconImage">Icons (32x32) image.</param>
		/// <param name="thumbnailImage">Thumbnail (128x128) image.</param>
		[
		Description("Constructor.")
		]
		public TripleResolutionImage(Image listImage, Image iconImage, Image thumbnailImage)
		{
			this.ListImage = listImage;
			this.IconImage = iconImage;
			this.ThumbnailImage = thumbnailImage;
		}

		#endregion

		#region Methods
			
		/// <summary>
		/// The list (16x16) image.
		/// </summary>
		[
		Description("The list (16x16) image.")
		]
		public Image ListImage
		{
			get
			{
				return this.listImage;
			}
			set
			{
				// The old image is disposed before it is replaced, so an Image obtained from the
				// getter becomes unusable after the next assignment.
				if(this.listImage != null)
				{
					this.listImage.Dispose();
				}

				if(value == null)
				{
					this.listImage = null;
				}
				else
				{
					// Any other size is rescaled to exactly 16x16 with no aspect ratio kept. For
					// example, a 64x32 image is squashed to 16x16.
					if(value.Width != 16 || value.Height != 16)
					{
						this.listImage = new Bitmap(value, new Size(16, 16));
					}
					else
					{
						// A copy is stored even at the right size. The stored image is never value
						// itself, so the caller keeps ownership of value.
						this.listImage = value.Clone() as Image;
					}
				}

				// Raised on every assignment, including null and unchanged pictures. The
				// constructor raises it three times before any handler can be attached.
				this.RaiseImageChangedEvent();
			}
		}

		/// <summary>
		/// The icon (32x32) image.
		/// </summary>
		[
		Description("The icon (32x32) image.")
		]
		public Image IconImage
		{
			get
			{
				return this.iconImage;
			}
			set
			{
				if(this.iconImage != null)
				{
					this.iconImage.Dispose();
				}

				if(value == null)
				{
					this.iconImage = null;
				}
				else
				{
					// Same rule as ListImage, at 32x32.
					if(value.Width != 32 || value.Height != 32)
					{
						this.iconImage = new Bitmap(value, new Size(32, 32));
					}
					else
					{
						this.iconImage = value.Clone() as Image;
					}
				}

				this.RaiseImageChangedEvent();
			}
		}

		/// <summary>
		/// The thumbnail (128x128) image.
		/// </summary>
		[
		Description("The thumbnail (128x128) image.")
		]
		public Image ThumbnailImage
		{
			get
			{
				return this.thumbnailImage;			
			}
			set
			{
				if(this.thumbnailImage != null)
				{
					this.thumbnailImage.Dispose();
				}

				if(value == null)
				{
					this.thumbnailImage = null;
				}
				else
				{
					// Same rule at 128x128. For example, a 256x128 image becomes 128x128, halving
					// its width and keeping its height.
					if(value.Width != 128 || value.Height != 128)
					{
						this.thumbnailImage = new Bitmap(value, new Size(128, 128));
					}
					else
					{
						this.thumbnailImage = value.Clone() as Image;
					}
				}

				this.RaiseImageChangedEvent();
			}
		}

		#endregion

		#region Events

		/// <summary>
		/// The ImageChanged event.
		/// </summary>
		[
		Description("The ImageChanged event.")
		]
		public event EventHandler ImageChanged;

		/// <summary>
		/// Raises the ImageChanged event.
		/// </summary>
		[
		Description("Raises the ImageChanged event.")
		]
		protected void RaiseImageChangedEvent()
		{
			this.OnImageChanged( EventArgs.Empty );
		}

		/// <summary>
		/// Internally handles the ImageChanged event.
		/// </summary>
		/// <param name="e">EventArgs object.</param>
		[
		Description("Internally handles the ImageChanged event.")
		]
		protected virtual void OnImageChanged(EventArgs e)
		{
			// Having no subscribers is the normal case during construction.
			if( this.ImageChanged != null )
				this.ImageChanged( this, e );
		}

		#endregion
	}

	#endregion

	#region CoolBarSlot class

	/// <summary>
	/// Defines a slot.
	/// </summary>
	[
	Description("Cool Bar Slot class")
	]
	internal class CoolBarSlot : Control
	{
		#region Fields
		
		[Description("The cool bar collection of cool bars in this slot")]
		private CoolBarCollection bars;

		[Description("The cool bar simple collection for the drawing order")]
		private CoolBarSimpleCollection drawingOrder;

		[Description("The desired size for this slot")]
		private Size desiredSize;

		[Description("The cool bar dock that owns this slot")]
		private CoolBarDock owner;
		
		#endregion

		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		[
		Description("Constructor")
		]
		public CoolBarSlot()
		{
			// Height 20 holds only until the first RecalcSize replaces it with the tallest bar's
			// height.
			this.desiredSize = new Size(this.Width, 20);
			this.bars = new CoolBarCollection(this);
			this.drawingOrder = new CoolBarSimpleCollection();

			//Set styles for optimized flickerfree drawing
			this.SetStyle(ControlStyles.ResizeRedraw, false);
			this.SetStyle(ControlStyles.Selectable, false);
			this.SetStyle(ControlStyles.DoubleBuffer, true);
			this.SetStyle(ControlStyles.UserPaint, true); 
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);

			TabStop = false;
		}

		#endregion

		#region Methods
			
		/// <summary>
		/// The desired Size for this slot.
		/// </summary>
		[
		ReadOnly( true ),
		Browsable( false ),
		Description("The desired Size for this slot")
		]
		public Size DesiredSize
		{
			get
			{
				return this.desiredSize;
			}
			set
			{
				// Skipping equal values avoids a full relayout when nothing changed.
				if(value != this.desiredSize)
				{
					this.desiredSize = value;
					this.RecalcLayout();
				}
			}
		}

		/// <summary>
		/// The CoolBarCollection of bars in this slot.
		/// </summary>
		[
		Browsable(true),
		Category("Data"),
		Description("The CoolBarCollection of bars in this slot")
		]
		public CoolBarCollection Bars
		{
			get
			{
				return this.bars;
			}
		}

		/// <summary>
		/// The CoolBarSimpleCollection of bars in the drawing order.
		/// </summary>
		[
		Browsable(false),
		ReadOnly( true ),
		Description("The CoolBarSimpleCollection of bars in the drawing order")
		]
		public CoolBarSimpleCollection DrawingOrder
		{
			get
			{
				return this.drawingOrder;
			}
		}

		/// <summary>
		/// The CoolBarDock owner for this slot
		/// </summary>
		[
		ReadOnly( true ),
		Browsable( false ),
		Description("The CoolBarDock owner for this slot")
		]
		public CoolBarDock Owner
		{
			get
			{
				return this.owner;
			}
			set
			{
				if(value != this.owner)
				{
					this.owner = value;
				}
			}
		}

		/// <summary>
		/// Move the specified cool bar to the end of the drawing order.
		/// </summary>
		/// <param name="bar">The CoolBar to move to the end of the drawing order</param>
		public void MoveBarToEndOfDrawingOrder(CoolBar bar)
		{
			// The collection hooks add every bar in Bars to DrawingOrder, so a miss means the bar
			// was never added to this slot.
			int index = this.DrawingOrder.IndexOf( bar );
			if( index == -1 )
				throw new InvalidOperationException( "Cool bar not found in drawing order" );
			else if( index != this.DrawingOrder.Count - 1 )
			{
				// Bars later in DrawingOrder are placed later by ResizeContent. A bar that is
				// already last is left untouched.
				this.DrawingOrder.RemoveAt( index );
				this.DrawingOrder.Add( bar );
			}
		}

		/// <summary>
		/// Recalculate the size of the contents.
		/// </summary>
		[
		Description("Recalculate the size of the contents")
		]
		public void RecalcSize()
		{
			int maxHeight = 0;
			foreach(CoolBar bar in this.Bars)
			{
				bar.RecalcSize();
				maxHeight = (maxHeight > bar.DesiredSize.Height ?
				             maxHeight : bar.DesiredSize.Height);
			}
			// Writes the field rather than DesiredSize, whose setter calls RecalcLayout and would
			// lead back here. With no bars the height becomes 0, replacing the initial 20. Width
			// stays the slot's current Width.
			this.desiredSize = new Size( this.Width, maxHeight );
		}

		/// <summary>
		/// Resize and redraw the contents.
		/// </summary>
		[
		Description("Resize and redraw the contents")
		]
		public void RecalcLayout()
		{
			// A change in a slot's height moves the slots below it, so a docked slot hands layout
			// to the whole dock.
			if( this.Owner != null )
				this.Owner.RecalcLayout();
			else
			{
				this.RecalcSize();
				// Without a dock the slot keeps its Location and current Width and takes the
				// tallest bar's height.
				this.ResizeContent( new System.Drawing.Rectangle( this.Location, this.DesiredSize));
			}
		}

		/// <summary>
		/// Resize the contents to a given size.
		/// </summary>
		/// <param name="bounds">The Rectangle to resize the contents</param>
		[
		Description("Resize the contents to a given size")
		]
		public void ResizeContent( Rectangle bounds )
		{
			// Bounds is set first so ClientRectangle already has the new width when
			// InsertRectangle clamps bars to it.
			this.Bounds = bounds;

			// Work out new locations for each cool bar
			CoolBarRectangleCollection regionUsed = new CoolBarRectangleCollection();

			// Bars are placed one by one in drawing order, and each placement may shift those
			// already placed. Reordering DrawingOrder, for example with
			// MoveBarToEndOfDrawingOrder, can therefore change where overlapping bars end up.
			foreach(CoolBar bar in this.DrawingOrder)
			{
				// Calculate actual location and size required
				Rectangle area = new Rectangle( bar.DesiredLocation,
					                            bar.DesiredSize );

				// regionUsed starts empty for every layout, so positions come only from each bar's
				// DesiredLocation and DesiredSize, not from where it sat before.
				this.InsertRectangle( bar, area, ref regionUsed );
			}

			// Resize all the cool bars
			foreach(CoolBarRectangle crect in regionUsed)
				crect.CoolBar.ResizeContent( crect.Rectangle );
		}

		/// <summary>
		/// Places one bar among those already placed, keeping regionUsed sorted by Left and free of
		/// horizontal overlap. Passes run right, back left, then right again. When the bars fit,
		/// each ends inside the client area. When they don't, the final right pass wins: the
		/// leftmost bar starts at the client's left edge and later ones extend past the right edge.
		/// </summary>
		private void InsertRectangle( CoolBar bar, Rectangle rectangle,
			ref CoolBarRectangleCollection regionUsed )
		{
			// Find position to add rectangle at
			int insertPosition = -1;

			// The <= puts a new bar ahead of an existing bar with the same Left, so among equal
			// starts the bar inserted later sits leftmost.
			for(int index=0; index<regionUsed.Count; index++)
				if(rectangle.Left <= regionUsed[index].Rectangle.Left)
				{
					insertPosition = index;
					break;
				}

			// No where to insert, so add at end of list
			if( insertPosition == -1 )
				insertPosition = regionUsed.Count;

			// Inserting before spreading fixes the order by Left. The passes below only shift bars
			// and never reorder them.
			regionUsed.Insert( insertPosition,
				               new CoolBarRectangle(bar, rectangle) );

			// Spread out all the cool bars to the right that will overlap
			for(int index = insertPosition; index < regionUsed.Count - 1; index++)
				if(regionUsed[index].Rectangle.Right > regionUsed[index+1].Rectangle.Left)
				{
					Rectangle area = regionUsed[index+1].Rectangle;
					// Positive amount the next bar must shift right. For example, if this bar ends
					// at 100 and the next starts at 80, the next moves 20 to start at 100. A shift
					// can cascade into the following pairs within the same loop.
					int overlap = regionUsed[index].Rectangle.Right - regionUsed[index+1].Rectangle.Left;
					area.Offset( overlap, 0 );
					regionUsed[index+1].Rectangle = area;
				}

			// See if the last rectangle is offscreen to the right
			if( regionUsed[ regionUsed.Count - 1 ].Rectangle.Right > this.ClientRectangle.Right)
			{
				Rectangle area = regionUsed[ regionUsed.Count - 1].Rectangle;
				// This is zero or negative here. For example, a client right edge of 300 and a
				// last bar ending at 340 give -40, which pulls the bar back so it ends at 300.
				int overlap = this.ClientRectangle.Right - regionUsed[ regionUsed.Count - 1 ].Rectangle.Right;
				area.Offset( overlap, 0 );
				regionUsed[ regionUsed.Count - 1 ].Rectangle = area;
			}

			// Spread out all the cool bars to the left that will overlap
			for(int index = regionUsed.Count - 1; index > 0; index--)
				if(regionUsed[index].Rectangle.Left < regionUsed[index-1].Rectangle.Right)
				{
					Rectangle area = regionUsed[index-1].Rectangle;
					// Negative amount. For example, if this bar starts at 150 and the previous one
					// ends at 170, the previous one moves 20 left so it ends at 150.
					int overlap = regionUsed[index].Rectangle.Left - regionUsed[index-1].Rectangle.Right;
					area.Offset( overlap, 0 );
					regionUsed[index-1].Rectangle = area;
				}

			// See if the first rectangle is offscreen to the left
			if( regionUsed[0].Rectangle.Left < this.ClientRectangle.Left)
			{
				Rectangle area = regionUsed[0].Rectangle;
				// Positive shift that brings the first bar's Left onto the client's left edge.
				int overlap = this.ClientRectangle.Left - regionUsed[0].Rectangle.Left;
				area.Offset( overlap, 0 );
				regionUsed[0].Rectangle = area;
			}

			// Spread out all the cool bars to the right that will overlap
			for(int index = 0; index < regionUsed.Count - 1; index++)
				if(regionUsed[index].Rectangle.Right > regionUsed[index+1].Rectangle.Left)
				{
					// Repeats the first right pass over the whole list, because the left clamp can
					// push the first bar back into its neighbour.
					Rectangle area = regionUsed[index+1].Rectangle;
					int overlap = regionUsed[index].Rectangle.Right - regionUsed[index+1].Rectangle.Left;
					area.Offset( overlap, 0 );
					regionUsed[index+1].Rectangle = area;
				}
		}
		#endregion

		#region Events

		/// <summary>
		/// Handle the resize event to layout the contents.
		/// </summary>
		/// <param name="e">EventArgs for the event</param>
		[
		Description("Handle the resize event to layout the contents")
		]
		protected override void OnResize(EventArgs e)
		{
			// A slot inside a dock is sized by the dock's ResizeContent, so only a slot without an
			// owner lays itself out on resize.
			if( this.Owner == null )
				this.RecalcLayout();
		}

		#endregion
	}
	#endregion

	#region CoolBarCollection class

	/// <summary>
	/// Collection of cool bar objects.
	/// </summary>
	[
	Description("Cool Bar Collection class")
	]
	internal sealed class CoolBarCollection : CollectionBase
	{
		#region Fields
		
		[Description("The owner of this collection")]
		private CoolBarSlot owner;

		#endregion

		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="owner">The CoolBarSlot owner for this collection</param>
		[
		Description("Constructor")
		]
		public CoolBarCollection(CoolBarSlot owner)
		{
			this.owner = owner;
		}

		#endregion

		#region Methods

		/// <summary>
		/// The CoolBarSlot owner of this collection.
		/// </summary>
		[
		Description("The CoolBarSlot owner of this collection")
		]
		public CoolBarSlot Owner
		{
			get
			{
				return this.owner;
			}
		}

		/// <summary>
		/// The CoolBar at the specified index.
		/// </summary>
		[
		Description("The CoolBar at the specified index")
		]
		public CoolBar this[int index]
		{
			get
			{
				return this.List[index] as CoolBar;
			}
			set
			{
				this.List[index] = value;
			}
		}

		/// <summary>
		/// Add a cool bar.
		/// </summary>
		/// <param name="coolBar">The cool bar to add</param>
		/// <returns>The index at which the cool bar is added</returns>
		[
		Description("Add a cool bar")
		]
		public int Add(CoolBar coolBar)
		{
			return this.List.Add( coolBar );
		}

		/// <summary>
		/// Insert a cool bar.
		/// </summary>
		/// <param name="index">The index at which to insert the cool bar</param>
		/// <param name="coolBar">The cool bar to insert</param>
		[
		Description("Insert a cool bar")
		]
		public void Insert(int index, CoolBar coolBar)
		{
			this.List.Insert(index, coolBar );
		}

		/// <summary>
		/// Remove a cool bar.
		/// </summary>
		/// <param name="coolBar">The cool bar to remove</param>
		[
		Description("Remove a cool bar")
		]
		public void Remove(CoolBar coolBar)
		{
			this.List.Remove( coolBar );
		}

		/// <summary>
		/// Return index of a cool bar.
		/// </summary>
		/// <param name="coolBar">The cool bar to get the index of</param>
		/// <returns>The index of the cool bar</returns>
		[
		Description("Return index of a cool bar")
		]
		public int IndexOf(CoolBar coolBar)
		{
			return this.List.IndexOf( coolBar );
		}

		/// <summary>
		/// Check for a cool bar.
		/// </summary>
		/// <param name="coolBar">The cool bar to check the existance of</param>
		/// <returns>True if the cool bar exists, otherwise False</returns>
		[
		Description("Check for a cool bar")
		]
		public bool Contains(CoolBar coolBar)
		{
			return this.List.Contains( coolBar );
		}

		#endregion

		#region Events

		/// <summary>
		/// Handle the insert event.
		/// </summary>
		/// <param name="index">The index at which the cool bar is inserted</param>
		/// <param name="item">The value being inserted for the cool bar</param>
		[
		Description("Handle the insert event")
		]
		protected override void OnInsert(int index, object item)
		{
			CoolBar coolBar = item as CoolBar;
			if(coolBar != null)
			{
				// Ownership, child control and drawing order are linked before the item enters the
				// list. A new bar always goes to the end of DrawingOrder, whatever index it is
				// inserted at.
				coolBar.Owner = this.Owner;
				this.Owner.Controls.Add( coolBar );
				this.Owner.DrawingOrder.Add( coolBar );
			}

			base.OnInsert(index, item);
		}

		/// <summary>
		/// Handle the insert complete event.
		/// </summary>
		/// <param name="index">The index at which the cool bar is inserted</param>
		/// <param name="item">The value inserted for the cool bar</param>
		[
		Description("Handle the insert complete event")
		]
		protected override void OnInsertComplete(int index, object item)
		{
			base.OnInsertComplete (index, item);
			// Layout runs in the Complete hook so that the list already holds the new bar.
			this.Owner.RecalcLayout();
		}

		/// <summary>
		/// Handle the set event.
		/// </summary>
		/// <param name="index">The index at which the cool bar is set</param>
		/// <param name="oldItem">The old value for the cool bar</param>
		/// <param name="newItem">The new value for the cool bar</param>
		[
		Description("Handle the set event")
		]
		protected override void OnSet(int index, object oldItem, object newItem)
		{
			// A replaced bar is fully unhooked before its successor is hooked. The successor joins
			// DrawingOrder at the end, not at the old bar's place.
			CoolBar coolBar = oldItem as CoolBar;
			if(coolBar != null)
			{
				coolBar.Owner = null;
				this.Owner.Controls.Remove( coolBar );
				this.Owner.DrawingOrder.Remove( coolBar );
			}

			coolBar = newItem as CoolBar;
			if(coolBar != null)
			{
				coolBar.Owner = this.Owner;
				this.Owner.Controls.Add( coolBar );
				this.Owner.DrawingOrder.Add( coolBar );
			}

			base.OnSet(index, oldItem, newItem);
		}

		/// <summary>
		/// Handle the set complete event.
		/// </summary>
		/// <param name="index">The index at which the cool bar is set</param>
		/// <param name="oldItem">The old value for the cool bar</param>
		/// <param name="newItem">The new value for the cool bar</param>
		[
		Description("Handle the set complete event")
		]
		protected override void OnSetComplete(int index, object oldItem, object newItem)
		{
			base.OnSetComplete (index, oldItem, newItem);
			this.Owner.RecalcLayout();
		}

		/// <summary>
		/// Handle the remove event.
		/// </summary>
		/// <param name="index">The index at which to remove the cool bar from</param>
		/// <param name="item">The cool bar to be removed</param>
		[
		Description("Handle the remove event")
		]
		protected override void OnRemove(int index, object item)
		{
			CoolBar coolBar = item as CoolBar;
			if(coolBar != null)
			{
				coolBar.Owner = null;
				this.Owner.Controls.Remove( coolBar );
				this.Owner.DrawingOrder.Remove( coolBar );
			}

			base.OnRemove(index, item);
		}

		/// <summary>
		/// Handle the remove complete event.
		/// </summary>
		/// <param name="index">The index at which to remove the cool bar from</param>
		/// <param name="item">The cool bar that was removed</param>
		[
		Description("Handle the remove complete event")
		]
		protected override void OnRemoveComplete(int index, object item)
		{
			base.OnRemoveComplete (index, item);
			this.Owner.RecalcLayout();
		}

		/// <summary>
		/// Handle the clear event.
		/// </summary>
		[
		Description("Handle the clear event")
		]
		protected override void OnClear()
		{
			// Ensure all cool bars are unhooked from ownership
			foreach(CoolBar coolBar in this.List)
			{
				// CollectionBase.Clear calls OnClear, not OnRemove, so each bar must be unhooked
				// here while the list still holds them.
				coolBar.Owner = null;
				this.Owner.Controls.Remove( coolBar );
				this.Owner.DrawingOrder.Remove( coolBar );
			}

			base.OnClear ();
		}

		/// <summary>
		/// Handle the clear complete event.
		/// </summary>
		[
		Description("Handle the clear complete event")
		]
		protected override void OnClearComplete()
		{
			base.OnClearComplete();
			this.Owner.RecalcLayout();
		}

		#endregion
	}
	#endregion

	#region CoolBarDock class

	/// <summary>
	/// Cool Bar Dock class.
	/// </summary>
	[
	Description("Cool Bar Dock class")
	]
	internal class CoolBarDock : Panel
	{
		#region Fields

		[Description("The cool bar slot collection for this docking window")]
		private CoolBarSlotCollection slots;

		[Description("The desired size of this docking window")]
		private Size desiredSize;

		[Description("A semaphore for the ResizeContent method")]
		private bool inResizeContent;
		
		#endregion

		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		[
		Description("Constructor")
		]
		public CoolBarDock()
		{
			this.desiredSize = new Size(this.Width, 0);
			this.slots = new CoolBarSlotCollection(this);
			// The height stays zero until slots are added, so an empty dock takes no space.
			this.Height = 0;
			this.SetStyle(ControlStyles.ResizeRedraw, false);
			this.SetStyle(ControlStyles.Selectable, false);
			this.SetStyle(ControlStyles.DoubleBuffer, true);
			this.SetStyle(ControlStyles.UserPaint, true); 
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			TabStop = false;
		}

		#endregion

		#region Methods

		/// <summary>
		/// The desired Size for this docking window.
		/// </summary>
		[
		ReadOnly( true ),
		Browsable( false ),
		Description("The desired Size for this docking window")
		]
		public Size DesiredSize
		{
			get
			{
				return this.desiredSize;
			}
			set
			{
				if(value != this.desiredSize)
				{
					this.desiredSize = value;
					this.RecalcLayout();
				}
			}
		}
		
		/// <summary>
		/// The CoolBarSlotCollection for this docking window.
		/// </summary>
		[
		Browsable(true),
		Category("Data"),
		Description("The CoolBarSlotCollection for this docking window")
		]
		public CoolBarSlotCollection Slots
		{
			get
			{
				return this.slots;
			}
		}

		/// <summary>
		/// Recalculates the size of the dock contents.
		/// </summary>
		[
		Description("Recalculates the size of the dock contents")
		]
		public void RecalcSize()
		{
			int totalHeight = 0;
			foreach(CoolBarSlot slot in this.Slots)
			{
				slot.RecalcSize();
				// Dock height is the sum of slot heights, so an empty dock is 0 high.
				totalHeight += slot.DesiredSize.Height;
			}
			// Only the height is derived; the width stays the dock's current Width.
			this.desiredSize = new Size( this.Width, totalHeight );
		}

		/// <summary>
		/// Counts nested SuspendLayout calls. Layout resumes only when every one has been matched.
		/// </summary>
		int	layoutSuspendCount = 0;

		/// <summary>
		/// Resizes and redraws the contents of the dock
		/// </summary>
		[
		Description("Resizes and redraws the contents of the dock")
		]
		public void RecalcLayout()
		{
			// While layout is suspended, changes to slots or bars skip relayout, and the outermost
			// ResumeLayout(true) catches up.
			if( this.layoutSuspendCount == 0 )
			{
				this.RecalcSize();
				this.ResizeContent( new System.Drawing.Rectangle( this.Location, this.DesiredSize));
			}
		}

		/// <summary>
		/// Resizes the contents of the dock to the given size.
		/// </summary>
		/// <param name="bounds">The Rectangle to resize the contents to</param>
		[
		Description("Resizes the contents of the dock to the given size")
		]
		public void ResizeContent( Rectangle bounds )
		{
			// The flag keeps OnResize from starting another RecalcLayout while this method changes
			// Bounds itself.
			this.inResizeContent = true;
			this.Bounds = bounds;
			this.inResizeContent = false;

			// Work out location of each slot
			Point nextOrigin = new Point( 0, 0 );
			// Slots stack top to bottom in collection order, each taking the full client width.
			// For example, slot heights of 24 and 30 give origins at y=0 and y=24.
			foreach(CoolBarSlot slot in this.Slots)
			{
				slot.ResizeContent( new Rectangle( nextOrigin, new Size( this.ClientRectangle.Width, slot.DesiredSize.Height ) ) );
				// Advances by the slot's actual Height after ResizeContent, not by its desired
				// height.
				nextOrigin.Offset( 0, slot.Height );
			}
		}

		/// <summary>
		/// Suspends the layout logic.
		/// </summary>
		public new void SuspendLayout()
		{
			// base.SuspendLayout is still called so the standard Windows Forms layout is suspended
			// too.
			base.SuspendLayout ();
			this.layoutSuspendCount++;
		}

		/// <summary>
		/// Resumes the layout logic.
		/// </summary>
		/// <param name="performLayout">A value indicating whether to recalculate the layout</param>
		public new void ResumeLayout( bool performLayout )
		{
			base.ResumeLayout (performLayout);

			// Extra ResumeLayout calls cannot drive the count below zero.
			if( this.layoutSuspendCount > 0 )
				this.layoutSuspendCount--;
			if( this.layoutSuspendCount == 0 )
			{
				// Only the outermost resume triggers a relayout, and only when performLayout is
				// true.
				if( performLayout )
					this.RecalcLayout ();
			}
		}

		/// <summary>
		/// Resumes the layout logic. Recalcs the layout.
		/// </summary>
		public new void ResumeLayout()
		{
			this.ResumeLayout( true );
		}
		#endregion

		#region Events

		/// <summary>
		/// Handles the resize event and lays out the contents.
		/// </summary>
		/// <param name="e">EventArgs objects for the event</param>
		[
		Description("Handles the resize event and lays out the contents")
		]
		protected override void OnResize(EventArgs e)
		{
			base.OnResize (e);
			// base.OnResize runs first, so Resize handlers still fire while ResizeContent is
			// setting Bounds.
			if(! this.inResizeContent )
				this.RecalcLayout();
		}

		#endregion
	}

	#endregion

	#region CoolBarSlotCollection class

	/// <summary>
	/// The CoolBarSlot Collection.
	/// </summary>
	[
	Description("Cool Bar Collection class")
	]
	internal sealed class CoolBarSlotCollection : CollectionBase
	{
		#region Fields

		[Description("The cool bar dock owner of this collection")]
		private CoolBarDock owner;

		#endregion

		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="owner">The CoolBarDock owner of this collection</param>
		[
		Description("Constructor")
		]
		public CoolBarSlotCollection(CoolBarDock owner)
		{
			this.owner = owner;
		}

		#endregion

		#region Methods

		/// <summary>
		/// The CoolBarDock owner of this collection.
		/// </summary>
		[
		Browsable( false ),
		Description("The CoolBarDock owner of this collection")
		]
		private CoolBarDock Owner
		{
			get
			{
				return this.owner;
			}
		}

		/// <summary>
		/// The CoolBarSlot object at the specified index.
		/// </summary>
		[
		Description("The CoolBarSlot object at the specified index")
		]
		public CoolBarSlot this[int index]
		{
			get
			{
				return this.List[index] as CoolBarSlot;
			}
			set
			{
				this.List[index] = value;
			}
		}

		/// <summary>
		/// Adds a cool bar slot to the collection.
		/// </summary>
		/// <param name="coolBarSlot">The CoolBarSlot to add to the collection</param>
		/// <returns>The index at which the cool bar slot is inserted</returns>
		[
		Description("Adds a cool bar slot to the collection")
		]
		public int Add(CoolBarSlot coolBarSlot)
		{
			return this.List.Add( coolBarSlot );
		}

		/// <summary>
		/// Inserts a cool bar slot into the collection.
		/// </summary>
		/// <param name="index">The index at which to insert the CoolBarSlot</param>
		/// <param name="coolBarSlot">The CoolBarSlot to insert</param>
		[
		Description("Inserts a cool bar slot into the collection")
		]
		public void Insert(int index, CoolBarSlot coolBarSlot)
		{
			this.List.Insert(index, coolBarSlot );
		}

		/// <summary>
		/// Remove a cool bar slot
		/// </summary>
		/// <param name="coolBarSlot">The CoolBarSlot to remove</param>
		[
		Description("Remove a cool bar slot")
		]
		public void Remove(CoolBarSlot coolBarSlot)
		{
			this.List.Remove( coolBarSlot );
		}
		
		/// <summary>
		/// Return index of a cool bar slot
		/// </summary>
		/// <param name="coolBarSlot">The CoolBarSlot to return the index of</param>
		/// <returns>The index of the specified CoolBarSlot</returns>
		[
		Description("Return index of a cool bar slot")
		]
		public int IndexOf(CoolBarSlot coolBarSlot)
		{
			return this.List.IndexOf( coolBarSlot );
		}

		/// <summary>
		/// Check for a cool bar slot.
		/// </summary>
		/// <param name="coolBarSlot">The CoolBarSlot to check the existance of</param>
		/// <returns>True if the CoolBarSlot exists, otherwise False</returns>
		[
		Description("Check for a cool bar slot")
		]
		public bool Contains( CoolBarSlot coolBarSlot )
		{
			return this.List.Contains( coolBarSlot );
		}

		#endregion

		#region Events

		/// <summary>
		/// Handles the insert event.
		/// </summary>
		/// <param name="index">The index at which the CoolBarSlot is inserted</param>
		/// <param name="item">The value being inserted for the CoolBarslot</param>
		[
		Description("Handles the insert event")
		]
		protected override void OnInsert(int index, object item)
		{
			CoolBarSlot coolBarSlot = item as CoolBarSlot;
			if(coolBarSlot != null)
			{
				coolBarSlot.Owner = this.Owner;
				// Slots have no drawing order; their list order alone sets their vertical
				// position.
				this.Owner.Controls.Add( coolBarSlot );
			}

			base.OnInsert(index, item);
		}

		/// <summary>
		/// Handles the insert complete event.
		/// </summary>
		/// <param name="index">The index at which the CoolBarSlot is inserted</param>
		/// <param name="item">The value of the inserted CoolBarSlot</param>
		[
		Description("Handles the insert complete event")
		]
		protected override void OnInsertComplete(int index, object item)
		{
			base.OnInsertComplete (index, item);
			this.Owner.RecalcLayout();
		}

		/// <summary>
		/// Handles the set event.
		/// </summary>
		/// <param name="index">The index of the new CoolBarSlot</param>
		/// <param name="oldItem">The old value of the CoolBarSlot</param>
		/// <param name="newItem">The new value of the CoolBarSlot</param>
		[
		Description("Handles the set event")
		]
		protected override void OnSet(int index, object oldItem, object newItem)
		{
			CoolBarSlot coolBarSlot = oldItem as CoolBarSlot;
			if(coolBarSlot != null)
			{
				coolBarSlot.Owner = null;
				this.Owner.Controls.Remove( coolBarSlot );
			}

			coolBarSlot = newItem as CoolBarSlot;
			if(coolBarSlot != null)
			{
				coolBarSlot.Owner = this.Owner;
				this.Owner.Controls.Add( coolBarSlot );
			}

			base.OnSet(index, oldItem, newItem);
		}

		/// <summary>
		/// Handles the set complete event.
		/// </summary>
		/// <param name="index">The index at which the CoolBarSlot is set</param>
		/// <param name="oldItem">The old value of the CoolBarSlot</param>
		/// <param name="newItem">The new value of the CoolBarSlot</param>
		[
		Description("Handles the set complete event")
		]
		protected override void OnSetComplete(int index, object oldItem, object newItem)
		{
			base.OnSetComplete (index, oldItem, newItem);
			this.Owner.RecalcLayout();
		}

		/// <summary>
		/// Handles the remove event.
		/// </summary>
		/// <param name="index">The index of the CoolBarSlot to remove</param>
		/// <param name="item">The value of the CoolBarSlot being removed</param>
		[
		Description("Handles the remove event")
		]
		protected override void OnRemove(int index, object item)
		{
			CoolBarSlot coolBarSlot = item as CoolBarSlot;
			if(coolBarSlot != null)
			{
				coolBarSlot.Owner = null;
				this.Owner.Controls.Remove( coolBarSlot );
			}

			base.OnRemove(index, item);
		}

		/// <summary>
		/// Handles the remove complete event.
		/// </summary>
		/// <param name="index">The index from which the CoolBarSlot was removed</param>
		/// <param name="item">The value of the CoolBarSlot being removed</param>
		[
		Description("Handles the remove complete event")
		]
		protected override void OnRemoveComplete(int index, object item)
		{
			base.OnRemoveComplete (index, item);
			this.Owner.RecalcLayout();
		}

		/// <summary>
		/// Handles the clear event.
		/// </summary>
		[
		Description("Handles the clear event")
		]
		protected override void OnClear()
		{
			// Ensure all cool bar slots are unhooked from ownership
			foreach(CoolBarSlot coolBarSlot in this.List)
			{
				coolBarSlot.Owner = null;
				this.Owner.Controls.Remove( coolBarSlot );
			}

			base.OnClear ();
		}

		/// <summary>
		/// Handles the clear complete event.
		/// </summary>
		[
		Description("Handles the clear complete event")
		]
		protected override void OnClearComplete()
		{
			base.OnClearComplete();
			this.Owner.RecalcLayout();
		}

		#endregion
	}

	#endregion

	#region CoolBarDockDictionary class

	/// <summary>
	/// Defines the CoolBar Dock Dictionary.
	/// </summary>
	[
	Description("Cool Bar Dock Dictionary class")
	]
	internal sealed class CoolBarDockDictionary : DictionaryBase
	{
		#region Constructors

		/// <summary>
		/// Default constructor.
		/// </summary>
		[
		Description("Constructor")
		]
		public CoolBarDockDictionary()
		{
		}

		#endregion

		#region Methods
		
		/// <summary>
		/// The CoolBarDock with the specified name.
		/// </summary>
		[
		Description("The CoolBarDock with the specified name")
		]
		public CoolBarDock this[string name]
		{
			get
			{
				// A missing name gives null rather than an exception.
				return this.Dictionary[name] as CoolBarDock;
			}
			set
			{
				// Adds the name or replaces its dock, whereas Add throws when the name already
				// exists.
				this.Dictionary[name] = value;
			}
		}

		/// <summary>
		/// Add a cool bar dock.
		/// </summary>
		/// <param name="name">The name of the cool bar dock to add</param>
		/// <param name="coolBarDock">The cool bar dock to add</param>
		[
		Description("Add a cool bar dock")
		]
		public void Add( string name, CoolBarDock coolBarDock )
		{
			// Throws ArgumentException for a name that is already present.
			this.Dictionary.Add( name, coolBarDock );
		}

		/// <summary>
		/// Remove a cool bar dock.
		/// </summary>
		/// <param name="name">The name of the cool bar dock to remove</param>
		[
		Description("Remove a cool bar dock")
		]
		public void Remove( string name )
		{
			this.Dictionary.Remove( name );
		}

		/// <summary>
		/// Check for a cool bar dock.
		/// </summary>
		/// <param name="name">The name of the CoolBarDock to check the existance of</param>
		/// <returns>True if the CoolBarDock exists, otherwise False</returns>
		[
		Description("Check for a cool bar dock")
		]
		public bool Contains( string name )
		{
			return this.Dictionary.Contains( name );
		}

		/// <summary>
		/// Find first key for a cool bar dock.
		/// </summary>
		/// <param name="coolBarDock">The cool bar dock to return the key for</param>
		/// <returns>The key for the cool bar dock</returns>
		[
		Description("Find first key for a cool bar dock")
		]
		public string FindFirst( CoolBarDock coolBarDock )
		{
			// Matches by reference. If one dock is stored under several names, which name counts
			// as first is not defined by the dictionary's order. No match returns null.
			foreach(DictionaryEntry de in this.Dictionary)
				if(de.Value == coolBarDock)
					return de.Key as string;

			return null;
		}

		#endregion
	}

	#endregion
}
