/*
 * CoolBar is a toolbar-style control that lines up hosted item controls from left to right,
 * optionally after a gripper, and sizes itself to fit them. Property setters and collection
 * changes all call RecalcLayout. That method hands layout to the owning slot when there is one;
 * otherwise it runs RecalcSize to measure the contents and ResizeContent to place them.
 * CoolBarItemCollection's insert, set, remove and clear hooks keep each item's Owner, the bar's
 * child controls and its tooltips in step with the list. CoolBarDictionary and
 * CoolBarSimpleCollection hold bars by name or by position and have no hooks of their own.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace Dundas.Charting.WinControl.ToolBox
{
    #region CoolBar class

    /// <summary>
    /// Cool Bar class.
    /// </summary>
    [Description("Cool Bar class.")]
    internal class CoolBar : Control
    {
        #region CoolBar adornments enum

        /// <summary>
        /// The CoolBar adornments flags.
        /// </summary>
        [Description("The CoolBar adornments flags.")]
        [Flags]
        private enum CoolBarAdornments
        {
            /// <summary>
            /// Each adornment is its own bit (1 and 2), so both can be stored together in the
            /// single adornments field and tested or cleared independently.
            /// </summary>
            Gripper             = 1 << 0,
            CustomizeButton     = 1 << 1
        }

        #endregion
        //
        #region CoolBar fields

        /// <summary>
        /// The image list for the cool bar items.
        /// </summary>
        [Description("The image list for the cool bar items.")]
        private ImageList imageList;

        /// <summary>
        /// The adornments flags.
        /// </summary>
        [Description("The adornments flags.")]
        private CoolBarAdornments adornments;

        /// <summary>
        /// The cool bar gripper control.
        /// </summary>
        [Description("The cool bar gripper control.")]
        private CoolBarGripper gripper;

        /// <summary>
        /// The desired location of this cool bar.
        /// </summary>
        [Description("The desired location of this cool bar.")]
        private Point desiredLocation;

        /// <summary>
        /// The desired size of this cool bar.
        /// </summary>
        [Description("The desired size of this cool bar.")]
        private Size desiredSize;

        /// <summary>
        /// Collection of cool bar items.
        /// </summary>
        [Description("Collection of cool bar items.")]
        private CoolBarItemCollection items;

        /// <summary>
        /// The tool tip handler for the cool bar.
        /// </summary>
        [Description("The tool tip handler for the cool bar.")]
        private ToolTip toolTip;

        /// <summary>
        /// The slot owner of this cool bar.
        /// </summary>
        [Description("The slot owner of this cool bar.")]
        private CoolBarSlot owner;

        /// <summary>
        /// The minimum height of the cool bar.
        /// </summary>
        [Description("The minimum height of the cool bar.")]
        private int minimumHeight;

        /// <summary>
        /// The enable gradient flag.
        /// </summary>
        [Description("The minimum height of the cool bar.")]
        private bool enableGradient = true;

        #endregion
        //
        #region CoolBar constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        [Description("Constructor.")]
        public CoolBar() : base()
        {
            // The collection gets this bar so its insert and remove hooks can parent item controls
            // here and call RecalcLayout after every change.
            items = new CoolBarItemCollection(this);
            desiredLocation = new Point(0, 0);
            // Placeholder size until the first RecalcSize replaces it with the measured contents.
            desiredSize = new Size(200, 18);
            toolTip = new ToolTip();

            // The gripper starts hidden and is a real child control; RecalcSize and ResizeContent
            // set its visibility from ShowGripper each time they run.
            gripper = new CoolBarGripper(this);
            gripper.Visible = false;
            Controls.Add(gripper);

            // Resizing does not invalidate the bar by itself; with UserPaint, AllPaintingInWmPaint
            // and DoubleBuffer, all drawing goes through OnPaint into an off-screen buffer.
            SetStyle(ControlStyles.ResizeRedraw, false);
            // Together with TabStop false below, this keeps the bar out of focus and the tab
            // order, so keyboard focus stays on the hosted items.
            SetStyle(ControlStyles.Selectable, false);
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            TabStop = false;
        }

        #endregion
        //
        #region CoolBar properties

        [Description("The minimum height for this cool bar.")]
        [Category("Appearance.")]
        [Browsable(true)]
        public int MinimumHeight
        {
            get
            {
                return minimumHeight;
            }
            set
            {
                // Layout is redone only when the value changes. A value at or below the tallest
                // child has no effect, because RecalcSize takes the larger of the two.
                if (value != minimumHeight)
                {
                    minimumHeight = value;
                    RecalcLayout();
                }
            }
        }

        [ReadOnly(true)]
        [Browsable(false)]
        [Description("The desired location for this cool bar.")]
        public Point DesiredLocation
        {
            get
            {
                return desiredLocation;
            }
            set
            {
                // Assigning a different location triggers RecalcLayout; an equal value does
                // nothing.
                if (value != desiredLocation)
                {
                    desiredLocation = value;
                    RecalcLayout();
                }
            }
        }

        [ReadOnly(true)]
        [Browsable(false)]
        [Description("The desired size of this cool bar.")]
        public Size DesiredSize
        {
            get
            {
                return desiredSize;
            }
            set
            {
                // RecalcSize writes the field directly rather than through this setter, so
                // measuring does not start another layout pass.
                if (value != desiredSize)
                {
                    desiredSize = value;
                    RecalcLayout();
                }
            }
        }

        [Category("Data.")]
        [Browsable(true)]
        [Description("The ToolTip handler of the cool bar.")]
        public ToolTip ToolTipHandler
        {
            get
            {
                return toolTip;
            }
        }

        [Description("The ImageList for the cool bar items.")]
        [Browsable(true)]
        [Category("Appearance.")]
        public ImageList ImageList
        {
            get
            {
                return imageList;
            }
            set
            {
                // No equality check here, so assigning the same list still relays out the bar.
                imageList = value;
                RecalcLayout();
            }
        }

        [Description("The show gripper flag.")]
        [Browsable(true)]
        [Category("Behavior.")]
        public bool ShowGripper
        {
            get
            {
                // True only when the Gripper bit is set, whatever the state of the other bits.
                return (adornments & CoolBarAdornments.Gripper) == CoolBarAdornments.Gripper;
            }
            set
            {
                // The flag is changed and layout redone only on a real transition, so setting the
                // current value again costs nothing.
                if (value && !ShowGripper)
                {
                    adornments = adornments | CoolBarAdornments.Gripper;
                    RecalcLayout();
                }
                else if (!value && ShowGripper)
                {
                    adornments = adornments & ~CoolBarAdornments.Gripper;
                    RecalcLayout();
                }
            }
        }

        [Description("The show customize button flag.")]
        [Browsable(true)]
        [Category("Behavior.")]
        public bool ShowCustomizeButton
        {
            get
            {
                return (adornments & CoolBarAdornments.CustomizeButton) == CoolBarAdornments.CustomizeButton;
            }
            set
            {
                if (value && !ShowCustomizeButton)
                {
                    adornments = adornments | CoolBarAdornments.CustomizeButton;
                    RecalcLayout();
                }
                else if (!value && ShowCustomizeButton)
                {
                    adornments = adornments & ~CoolBarAdornments.CustomizeButton;
                    RecalcLayout();
                }
            }
        }

        [ReadOnly(true)]
        [Browsable(false)]
        [Description("The slot owner of this cool bar.")]
        public CoolBarSlot Owner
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
                    // A bar shows its gripper exactly when it belongs to a slot. The RecalcLayout
                    // this triggers goes to the new owner when there is one.
                    ShowGripper = (Owner != null);
                }
            }
        }

        [Description("The CoolBarItemCollection of the cool bar.")]
        [Browsable(true)]
        [Category("Data.")]
        public CoolBarItemCollection Items
        {
            get
            {
                return items;
            }
        }

        public bool EnableGradient
        {
            get
            {
                return enableGradient;
            }
            set
            {
                enableGradient = value;

                // Gradient changes only affect drawing, so this repaints without relayout; it does
                // so even when the value is unchanged.
                InvalidateItems();
            }
        }

        #endregion
        //
        #region CoolBar methods

        private void InvalidateItems()
        {
            // Repaints every hosted item control, then the gripper and the bar, so an appearance
            // change reaches everything the bar shows.
            foreach (CoolBarItem item in Items)
            {
                item.Control.Invalidate();
            }

            gripper.Invalidate();
            Invalidate();
        }

        [Description("Recalculates the size of the cool bar's contents.")]
        public void RecalcSize()
        {
            // Width is the sum of child widths and height is the tallest child. For example, a
            // 6x20 gripper with items of 23x22 and 50x18 and MinimumHeight 0 gives 79 by 22, and
            // so desiredSize becomes 79x24.
            int width = 0;
            int height = 0;

            // Visibility is synced here as well, so a hidden gripper adds no width.
            gripper.Visible = ShowGripper;
            if (ShowGripper)
            {
                Size gripperSize = gripper.RecalcSize();
                width += gripperSize.Width;
                height = height > gripperSize.Height ? height : gripperSize.Height;
            }

            foreach (CoolBarItem item in Items)
            {
                if (item != null)
                {
                    Size itemSize = item.RecalcSize();
                    width += itemSize.Width;
                    height = height > itemSize.Height ? height : itemSize.Height;
                }
            }

            // The minimum height only raises the measured height; it never lowers it.
            height = height > MinimumHeight ? height : MinimumHeight;
            // The extra 2 pixels leave one pixel above and below the children. This matches the
            // start row of 1 and the cbHeight - 2 child height in ResizeContent.
            desiredSize = new Size(width, height + 2);
        }

        [Description("Resizes and redraws the cool bar's contents.")]
        public void RecalcLayout()
        {
            // A slotted bar lets the slot arrange it with its neighbours; a free bar measures
            // itself and keeps its current Location.
            if (Owner != null)
            {
                Owner.RecalcLayout();
            }
            else
            {
                RecalcSize();
                ResizeContent(new Rectangle(Location, DesiredSize));
            }
        }

        [Description("Resizes the contents of the cool bar to a given size.")]
        public void ResizeContent(Rectangle bounds)
        {
            // Bounds is applied first so Height reflects the new rectangle. Children are then
            // placed left to right from x 0, y 1, each with height cbHeight - 2.
            Bounds = bounds;
            int cbHeight = Height;

            Point point = new Point(0, 1);
            gripper.Visible = ShowGripper;
            if (ShowGripper)
            {
                Size gripperSize = gripper.RecalcSize();
                // The gripper's width comes from its own measurement and its height from the bar's
                // height, not the measured one.
                gripper.ResizeContent(new Size(gripperSize.Width, cbHeight - 2));
                gripper.Location = point;
                point.Offset(gripperSize.Width, 0);
            }

            foreach (CoolBarItem item in Items)
            {
                if (item != null)
                {
                    // Items are measured again here, so width changes since the last RecalcSize
                    // are picked up. The cursor advances by this measured width rather than by
                    // Control.Width.
                    Size itemSize = item.RecalcSize();
                    item.ResizeContent(new Size(itemSize.Width, cbHeight - 2));
                    // Combo and text boxes are centred vertically with their own heights, using
                    // integer division. With cbHeight 24, a combo 21 high lands at y (24-21+1)/2 =
                    // 2 and a text box 20 high at (24-20+2)/2 = 3.
                    if (item is CoolBarComboBox)
                    {
                        // Avoid changeing the height of the control
                        Point point2 = new Point(point.X, (cbHeight - item.Control.Height + 1) / 2);
                        item.Control.Location = point2;
                    }
                    else if (item is CoolBarTextBox)
                    {
                        // Avoid changeing the height of the control
                        Point point2 = new Point(point.X, (cbHeight - item.Control.Height + 2) / 2);
                        item.Control.Location = point2;
                    }
                    else
                    {
                        // Every other item is placed on the shared row at y 1.
                        item.Control.Location = point;
                    }
                    point.Offset(itemSize.Width, 0);
                }
            }
        }

        [Description("Overrides the paint event.")]
        protected override void OnPaint(PaintEventArgs e)
        {
            // Only fills the background; the base method is not called, so handlers attached to
            // the Paint event are not raised.
            e.Graphics.Clear(BackColor);
        }

        #endregion
    }

    #endregion
    //
    #region CoolBarItemCollection class

    /// <summary>
    /// Cool Bar Item Collection class.
    /// </summary>
    [Description("Cool Bar Item Collection class.")]
    internal sealed class CoolBarItemCollection : CollectionBase
    {
        #region CoolBarItemCollection fields

        /// <summary>
        /// The cool bar that owns this collection.
        /// </summary>
        [Description("The cool bar that owns this collection.")]
        private CoolBar owner;

        #endregion
        //
        #region CoolBarItemCollection constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        [Description("Constructor.")]
        public CoolBarItemCollection(CoolBar owner)
            : base()
        {
            // Every hook below dereferences this owner, so the collection needs a non-null bar.
            this.owner = owner;
        }

        #endregion
        //
        #region CoolBarItemCollection properties

        [Description("The CoolBar owner of this collection.")]
        public CoolBar Owner
        {
            get
            {
                return owner;
            }
        }

        [Description("The CoolBarItem at the specified index.")]
        public CoolBarItem this[int index]
        {
            get
            {
                // An element that is not a CoolBarItem reads back as null instead of throwing.
                return List[index] as CoolBarItem;
            }

            set
            {
                List[index] = value;
            }
        }

        #endregion
        //
        #region CoolBarItemCollection methods

        [Description("Adds a cool bar item.")]
        public int Add(CoolBarItem item)
        {
            return List.Add(item);
        }

        [Description("Inserts a cool bar item.")]
        public void Insert(int index, CoolBarItem item)
        {
            List.Insert(index, item);
        }

        [Description("Removes a cool bar item.")]
        public void Remove(CoolBarItem item)
        {
            List.Remove(item);
        }

        [Description("Returns the index of a cool bar item.")]
        public int IndexOf(CoolBarItem item)
        {
            return List.IndexOf(item);
        }

        [Description("Checks for a cool bar item.")]
        public bool Contains(CoolBarItem item)
        {
            return List.Contains(item);
        }

        [Description("Handles the insert event.")]
        protected override void OnInsert(int index, object item)
        {
            // Runs before the item is stored. It points the item at the bar, parents its control
            // there and registers its tooltip. The tooltip text is read once here, so later
            // ToolTipText changes are not picked up by this hook.
            CoolBarItem coolBarItem = item as CoolBarItem;
            if (coolBarItem != null)
            {
                coolBarItem.Owner = Owner;
                Owner.Controls.Add(coolBarItem.Control);
                Owner.ToolTipHandler.SetToolTip(coolBarItem.Control, coolBarItem.ToolTipText);
            }
            base.OnInsert(index, item);
        }

        [Description("Handles the insert complete event.")]
        protected override void OnInsertComplete(int index, object item)
        {
            base.OnInsertComplete(index, item);
            // Layout runs after the base insert completes, so RecalcLayout already sees the new
            // item in the list.
            Owner.RecalcLayout();
        }
        
        [Description("Handles the set event.")]
        protected override void OnSet(int index, object oldItem, object newItem)
        {
            // Replacement detaches the outgoing item's ownership and control before attaching the
            // incoming one, so the bar never hosts both controls for one slot.
            CoolBarItem coolBarItem = oldItem as CoolBarItem;
            if (coolBarItem != null)
            {
                coolBarItem.Owner = null;
                Owner.Controls.Remove(coolBarItem.Control);
            }

            coolBarItem = newItem as CoolBarItem;
            if (coolBarItem != null)
            {
                coolBarItem.Owner = Owner;
                Owner.Controls.Add(coolBarItem.Control);
                Owner.ToolTipHandler.SetToolTip(coolBarItem.Control, coolBarItem.ToolTipText);
            }

            base.OnSet(index, oldItem, newItem);
        }

        [Description("Handles the set complete event.")]
        protected override void OnSetComplete(int index, object oldItem, object newItem)
        {
            base.OnSetComplete(index, oldItem, newItem);
            // As with insert, relayout waits until the list holds the new item.
            Owner.RecalcLayout();
        }

        [Description("Handles the remove event.")]
        protected override void OnRemove(int index, object item)
        {
            // Detaches the item and removes its control from the bar before the list drops it; its
            // tooltip entry is not cleared here.
            CoolBarItem coolBarItem = item as CoolBarItem;
            if (coolBarItem != null)
            {
                coolBarItem.Owner = null;
                Owner.Controls.Remove(coolBarItem.Control);
            }
            base.OnRemove(index, item);
        }

        [Description("Handles the remove complete event.")]
        protected override void OnRemoveComplete(int index, object item)
        {
            base.OnRemoveComplete(index, item);
            Owner.RecalcLayout();
        }

        [Description("Handles the clear event.")]
        protected override void OnClear()
        {
            // Each element is cast to CoolBarItem in the loop, so every entry's ownership and
            // control are released before the list is emptied.
            foreach (CoolBarItem coolBarItem in List)
            {
                coolBarItem.Owner = null;
                Owner.Controls.Remove(coolBarItem.Control);
            }

            base.OnClear();
        }

        [Description("Handles the clear complete event.")]
        protected override void OnClearComplete()
        {
            base.OnClearComplete();
            // One relayout after the whole clear, rather than one per removed item.
            Owner.RecalcLayout();
        }

        #endregion
    }

    #endregion
    //
    #region CoolBarDictionary class

    /// <summary>
    /// Cool Bar Dictionary class.
    /// </summary>
    [Description("Cool Bar Dictionary class.")]
    internal sealed class CoolBarDictionary : DictionaryBase
    {
        #region CoolBarDictionary constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        [Description("Constructor.")]
        public CoolBarDictionary()
            : base()
        {
        }

        #endregion
        //
        #region CoolBarDictionary properties

        [Description("The CoolBar with the specified name.")]
        public CoolBar this[string name]
        {
            get
            {
                // A missing name yields null rather than an exception, because the underlying
                // dictionary returns null for unknown keys.
                return Dictionary[name] as CoolBar;
            }

            set
            {
                // Setting by name adds a new entry or replaces the existing one; no check is made
                // on the bar.
                Dictionary[name] = value;
            }
        }

        #endregion
        //
        #region CoolBarDictionary methods

        [Description("Adds a cool bar.")]
        public void Add(string name, CoolBar coolBar)
        {
            // Unlike the indexer, Add throws when the name is already present.
            Dictionary.Add(name, coolBar);
        }

        [Description("Removes a cool bar.")]
        public void Remove(string name)
        {
            Dictionary.Remove(name);
        }

        [Description("Checks for a cool bar.")]
        public bool Contains(string name)
        {
            return Dictionary.Contains(name);
        }

        [Description("Find first key for a cool bar.")]
        public string FindFirst(CoolBar coolBar)
        {
            // Linear scan by reference identity. The dictionary has no defined order, so if one
            // bar is stored under several names, which name comes back first is not fixed. Returns
            // null when the bar is absent.
            foreach (DictionaryEntry entry in Dictionary)
            {
                if (entry.Value == coolBar)
                {
                    return entry.Key as string;
                }
            }
            return null;
        }

        #endregion
    }

    #endregion
    //
    #region CoolBarSimpleCollection class

    /// <summary>
    /// Cool Bar Simple Collection class.
    /// </summary>
    [Description("Cool Bar Simple Collection class.")]
    internal sealed class CoolBarSimpleCollection : CollectionBase
    {
        #region CoolBarSimpleCollection constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        [Description("Constructor.")]
        public CoolBarSimpleCollection()
            : base()
        {
        }

        #endregion
        //
        #region CoolBarSimpleCollection properties

        [Description("The CoolBar at the specified index.")]
        public CoolBar this[int index]
        {
            get
            {
                return List[index] as CoolBar;
            }

            set
            {
                List[index] = value;
            }
        }

        #endregion
        //
        #region CoolBarSimpleCollection methods

        [Description("Adds a cool bar.")]
        public int Add(CoolBar coolBar)
        {
            // A plain ordered list of bars: adding here does not parent controls, set owners or
            // trigger layout.
            return List.Add(coolBar);
        }

        [Description("Inserts a cool bar.")]
        public void Insert(int index, CoolBar coolBar)
        {
            List.Insert(index, coolBar);
        }

        [Description("Removes a cool bar.")]
        public void Remove(CoolBar coolBar)
        {
            // Removes the first matching entry; a bar that is not in the list is ignored.
            List.Remove(coolBar);
        }

        [Description("Returns the index of a cool bar.")]
        public int IndexOf(CoolBar coolBar)
        {
            return List.IndexOf(coolBar);
        }

        [Description("Check for a cool bar.")]
        public bool Contains(CoolBar coolBar)
        {
            return List.Contains(coolBar);
        }

        #endregion
    }

    #endregion
    //
}
