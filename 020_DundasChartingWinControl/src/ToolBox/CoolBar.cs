using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;

namespace Dundas.Charting.WinControl.ToolBox
{
	/// <summary>
	/// Merger class that handles color operations
	/// </summary>
	[Description("Color Builder class.")]
	internal class ColorBuilder
	{
		/// <summary>
		/// Private constructor - only static methods in the class
		/// </summary>
		[Description("Constructor.")]
		private ColorBuilder () {}

		/// <summary>
		/// Gets a new color from a multipled color
		/// </summary>
		/// <param name="color">Source color</param>
		/// <param name="multiplier">Multiplier to use to get new color</param>
		/// <returns>New color</returns>
		[Description("Builds a color from the source color and a multiplier.")]
		public static Color BuildColor(Color color, double multiplier)
		{
			// Each channel is scaled, truncated and capped at 255. R = 200 gives 255 at 1.3 and
			// 100 at 0.5. Alpha is not carried over, so the result is opaque.
			int r = (int)(color.R * multiplier);
			if (r > 255)
				r = 255;

			int g = (int)(color.G * multiplier);
			if (g > 255)
				g = 255;

			int b = (int)(color.B * multiplier);
			if (b > 255)
				b = 255;

			return Color.FromArgb(r, g, b);
		}

		/// <summary>
		/// Gets a new color from the blend of two existing colors
		/// </summary>
		/// <param name="color1">Color 1</param>
		/// <param name="color2">Color 2</param>
		/// <param name="blend">Value of color 1's impact of the new color</param>
		/// <returns>New color</returns>
		[Description("Blends two colors with the given blend ratio.")]
		public static Color BlendColors(Color color1, Color color2, double blend)
		{
			// blend is the weight of color1. With blend 0.25, R1 = 200 and R2 = 40, red = 50 + 30
			// = 80. Values of blend outside 0..1 can push a channel out of 0..255, and
			// Color.FromArgb throws for that.
			int r = (int)(color1.R * blend + color2.R * (1.0 - blend));
			int g = (int)(color1.G * blend + color2.G * (1.0 - blend));
			int b = (int)(color1.B * blend + color2.B * (1.0 - blend));
			return Color.FromArgb(r, g, b);
		}
	}

	/// <summary>
	/// Cool Bar Item base class - provides base functionality that Cool Bar Items can use.
	/// </summary>
	[Description("Cool Bar Item class")]
	internal class CoolBarItem
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		[Description("Constructor")]
		public CoolBarItem()
		{
		}

		/// <summary>
		/// Gets the Control representing the Cool Bar Item (overridden by sub-classes).
		/// </summary>
		[Category("Data")]
		[Browsable(true)]
		[Description("The Control for this cool bar item")]
		virtual public Control Control
		{
			// The base item has no control; subclasses return theirs.
			get { return null; }
		}

		/// <summary>
		/// The cool bar owner of this item
		/// </summary>
		[Description("The cool bar owner of the item")]
		CoolBar owner;

		/// <summary>
		/// The tooltip text for this cool bar item.
		/// </summary>
		[Description("The tooltip text for this item")]
		string toolTipText = "";
		/// <summary>
		/// The tooltip text for this cool bar item.
		/// </summary>
		[Category("Data")]
		[Browsable(true)]
		[Description("The tooltip text for this cool bar item")]
		public string ToolTipText
		{
			get { return toolTipText; }
			set 
			{
				// Setting the same text again does not call SetToolTip.
				if (value != toolTipText)
				{
					toolTipText = value;
					if (Owner != null)
					{
						// The tooltip is registered only when an owner is set. Text set before
						// that is stored but not shown until it is set again.
						Owner.ToolTipHandler.SetToolTip(Control, ToolTipText);
					}
				}
			}
		}

		/// <summary>
		/// The Cool Bar owner of this Cool Bar Item.
		/// </summary>
		[Browsable(false)]
		[ReadOnly(true)]
		[Description("The CoolBar owner for this cool bar item")]
		public CoolBar Owner
		{
			get { return owner; }
			set { owner = value; }
		}

		/// <summary>
		/// Recalculate the size of the contents.
		/// </summary>
		/// <returns>The size required for the Cool Bar Item.</returns>
		[Description("Recalculate the size of the contents")]
		virtual public Size RecalcSize()
		{
			// The base item reports a zero size.
			return new Size(0, 0);
		}

		/// <summary>
		/// Recalculate the layout of the contents.
		/// </summary>
		[Description("Recalculate the layout of the contents")]
		virtual public void RecalcLayout()
		{
		}

