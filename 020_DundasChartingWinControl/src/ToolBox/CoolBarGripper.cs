using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Dundas.Charting.WinControl.ToolBox
{
	/// <summary>
	/// Cool Bar Gripper class
	/// </summary>
	internal class CoolBarGripper : Control
	{
		#region Fields

		/// <summary>
		/// The width of a gripper in pixels
		/// </summary>
		[Description("The width of a gripper in pixels")]
		private const int GripperWidth = 7;

		/// <summary>
		/// The height of a gripper in pixels
		/// </summary>
		[Description("The height of a gripper in pixels")]
		private const int GripperHeight = 16;

		/// <summary>
		/// The cool bar owner of this control
		/// </summary>
		[Description("The cool bar owner of this control")]
		private CoolBar owner;

		/// <summary>
		/// The current gripper state
		/// </summary>
		[Description("The current gripper state")]
		private GripperState gripperState;

		/// <summary>
		/// The size of the delta position for dragging
		/// </summary>
		[Description("The size of the delta position for dragging")]
		private Size dragPositionDelta = new Size(0, 0);
		
		/// <summary>
		/// Semaphore for the move logic
		/// </summary>
		[Description("Semaphore for the move logic")]
		private bool inMove = false;

		/// <summary>
		/// The mouse last position on moving the owner from one slot to another
		/// </summary>
		[Description("The mouse last position on moving the owner from one slot to another")]
		private Point mouseLastOnMove = new Point(0, 0);

		/// <summary>
		/// The gripper state enumeration.
		/// </summary>
		[Description("The gripper state enumeration.")]
		[Flags]
		public enum GripperState
		{
			/// <summary>
			/// Down state
			/// </summary>
			Down = 1
		}
		#endregion

		#region Constructor

		/// <summary>
		/// Constructor.
		/// </summary>
		[Description("Constructor.")]
		public CoolBarGripper(CoolBar owner)
			: base()
		{
			this.owner = owner;
			SetStyle(ControlStyles.ResizeRedraw, true);
			SetStyle(ControlStyles.Selectable, false);
			SetStyle(ControlStyles.DoubleBuffer, true);
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			// The move cursor shows that the gripper is a drag handle.
			Cursor = Cursors.SizeAll;
			TabStop = false;
		}

		#endregion

		#region Properties

		/// <summary>
		/// The down state of the gripper.
		/// </summary>
		[Description("The down state of the gripper.")]
		[Browsable(false)]
		[ReadOnly(true)]
		public bool Down
		{
			get
			{
				// Down is a flag test on gripperState, so any other bits in the state are left
				// untouched.
				return (((gripperState & GripperState.Down) == GripperState.Down));
			}
			set
			{
				// Each branch changes only the Down bit, and only when the value actually changes.
				if ((value == true) && (Down == false))
				{
					gripperState |= GripperState.Down;
				}
				else if ((value == false) && (Down == true))
				{
					gripperState &= ~GripperState.Down;
				}
			}
		}

		/// <summary>
		/// The CoolBar owner of the gripper.
		/// </summary>
		[Browsable(false)]
		[Description("The CoolBar owner of the gripper.")]
		[ReadOnly(true)]
		public CoolBar Owner
		{
			get
			{
				return owner;
			}
			set
			{
				if (value != owner)
				{
					owner = value;
				}
			}
		}

		#endregion

		#region Methods.
				
		/// <summary>
		/// Recalculate the size of the contents
		/// </summary>
		[Description("Recalculate the size of the contents")]
		public Size RecalcSize()
		{
			return new Size(GripperWidth, GripperHeight);
		}

		/// <summary>
		/// Recalculates the layout of either the gripper or its owner.
		/// </summary>
		[Description("Recalculates the layout of either the gripper or its owner.")]
		public void RecalcLayout()
		{
			if (Owner != null)
			{
				Owner.RecalcLayout();
			}
			else
			{
				ResizeContent(RecalcSize());
			}
		}

		/// <summary>
		/// Resize the gripper to the given size.
		/// </summary>
		[Description("Resize the gripper to the given size.")]
		public void ResizeContent(Size size)
		{
			Size = size;
		}
		#endregion

		#region Event Handlers

		/// <summary>
		/// Handles the mouse move event for this control.
		/// </summary>
		[Description("Handles the mouse move event for this control.")]
		protected override void OnMouseMove(MouseEventArgs e)
		{
			#region Default
			base.OnMouseMove (e);
			// inMove stops this handler from running again while the slot changes below are still
			// being made.
			if ((Down) && (inMove == false))
			{
				inMove = true;
				// The cursor is converted into the slot's coordinates, and the grab offset is
				// subtracted so the bar keeps its position under the cursor; for example, with the
				// cursor at X 120 and a grab offset of 5, the bar moves to X 115. Y is held at 0
				// because the bar stays in its row.
				Point p = Owner.Owner.PointToClient(Control.MousePosition);
				p -= dragPositionDelta;
				Owner.DesiredLocation = new Point(p.X, 0);
				#region Move to another slot's row
				// If the cursor is within 2 pixels of where the last row change happened, the row
				// change is skipped. This stops the bar from jumping back and forth between rows.
				if ((Control.MousePosition.X >= mouseLastOnMove.X - 2) &&
					(Control.MousePosition.X <= mouseLastOnMove.X + 2) &&
					(Control.MousePosition.Y >= mouseLastOnMove.Y-2) &&
					(Control.MousePosition.Y <= mouseLastOnMove.Y+2))
				{
					inMove = false;
					return;
				}
				mouseLastOnMove = new Point(0, 0);

				p = Owner.Owner.PointToClient(Control.MousePosition);
				// Dragging above the row: a bar that shares its row is split off into a new row
				// above it, and a bar that is alone in its row joins the row above, leaving its
				// empty row removed.
				if (p.Y < Owner.Owner.ClientRectangle.Top)
				{
					mouseLastOnMove = Control.MousePosition;
					if (Owner.Owner.Bars.Count > 1)
					{
						int slotNumber = Owner.Owner.Owner.Slots.IndexOf(Owner.Owner);
						CoolBarSlot newSlot = new CoolBarSlot();
						Owner.Owner.Owner.Slots.Insert(slotNumber, newSlot);
						Owner.Owner.Bars.Remove(Owner);
						newSlot.Bars.Add(Owner);
						Owner.Owner.MoveBarToEndOfDrawingOrder(Owner);
						Owner.BringToFront();
					}
					else
					{
						int slotNumber = Owner.Owner.Owner.Slots.IndexOf(Owner.Owner);
						// The first row has no row above it, so a lone bar stays where it is.
						if (slotNumber > 0)
						{
							CoolBarSlot newSlot = Owner.Owner.Owner.Slots[slotNumber - 1];
							// The old row is removed before the bar leaves it, so Owner.Owner
							// still refers to the old slot until the bar is added to newSlot.
							Owner.Owner.Owner.Slots.Remove(Owner.Owner);
							Owner.Owner.Bars.Remove(Owner);
							newSlot.Bars.Add(Owner);
							Owner.Owner.MoveBarToEndOfDrawingOrder(Owner);
							Owner.BringToFront();
						}
					}
					RecalcLayout();
				}
				else if (p.Y > Owner.Owner.ClientRectangle.Bottom)
				{
					mouseLastOnMove = Control.MousePosition;
					if (Owner.Owner.Bars.Count > 1)
					{
						int slotNumber = Owner.Owner.Owner.Slots.IndexOf(Owner.Owner);
						CoolBarSlot newSlot = new CoolBarSlot();
						Owner.Owner.Owner.Slots.Insert(slotNumber + 1, newSlot);
						Owner.Owner.Bars.Remove(Owner);
						newSlot.Bars.Add(Owner);
						Owner.Owner.MoveBarToEndOfDrawingOrder(Owner);
						Owner.BringToFront();
					}
					else
					{
						int slotNumber = Owner.Owner.Owner.Slots.IndexOf(Owner.Owner);
						// The last row has no row below it, so a lone bar stays where it is.
						if (slotNumber < Owner.Owner.Owner.Slots.Count-1)
						{
							CoolBarSlot newSlot = Owner.Owner.Owner.Slots[slotNumber+1];
							Owner.Owner.Owner.Slots.Remove(Owner.Owner);
							Owner.Owner.Bars.Remove(Owner);
							newSlot.Bars.Add(Owner);
							Owner.Owner.MoveBarToEndOfDrawingOrder(Owner);
							Owner.BringToFront();
						}
					}
					RecalcLayout();
				}
				#endregion
				inMove = false;
			}
			#endregion
		}

		/// <summary>
		/// Handles the mouse down event for this control.
		/// </summary>
		[Description("Handles the mouse down event for this control.")]
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown (e);
			// Only the left button starts or ends a drag.
			if ((e.Button & MouseButtons.Left) != MouseButtons.Left)
			{
				return;
			}
			Down = true;
			// The grab offset is the cursor's position inside the bar, kept so the bar does not
			// jump to the cursor while it moves.
			dragPositionDelta = (Size)Owner.PointToClient(Control.MousePosition);
			// The dragged bar is put last in the drawing order and in front, so it is drawn over
			// the other bars in its row.
			Owner.Owner.MoveBarToEndOfDrawingOrder(Owner);
			Owner.BringToFront();
		}

		/// <summary>
		/// Handles the mouse up event for this control
		/// </summary>
		[Description("Handles the mouse up event for this control")]
		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp (e);
			if ((e.Button & MouseButtons.Left) != MouseButtons.Left)
			{
				return;
			}
			Down = false;
			// When the drag ends, the bar's current position becomes its desired position so later
			// layouts keep it there.
			Owner.DesiredLocation = Owner.Location;
		}

		/// <summary>
		/// Handles the paint event and paints the control.
		/// </summary>
		[Description("Handles the paint event and paints the control.")]
		protected override void OnPaint(PaintEventArgs e)
		{
			Rectangle r = ClientRectangle;
			if (!Owner.EnableGradient)
			{
				using (Brush b = new SolidBrush(BackColor))
				{
					e.Graphics.FillRectangle(b, r);
				}
			}
			else
			{
				// The gradient runs vertically from a lighter to a darker shade of the back color.
				using (Brush b = new LinearGradientBrush(new Rectangle(new Point(0, 0), new Size(GripperHeight, r.Height)), ColorBuilder.BuildColor(BackColor, 1.3), ColorBuilder.BuildColor(BackColor, 0.5), 90f))
				{
					e.Graphics.FillRectangle(b, r);
				}
			}
			Rectangle dR = ClientRectangle;
			dR.Inflate(-2, -2);
			// A 2x4 tile holds a dark 2x2 dot with a light edge; tiling it over the rectangle,
			// inset by 2 pixels, draws the grip dots.
			using (Bitmap dT = new Bitmap(2, 4, e.Graphics))
			{
				using (Graphics dTG = Graphics.FromImage(dT))
				{
					dTG.Clear(Color.Transparent);
					using (Brush b = new SolidBrush(ControlPaint.Dark(BackColor)))
					{
						dTG.FillRectangle(b, 0, 0, 2, 2);
					}
					using (Pen p = new Pen(ControlPaint.Light(BackColor)))
					{
						dTG.DrawLine(p, 0, 2, 2, 2);
						dTG.DrawLine(p, 2, 0, 2, 2);
					}
				}
				using (TextureBrush b = new TextureBrush(dT, WrapMode.Tile))
				{
					e.Graphics.FillRectangle(b, dR);
				}
			}
		}

		#endregion
	}
}