		/// <summary>
		/// Resize the contents to the given size.
		/// </summary>
		/// <param name="size">The size for the contents.</param>
		[Description("Resize the contents to a given size")]
		virtual public void ResizeContent(Size size)
		{
		}
	}

	/// <summary>
	/// Cool Bar Button - represents a standard button within a Cool Bar.
	/// </summary>
	[Description("Cool Bar Button class")]
	internal class CoolBarButton : CoolBarItem
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		[Description("Constructor.")]
		public CoolBarButton()
		{
			// The control is created with the item, so Control is never null for a button.
			button = new CoolBarButtonControl(this);
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		[Description("Constructor.")]
		public CoolBarButton(string text, bool showText, Int32 imageID, bool showImage, CoolBarButtonStyle buttonStyle)
		{
			button = new CoolBarButtonControl(this, text, showText, imageID, showImage, buttonStyle);
		}

		/// <summary>
		/// The button behind the cool bar item.
		/// </summary>
		[Description("The button behind the cool bar item")]
		CoolBarButtonControl button;

		/// <summary>
		/// The Control being managed by the Cool Bar Item.
		/// </summary>
		[Category("Data")]
		[Browsable(true)]
		[Description("The Control inside the cool bar item.")]
		public override Control Control
		{
			get { return button; }
		}


		#region Implemetaion Attributes
		private System.EventHandler OnClickDelegate;
		private System.EventHandler OnDropDownDelegate;
		CoolBarButtonClickStyle clickStyle = CoolBarButtonClickStyle.Normal;
		#endregion
		#region Implemetaion Members
		[Category("Appearance")]
		[Browsable(true)]
		[Description("")]
		public CoolBarButtonClickStyle ClickStyle
		{
			get { return clickStyle; }
			set { clickStyle = value; }
		}
		#endregion
		#region Methods
		/// <summary>
		/// Recalculates the size of the BarButton item by calling its control's recalculate size method.
		/// </summary>
		/// <returns>The size of the BarButton item.</returns>
		[Description("Recalculates the size of the button contents")]
		public override Size RecalcSize()
		{
			return button.RecalcSize();
		}

		/// <summary>
		/// Recalculates the layout of the BarButton item either by the associated Cool Bar (if it exists and is assigned) or resizes to the new button size calculated.
		/// </summary>
		[Description("Recalculates the layout of the button's contents.")]
		public override void RecalcLayout()
		{
			if (Owner != null)
			{
				// With an owner, the whole bar is laid out again; without one, the button sizes
				// itself.
				Owner.RecalcLayout();
			}
			else
			{
				ResizeContent(RecalcSize());
			}
		}

		/// <summary>
		/// Resizes the contents of the Cool Bar Button
		/// </summary>
		/// <param name="size">The size in which to resize the Cool Bar Button's implementation.</param>
		[Description("Resizes the button contents to a given size.")]
		public override void ResizeContent(Size size)
		{
			button.Size = size;
		}

		#endregion

		#region Implementation

		/// <summary>
		/// This event is raised by the Cool Bar Button's
		/// implementation when its Click event is raised.
		/// </summary>
		[Description("The button's Click event.")]
		public event EventHandler Click
		{
			// Lock-free add. Repeats the compare-exchange until no other thread replaced the
			// delegate between the read and the write.
			add
			{
				EventHandler handler;
				EventHandler original;
				do
				{
					handler = OnClickDelegate;
					EventHandler combined = (EventHandler)System.Delegate.Combine(handler, value);
					original = System.Threading.Interlocked.CompareExchange(ref OnClickDelegate, combined, handler);
				} while(original != handler);
			}
			// Same retry loop as add. Removing a handler that is not subscribed leaves the
			// delegate unchanged.
			remove
			{
				EventHandler handler;
				EventHandler original;
				do 
				{
					handler = OnClickDelegate;
					EventHandler removed = (EventHandler)System.Delegate.Remove(handler, value);
					original = System.Threading.Interlocked.CompareExchange(ref OnClickDelegate, removed, handler);
				}while(original != handler);
			}

		}

		/// <summary>
		/// Raises the Cool Bar Button Cick ourside of the Control.Click.
		/// <seealso cref="OnClick"/>
		/// </summary>
		[Description("Raises the button's Click event.")]
		public void RaiseClickEvent()
		{
			OnClick(EventArgs.Empty);
		}

		/// <summary>
		/// Handles the Cool Bar Button's Click event.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		[Description("Handles the button's Click event")]
		protected virtual void OnClick(EventArgs e)
		{
			// The sender is this CoolBarButton, not the control that received the mouse input.
			if (OnClickDelegate != null)
			OnClickDelegate(this, e);
		}

		/// <summary>
		/// This event is raised by the Cool Bar Button's
		/// implementation in the Control.DropDown event.
		/// </summary>
		[Description("The DropDown event.")]
		public event EventHandler DropDown
		{
			add
			{
				EventHandler handler;
				EventHandler original;
				do 
				{
					handler = OnDropDownDelegate;
					EventHandler combined = (EventHandler)System.Delegate.Combine(handler, value);
					original = System.Threading.Interlocked.CompareExchange(ref OnDropDownDelegate, combined, handler);
				} while(original != handler);
			}
			remove
			{
				EventHandler handler;
				EventHandler original;
				do 
				{
					handler = OnDropDownDelegate;
					EventHandler removed = (EventHandler)System.Delegate.Remove(handler, value);
					original = System.Threading.Interlocked.CompareExchange(ref OnDropDownDelegate, removed, handler);
				} while(original != handler);
			}
		}
		/// <summary>
		/// Raises the Cool Bar Button DropDown event External to the Implementation.
		/// </summary>
		/// <related>DropDown event</related>
		[Description("Raises the DropDown event.")]
		public void RaiseDropDownEvent()
		{
			OnDropDown(EventArgs.Empty);
		}

		/// <summary>
		/// Handles the Cool Bar Button's DropDown event by raising the DropDown event.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		[Description("Handles the DropDown event.")]
		protected virtual void OnDropDown(EventArgs e)
		{
			// The sender is this CoolBarButton, as for Click.
			if (OnDropDownDelegate != null)
			OnDropDownDelegate(this, e);
		}
		#endregion

	}

	/// <summary>
	/// A class to model the cool bar button
	/// </summary>
	[Description("Cool Bar Button Control class.")]
	internal class CoolBarButtonControl : Control
	{
		#region Implementation Constants
		/// <summary>
		/// The button's border width
		/// </summary>
		[Description("The button's border width")]
		private const int ButtonBorderWidth = 1;
		/// <summary>
		/// The button's border height
		/// </summary>
		[Description("The button's border height")]
		private const int ButtonBorderHeight = 1;
		/// <summary>
		/// The button's padding width
		/// </summary>
		[Description("The button's padding width")]
		private const int ButtonPaddingWidth = 2;
		/// <summary>
		/// The button's padding width
		/// </summary>
		[Description("The button's padding width")]
		private const int ButtonPaddingHeight = 2;
		/// <summary>
		/// The button's spacing between the image and the text
		/// </summary>
		[Description("The button's spacing between the image and the text")]
		private const int ButtonImageTextSpacing = 1;
		/// <summary>
		/// The button spacing between the content and the drop down image
		/// </summary>
		[Description("The button spacing between the content and the drop down image")]
		private const int ButtonContentDropDownImageSpacing = 1;
		/// <summary>
		/// The button spacing between the drop button image and the separator
		/// </summary>
		[Description("The button spacing between the drop button image and the separator")]
		private const int ButtonDropButtonImageLineSpacing = 1;
		#endregion

		#region Implementation Members
		/// <summary>
		/// The drop image for the button
		/// </summary>
		[Description("The drop image for the button")]
		Image dropImage;

		/// <summary>
		/// The button pushed flag
		/// </summary>
		[Description("The button pushed flag")]
		private bool pushed = false;

		/// <summary>
		/// The button latched flag
		/// </summary>
		[Description("The button latched flag")]
		private bool latched = false;

		/// <summary>
		/// The button hot flag
		/// </summary>
		[Description("The button hot flag")]
		private bool hot = false;

		/// <summary>
		/// The image ID for the button
		/// </summary>
		[Description("The image ID for the button")]
		private int imageID = -1;

		/// <summary>
		/// The show text flag
		/// </summary>
		[Description("The show text flag")]
		private bool showText = false;

		/// <summary>
		/// The show image flag
		/// </summary>
		[Description("The show image flag")]
		private bool showImage = true;

		/// <summary>
		/// The drop down flag
		/// </summary>
		[Description("The drop down flag")]
		private CoolBarButtonStyle buttonStyle = CoolBarButtonStyle.Normal;

		/// <summary>
		/// The outer button item for this control
		/// </summary>
		[Description("The outer button item for this control")]
		private CoolBarButton button;

		/// <summary>
		/// The calculated rectangle for the drop button zone
		/// </summary>
		[Description("The calculated rectangle for the drop button zone")]
		private Rectangle dropButtonZone = Rectangle.Empty;

		/// <summary>
		/// Mouse up in drop button zone flag
		/// </summary>
		[Description("Mouse up in drop button zone flag")]
		private bool mouseUpInDropButtonZone = false;
		/// <summary>
		/// Is click altered in case of dwo parts button
		/// </summary>
		private bool isClickAltered = false;
		#endregion

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="button">The outer button item for this control</param>
		[Description("Constructor")]
		public CoolBarButtonControl(CoolBarButton button) 
		{
			// Double-buffered user painting with AllPaintingInWmPaint removes the separate erase
			// step, which avoids flicker. With Selectable off and TabStop false, clicking a
			// toolbar button does not take focus.
			this.button = button;
			SetStyle(ControlStyles.ResizeRedraw, true);
			SetStyle(ControlStyles.Selectable, false);
			SetStyle(ControlStyles.DoubleBuffer, true);
			SetStyle( ControlStyles.UserPaint, true );
			SetStyle( ControlStyles.AllPaintingInWmPaint, true );
			this.TabStop = false;
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="button">The outer button item for this control</param>
		/// <param name="text">The button text</param>
		/// <param name="showText">The show text flag for this button</param>
		/// <param name="imageID">The image ID for this button</param>
		/// <param name="showImage">The show image flag for this button</param>
		/// <param name="buttonStyle">The CoolBarButtonStyle for this button</param>
		[Description("Constructor")]
		public CoolBarButtonControl(CoolBarButton button, string text, bool showText, Int32 imageID, bool showImage, CoolBarButtonStyle buttonStyle)
		{
			this.button = button;
			this.Text = text;
			this.ShowText = showText;
			this.ImageID = imageID;
			this.ShowImage = showImage;
			this.ButtonStyle = buttonStyle;

			if (ButtonStyle == CoolBarButtonStyle.DropDown || ButtonStyle == CoolBarButtonStyle.DropButton)
			{
				this.dropImage = CoolBarImageHelper.LoadTransparentImage("DropDown");
			}

			SetStyle(ControlStyles.ResizeRedraw, true);
			SetStyle(ControlStyles.Selectable, false);
			SetStyle(ControlStyles.DoubleBuffer, true);
			SetStyle( ControlStyles.UserPaint, true );
			SetStyle( ControlStyles.AllPaintingInWmPaint, true );
			this.TabStop = false;
		}

		/// <summary>
		/// Gets the copy Cool Bar Owner of the Cool Bar Button for convenience.
		/// </summary>
		[Browsable(false)]
		[ReadOnly(true)]
		[Description("The CoolBar owner of the button control.")]
		public CoolBar Owner
		{
			// Null until the item is added to a bar. The setters below check it before repainting
			// or asking for layout.
			get { return Button.Owner; }
		}

		/// <summary>
		/// The CoolBarButton for this Control
		/// </summary>
		[Browsable(false)]
		[ReadOnly(true)]
		[Description("The CoolBarButton item for the button.")]
		public CoolBarButton Button
		{
			get { return button; }
		}

		/// <summary>
		/// The ImageID of the Image to get from the Cool Bar the Cool Bar Button belongs to.
		/// </summary>
		[Description("The image ID for the button.")]
		[Category("Appearance")]
		[Browsable(true)]
		public Int32 ImageID
		{
			get { return imageID; }
			set 
			{ 
				imageID = value;
				// Repaints only when the image is shown, since the ID has no visible effect
				// otherwise.
				if (showImage) Refresh(); 
			}
		}

		/// <summary>
		/// Set/Retrieves whether the Cool Bar Button is Latched or not.
		/// </summary>
		[Browsable(true)]
		[Category("Appearance")]
		[Description("The latched flag of the button.")]
		public bool Latched 
		{ 
			get { return latched; }
			set 
			{
				latched = value;
				// State changes repaint only once the button belongs to a bar.
				if (Owner != null) Refresh();
			}
		}

		/// <summary>
		/// Set/Retrieves whether the Cool Bar Button is Pushed or not.
		/// </summary>
		[Description("The pushed flag of the button.")]
		[ReadOnly(true)]
		[Browsable(false)]
		public bool Pushed
		{ 
			get { return pushed; }
			set 
			{
				pushed = value;
				if (Owner != null) Refresh();
			}
		}

		/// <summary>
		/// Set/Retrieves whether or not the Cool Bar Button is Hot
		/// </summary>
		[Browsable(false)]
		[ReadOnly(true)]
		[Description("The hot flag of the button")]
		public bool Hot
		{ 
			get { return hot; }
			set 
			{
				hot = value;
				if (Owner != null) Refresh();
			}
		}

		/// <summary>
		/// Set/Retrieves whether or not the Cool Bar Button should show the Text (if it has some)
		/// </summary>
		[Category("Appearance")]
		[Browsable(true)]
		[Description("The show text flag of the button.")]
		public bool ShowText 
		{ 
			get { return showText; }
			set 
			{
				showText = value;
				if (Owner != null) Owner.RecalcLayout();
			}
		}

		/// <summary>
		/// Set/Retrieves whether or not the Cool Bar Button should show the Image (if it has one)
		/// </summary>
		[Category("Appearance")]
		[Browsable(true)]
		[Description("The show image flag of the button.")]
		public bool ShowImage
		{ 
			get { return showImage; }
			set 
			{ 
				showImage = value;
				if (Owner != null) Owner.RecalcLayout();
			}
		}

		/// <summary>
		/// Set/Retrieves whether or not the Cool Bar Button Style.
		/// </summary>
		[Browsable(true)]
		[Description("The CoolBarButtonStyle of the button.")]
		[Category("Appearance")]
		public CoolBarButtonStyle ButtonStyle
		{
			get { return buttonStyle; }
			set 
			{
				buttonStyle = value;
				// The arrow image is loaded only for the two drop styles and disposed when
				// switching away, so only drop-styled buttons hold it.
				if ((buttonStyle == CoolBarButtonStyle.DropDown || buttonStyle == CoolBarButtonStyle.DropButton) && (dropImage == null))
				{
					dropImage = CoolBarImageHelper.LoadTransparentImage("DropDown");
				}
				else if ((buttonStyle != CoolBarButtonStyle.DropDown && buttonStyle != CoolBarButtonStyle.DropButton) && dropImage != null)
				{
					dropImage.Dispose();
					dropImage = null;
				}
				if (Owner != null)
				{
					Owner.RecalcLayout();
				}
			}
		}

		/// <summary>
		/// True when the last paint put the hot highlight on the second half of a split-click
		/// button. Click handlers can read it to tell the halves apart.
		/// </summary>
		public bool IsClickAltered
		{
			get
			{
				return isClickAltered;
			}
		}

		/// <summary>
		/// Recalculate the size of the contents
		/// </summary>
		/// <returns>The size the item needs to be displayed.</returns>
		[Description("Recalculate the size of the contents")]
		public Size RecalcSize()
		{
			int sizeWidth = 0;
			int sizeHeight = 0;

			// A hidden button takes no space in the bar.
			if (!Visible)
			{
				return new Size(sizeWidth, sizeHeight);
			}

			if (Owner != null)
			{
				StringFormat format = new StringFormat();
				format.FormatFlags = StringFormatFlags.FitBlackBox | StringFormatFlags.DisplayFormatControl | StringFormatFlags.MeasureTrailingSpaces;
				format.HotkeyPrefix = ShowKeyboardCues ? System.Drawing.Text.HotkeyPrefix.Show : System.Drawing.Text.HotkeyPrefix.Hide;

				Graphics graphics = this.CreateGraphics();
				if (ShowImage)
				{
					if (ShowText)
					{
						Size imageSize = (Owner.ImageList != null) ? Owner.ImageList.ImageSize : new Size(0, 0);
						Size textSize = graphics.MeasureString(this.Text, Owner.Font, new PointF(0f, 0f), format).ToSize();
						// "HWjgy" has tall and descending letters, so it gives a line height that
						// does not depend on the button's own text. Buttons with different
						// captions get the same height.
						Size stringHeightSize = graphics.MeasureString("HWjgy", Owner.Font, new PointF(0f, 0f), format).ToSize();
						stringHeightSize = new Size(textSize.Width, stringHeightSize.Height);

						// Height is the larger of the image height and the line height. Width is
						// image + spacing + text. Example: 16x16 image, text 40 wide, line 15 high
						// gives 57x16.
						sizeHeight += (imageSize.Height > stringHeightSize.Height) ? imageSize.Height : stringHeightSize.Height;
						sizeWidth += imageSize.Width + ButtonImageTextSpacing + stringHeightSize.Width;
					}
					else
					{
						Size imageSize = (Owner.ImageList != null) ? Owner.ImageList.ImageSize : new Size(0, 0);
						Size stringHeightSize = graphics.MeasureString("HWjgy", Owner.Font, new PointF(0f, 0f), format).ToSize();
						stringHeightSize = new Size(0, stringHeightSize.Height);

						sizeHeight += (imageSize.Height > stringHeightSize.Height) ? imageSize.Height : stringHeightSize.Height;
						sizeWidth += imageSize.Width;
					}
				}
				else if (ShowText)
				{
					// Text-only buttons still count the image height, so they line up with image
					// buttons on the same bar.
					Size imageSize = (Owner.ImageList != null) ? Owner.ImageList.ImageSize : new Size(0, 0);
					Size textSize = graphics.MeasureString(this.Text, Owner.Font, new PointF(0f, 0f), format).ToSize();
					Size stringHeightSize = graphics.MeasureString("HWjgy", Owner.Font, new PointF(0f, 0f), format).ToSize();
					stringHeightSize = new Size(textSize.Width, stringHeightSize.Height);

					sizeHeight += (imageSize.Height > stringHeightSize.Height) ? imageSize.Height : stringHeightSize.Height;
					sizeWidth += stringHeightSize.Width;
				}
				graphics.Dispose();
			}

			if (ButtonStyle == CoolBarButtonStyle.DropDown)
			{
				if (sizeHeight < dropImage.Height)
				{
					sizeHeight = dropImage.Height;
				}
				sizeWidth += dropImage.Width + ButtonContentDropDownImageSpacing;
			}

			// Reset on every recalculation so that non-DropButton styles never hit the zone in the
			// mouse handlers.
			dropButtonZone = Rectangle.Empty;
			if (ButtonStyle == CoolBarButtonStyle.DropButton)
			{
				sizeWidth += 2;
				if (sizeHeight < dropImage.Height)
				{
					sizeHeight = dropImage.Height;
				}
				// Worked example: if sizeWidth is 20 after the 2 added for the separator, the zone
				// starts at x = 20 + 1 + 2 = 23. It is dropImage.Width + 3 wide and sizeHeight + 4
				// high. OnMouseDown and OnMouseUp test client points against this rectangle.
				dropButtonZone = new Rectangle(sizeWidth + ButtonContentDropDownImageSpacing + 2, 1, dropImage.Width + ButtonContentDropDownImageSpacing + 2, sizeHeight + 4);
				sizeWidth += dropImage.Width + ButtonDropButtonImageLineSpacing;
			}

			// Border and padding are added on both sides, (2 + 1) * 2 = 6 in each direction, so
			// 57x16 becomes 63x22.
			sizeWidth += (ButtonPaddingWidth + ButtonBorderWidth) * 2;
			sizeHeight += (ButtonPaddingHeight + ButtonBorderHeight) * 2;

			return new Size(sizeWidth, sizeHeight);
		}

		#region Event handling
		/// <summary>
		/// Handles the Control's Paint event.
		/// </summary>
		/// <param name="e">Paint event arguments.</param>
		[Description("Override the paint event")]
		protected override void OnPaint(PaintEventArgs e)
		{		
			// Cleared on every paint and set again only when the highlight lands on the second
			// half, so IsClickAltered reflects the last paint.
			isClickAltered = false;
			Rectangle area = ClientRectangle;

			#region Paint the background as good as it can be

			// Use a plain or a gradient fill depending on the owner's setting
			if (!button.Owner.EnableGradient)
			{
				// Fill the background
				using (Brush brush = new SolidBrush(BackColor))
				{
					e.Graphics.FillRectangle(brush, area);
				}
			}
			else
			{
				// The angle of 90 makes the gradient vertical, so the 16-pixel brush width does
				// not matter. It runs from 1.3 times BackColor at the top to 0.5 times at the
				// bottom, over the client height.
				using (Brush brush = new System.Drawing.Drawing2D.LinearGradientBrush(new Rectangle(0, 0, 16, area.Height), ColorBuilder.BuildColor(BackColor, 1.3), ColorBuilder.BuildColor(BackColor, 0.5), 90))
				{
					e.Graphics.FillRectangle(brush, area);
				}
			}

			//Draw the borders if we are enabled
			if (Enabled)
			{
				if (Latched || Pushed || Hot)
				{
					using (Pen penBorder = new Pen(Color.FromArgb(49, 106, 197)))
					{
						e.Graphics.DrawRectangle(penBorder, area.Left, area.Top, area.Width - 1, area.Height - 1);
					}
				}
			}

			// Inset by the border, so the highlight fill stays inside the blue border line.
			area.Inflate(-1 * ButtonBorderWidth, -1 * ButtonBorderHeight);
			if (Enabled)
			{
				if (Hot)
				{
					Rectangle rect = area;
					// Split click style: only the half under the pointer is highlighted.
					// Horizontal splits top and bottom; any other non-Normal style splits left and
					// right. For an 18-pixel-high area starting at y = 1, the half is 9 high with
					// bottom 10. A pointer at Y > 10 moves the highlight to the lower half and
					// sets isClickAltered.
					if (Button.ClickStyle != CoolBarButtonClickStyle.Normal)
					{
						Point mouseLocation = PointToClient(Control.MousePosition);
						if (Button.ClickStyle == CoolBarButtonClickStyle.Horizontal)
						{
							rect.Height = rect.Height / 2;
							if (mouseLocation.Y > rect.Bottom)
							{
								isClickAltered = true;
								rect.Offset(0, rect.Height);
							}
						}
						else
						{
							rect.Width = rect.Width / 2;
							if (mouseLocation.X > rect.Right)
							{
								isClickAltered = true;
								rect.Offset(rect.Width, 0);
							}
						}
					}
					if (Latched || Pushed)
					{
						using (Brush brush = new SolidBrush(Color.FromArgb(152, 181, 226)))
						{
							e.Graphics.FillRectangle(brush, rect);
						}
					}
					else
					{
						using (Brush brush = new SolidBrush(Color.FromArgb(193, 210, 238)))
						{
							e.Graphics.FillRectangle(brush, rect);
						}
					}
				}
				else if (Latched || Pushed)
				{
					using (Brush brush = new SolidBrush(Color.FromArgb(225, 230, 232)))
					{
						e.Graphics.FillRectangle(brush, area);
					}
				}
			}

			#endregion // Background

			// Inset by the padding. From here on, area acts as a cursor that is moved right past
			// each part as it is drawn.
			area.Inflate(-1 * ButtonPaddingWidth, -1 * ButtonPaddingHeight);

			if (Owner != null)
			{
				StringFormat format = new StringFormat();
				format.FormatFlags = StringFormatFlags.FitBlackBox | StringFormatFlags.MeasureTrailingSpaces;
				format.HotkeyPrefix = ShowKeyboardCues ? System.Drawing.Text.HotkeyPrefix.Show : System.Drawing.Text.HotkeyPrefix.Hide;

				// Paint according to ButtonStyle
				if (ShowImage)
				{
					// -1 means no image, and out-of-range IDs are also skipped. The area still
					// advances by the image width, so text stays aligned with buttons that do have
					// an image.
					if (Owner.ImageList != null && ImageID != -1 && ImageID < Owner.ImageList.Images.Count)
					{
						Point location = area.Location;
						location.Offset(0, (area.Height - Owner.ImageList.ImageSize.Height) / 2);
						if (Enabled)
						{
							Owner.ImageList.Draw(e.Graphics, location, ImageID);
						}
						else
						{
							ControlPaint.DrawImageDisabled(e.Graphics, Owner.ImageList.Images[ImageID], location.X, location.Y, BackColor);
						}
					}
					if (Owner.ImageList != null)
						area.Offset(Owner.ImageList.ImageSize.Width + ButtonImageTextSpacing, 0);
				}

				if (ShowText)
				{
					if (Text != "")
					{
						// Centres the text using the same sample line height as RecalcSize, so
						// every button's text sits at the same baseline.
						Size textSize = e.Graphics.MeasureString("HWjgy", Owner.Font, new PointF(0f, 0f), format).ToSize();
						Point location = area.Location;
						location.Offset(0, (area.Height - textSize.Height) / 2);
						if (Enabled)
						{
							e.Graphics.DrawString(Text, this.Font, Brushes.Black, location.X, location.Y, format);
						}
						else
						{
							ControlPaint.DrawStringDisabled(e.Graphics, Text, this.Font, BackColor, new Rectangle(location, this.Size), format);
						}
					}

					// Advances by the measured width of the text, which matches the text width
					// that RecalcSize reserved.
					Size textWidthSize = e.Graphics.MeasureString(Text, Owner.Font, new PointF(0f, 0f), format).ToSize();
					area.Offset(textWidthSize.Width, 0);
				}

				// If we have a fixed image then paint that too
				if (ButtonStyle == CoolBarButtonStyle.DropDown)
				{
					Size textWidthSize = e.Graphics.MeasureString(Text, Owner.Font, new PointF(0f, 0f), format).ToSize();
					area.Offset(1, 0);
					Point dropImageLocation = area.Location;
					dropImageLocation.Offset(0, (area.Height - dropImage.Height) / 2);

					if (Enabled)
					{
						e.Graphics.DrawImageUnscaled(dropImage, dropImageLocation.X, dropImageLocation.Y);
					}
					else
					{
						ControlPaint.DrawImageDisabled(e.Graphics, dropImage, dropImageLocation.X, dropImageLocation.Y, BackColor);
					}
				}
				// Draw a drop down image and a line
				else if (ButtonStyle == CoolBarButtonStyle.DropButton)
				{
					if (Enabled)
					{
						if (Latched || Pushed || Hot)
						{
							using (Pen penBorder = new Pen(Color.FromArgb(49, 106, 197)))
							{
								// The separator is drawn only while the button is highlighted,
								// matching the outer border.
								e.Graphics.DrawLine(penBorder, area.Left + 1, area.Top, area.Left + 1, area.Bottom - 1);
							}
						}
					}

					Size textWidthSize = e.Graphics.MeasureString(Text, Owner.Font, new PointF(0f, 0f), format).ToSize();
					// Moves past the separator line drawn at Left + 1 before placing the arrow.
					area.Offset(2 + ButtonDropButtonImageLineSpacing, 0);
					Point dropImageLocation = area.Location;
					dropImageLocation.Offset(0, (area.Height - dropImage.Height) / 2);

					if (Enabled)
					{
						e.Graphics.DrawImageUnscaled(dropImage, dropImageLocation.X, dropImageLocation.Y);
					}
					else
					{
						ControlPaint.DrawImageDisabled(e.Graphics, dropImage, dropImageLocation.X, dropImageLocation.Y, BackColor);
					}
				}
			}
		}

		/// <summary>
		/// Handles the MouseEnter event.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		[Description("Handles the mouse enter event.")]
		protected override void OnMouseEnter(System.EventArgs e)
		{
			if (!Hot)
				Hot = true;

			base.OnMouseEnter (e);
		}

		/// <summary>
		/// Handles the MouseLeave event.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		[Description("Handles the mouse leave event.")]
		protected override void OnMouseLeave(System.EventArgs e)
		{
			if (Hot)
				Hot = false;

			base.OnMouseLeave (e);
		}

		/// <summary>
		/// Handles the MouseMove event.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		[Description("Handles the mouse move event.")]
		protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
		{
			// Bounds is in parent coordinates. Shifting it to the origin lets it be compared with
			// the client-relative e.X and e.Y.
			Rectangle rect = Bounds;
			rect.Offset(-rect.Left, -rect.Top);

			if (rect.Contains(e.X, e.Y))
			{
				if (!Hot) Hot = true;
			}
			else
			{
				if (Hot) Hot = false;
			}
			// Split-click buttons repaint on every move so the highlighted half follows the
			// pointer.
			if (Button.ClickStyle != CoolBarButtonClickStyle.Normal)
				Invalidate();

			base.OnMouseMove (e);
		}

		/// <summary>
		/// Handles the MouseDown event.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		[Description("Handles the mouse down event.")]
		protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
		{
			// Only the left button changes Pushed or raises events.
			if ((e.Button & MouseButtons.Left) != MouseButtons.Left)
				return;

			Pushed = true;

			base.OnMouseDown (e);

			// DropDown raises its event on press. DropButton raises it on press only when the
			// press is inside the drop zone.
			if (ButtonStyle == CoolBarButtonStyle.DropDown)
				Button.RaiseDropDownEvent();
			else if (ButtonStyle == CoolBarButtonStyle.DropButton)
			{
				if (dropButtonZone.Contains(new Point(e.X, e.Y))) Button.RaiseDropDownEvent();
			}
		}

		/// <summary>
		/// Handles the MouseUp event.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		[Description("Handles the mouse up event.")]
		protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
		{
			if ((e.Button & MouseButtons.Left) != MouseButtons.Left)
				return;

			// Cleared before the events are raised, so handlers see the button as not pushed.
			Pushed = false;

			if (ButtonStyle == CoolBarButtonStyle.DropButton)
				mouseUpInDropButtonZone = dropButtonZone.Contains(new Point(e.X, e.Y));

			base.OnMouseUp (e);

			// Click is raised on release. Normal always raises it. DropButton raises it only when
			// the release is outside the drop zone. DropDown never raises Click.
			if (ButtonStyle == CoolBarButtonStyle.Normal)
				Button.RaiseClickEvent();
			else if (ButtonStyle == CoolBarButtonStyle.DropButton)
			{
				if (!mouseUpInDropButtonZone) Button.RaiseClickEvent();
			}
		}

		/// <summary>
		/// Handles the Control Click event.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		[Description("Handles the mouse click event.")]
		protected override void OnClick(System.EventArgs e)
		{
			base.OnClick (e);
		}
		#endregion
	}
}
