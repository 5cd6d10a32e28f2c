using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Globalization;
using System.Resources;
using System.Drawing.Imaging;
using Microsoft.Win32;
using System.Drawing.Printing;
using Dundas.Charting.WinControl;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;
using Dundas.Charting.WinControl.ToolBox;
using Dundas.Charting.WinControl.Utilities;

namespace Dundas.Charting.WinControl
{
    #region ToolbarAttributes class
    /// <summary>
    /// ToolbarAttributes class is a container class for all
    /// extended chart toolbar settings like built-in toolbar
    /// docking, placement and position relative to the chart.
    /// </summary>
	public class ToolbarAttributes : ICommandElement
	{
		#region Private Constants & Fields
        
        // Parent command element.
        ICommandElement		parent;

        // Chart picture
        ChartPicture		chart;

        // Border color
        Color				borderColor = Color.Black;

        // Border width
        int					borderWidth = 1;

        // Border style
        ChartDashStyle      borderStyle = ChartDashStyle.Solid;

        // Shadow color
        Color				shadowColor = Color.FromArgb(128, 0, 0, 0);

        // Shadow offset
        int					shadowOffset;

        // Element position
        ElementPosition		toolbarPosition = new ElementPosition();

        // Flag indicating whether the toolbar is visible or not
        bool				enabled;

        // Flag indicating whether the toolbar is allowed to be moved with mouse.
        bool                allowMouseMoving = true;

        // Toolbar docking
        ToolbarDocking		dockType;

        // Toolbar placement
        ToolbarPlacement    placement;

        // Toolbar items
        CommandUIItemCollection items;

        // Toolbar background color
        Color				backColor = Color.Empty;

        // Border Skin attributes.
        BorderSkinAttributes borderSkin;

        // Toolbar hot region.
        RectangleF          toolbarHotRegion = RectangleF.Empty;

        // Toolbar movable grip hot region.
        RectangleF          toolbarGripHotRegion = RectangleF.Empty;

        // Toolbar movable grip width
        int                 gripWidth = 7;

        PointF              mouseClickPosition = PointF.Empty;

        /// <summary>
        /// An array of chart command items that will appear on the toolbar.
        /// These are the buttons that can be toggled to enable or disabled
        /// UI elements on the chart.
        /// </summary>
        internal static ChartCommandType[] DefaultBtnCommands = new ChartCommandType[]{
														ChartCommandType.SaveImage,
														ChartCommandType.Copy,
														ChartCommandType.Print,
														ChartCommandType.PrintPreview,
														ChartCommandType.Separator,
														ChartCommandType.SelectChartGroup,
														ChartCommandType.SelectPaletteGroup,
														ChartCommandType.ToggleLegend,
														ChartCommandType.Toggle3D,
														ChartCommandType.Separator,
														ChartCommandType.AddAnnotationGroup,
														ChartCommandType.Separator,
														ChartCommandType.Properties};
		#endregion //Private Fields

		#region Constructors
            
            /// <summary>
            /// ToolbarAttributes constructor.
            /// </summary>
            public ToolbarAttributes()
		{
            // Initialize toolbar control
            coolBarDock = new CoolBarDock();
            coolBarSlot = new CoolBarSlot();
            coolBar = new CoolBar();

            // Add individual toolbar buttons
            coolBarDock.Slots.Add(coolBarSlot);
            coolBarSlot.Bars.Add(coolBar);
            coolBar.ShowGripper = false;
            coolBar.EnableGradient = false;
            coolBarDock.Visible = this.enabled;

            // Set toolbar rectangle position
            coolBarDock.Dock = System.Windows.Forms.DockStyle.None;
            coolBarDock.Location = new System.Drawing.Point(12, 1);

            // Initialize data members
            this.items = new CommandUIItemCollection(this);

            this.borderSkin = new BorderSkinAttributes();
            this.borderSkin.ownerElement = this;
            this.borderSkin.PageColor = System.Drawing.Color.Empty;

            // Toolbar events/handlers
            this.coolBarSlot.MouseDown += new MouseEventHandler(Toolbar_MouseDown);
            this.coolBarSlot.MouseUp += new MouseEventHandler(Toolbar_MouseUp);
            this.coolBarSlot.MouseMove += new MouseEventHandler(Toolbar_MouseMove);
		}

		/// <summary>
		/// ToolbarAttributes constructor.
		/// </summary>
		/// <param name="parent">Toolbar parent.</param>
		internal ToolbarAttributes(ICommandElement parent) : this()
		{
			// A null parent is rejected because command messages and chart lookups are passed
			// through it.
			if(parent == null)
			{
				throw(new ArgumentNullException("parent"));
			}
			this.parent = parent;
			((ICommandElement)this).Parent = parent;
		}
		#endregion // Constructors

		#region Properties
	
		/// <summary>
		/// Toolbar visibility.
		/// </summary>
		[ 
		Category("Appearance"),
        DefaultValue(false),
		Description("Gets or sets the flag that indicates if toolbar is enabled."),
		ParenthesizePropertyName(true),
		RefreshProperties(RefreshProperties.Repaint)
		]
		public bool Enabled
		{
			get
			{
				return this.enabled;
			}
			set
			{
				if(this.enabled != value)
				{
					this.enabled = value;

                    if (this.enabled)
                    {
                        this.ShowToolBar();
                    }
                    else
                    {
                        this.HideToolBar();
                    }

					Invalidate();
				}
			}
		}

        /// <summary>
        /// Allows or disallows moving the toolbar with the mouse.
        /// </summary>
        [
        Category("Misc"),
        DefaultValue(true),
        Description("Gets or sets a flag that indicates if the toolbar is allowed to be moved with the mouse.")
        ]
        public bool AllowMouseMoving
        {
            get
            {
                return this.allowMouseMoving;
            }
            set
            {
                this.allowMouseMoving = value;
                Invalidate();
            }
        }
 		
        /// <summary>
        /// Toolbar items.
        /// </summary>
		[
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Editor(typeof(CommandElementCollectionEditor), typeof(UITypeEditor)),
		Description("Toolbar items collection."),
		ParenthesizePropertyName(true)
		]
		public CommandUIItemCollection Items
		{
			get
			{
				// Serialize collection via Chart.Controller properties
                if (this.ChartUI != null && this.ChartUI.initialized && this.ChartUI.Chart != null && this.ChartUI.ChartControl.serializing && !this.items.Modified)
                {
                    return new CommandUIItemCollection(null);
                }

                return this.items;
			}
		}

        /// <summary>
        /// Toolbar doking type.
        /// </summary>
        [
        Category("Position"),
        DefaultValue(ToolbarDocking.Top),
        Description("Gets or sets the toolbar docking position."),
        RefreshProperties(RefreshProperties.Repaint)
        ]
        public ToolbarDocking Docking
        {
            get
            {
                return this.dockType;
            }

            set
            {
                this.dockType = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Toolbar placement.
        /// </summary>
        [
        Category("Position"),
        DefaultValue(ToolbarPlacement.InsideChart),
        Description("Gets or sets toolbar placement relative to the chart."),
        RefreshProperties(RefreshProperties.Repaint)
        ]
        public ToolbarPlacement Placement
        {
            get
            {
                return this.placement;
            }

            set
            {
                this.placement = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Toolbar position.
        /// </summary>
        [
		Category("Position"),
		Description("Chart toolbar rectangle position."),
		Bindable(true),
        DefaultValue(typeof(ElementPosition), "Auto"),
        TypeConverter(typeof(Design.ElementPositionConverter)),
        SerializationVisibilityAttribute(SerializationVisibility.Element),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        NotifyParentProperty(true)
		]
        public ElementPosition Position
		{
			get
			{
                // Serialize control properties via Chart.Properties
                if (ChartUI != null && ChartUI.Chart != null && ChartUI.ChartControl.serializing)
                {
                    // If legend position is auto, don't serialize it
                    if (this.toolbarPosition.Auto)
                    {
                        return new ElementPosition();
                    }

                    ElementPosition pos = new ElementPosition();
                    pos.Auto = false;
                    pos.SetPositionNoAuto(this.toolbarPosition.X, this.toolbarPosition.Y, this.toolbarPosition.Width, this.toolbarPosition.Height);
                    return (pos);
                }

				return this.toolbarPosition;
			}
            set
            {
                this.toolbarPosition = value;
                // A new position object is reattached to the chart's common data, so this setter
                // requires the toolbar to belong to a chart.
                this.toolbarPosition.resetAreaAutoPosition = true;
                this.toolbarPosition.common = this.ChartUI.ChartImage.common;
                Invalidate();
            }
		}
 
        
        /// <summary>
        /// Toolbar border skin attributes.
        /// </summary>
        [
        Category("Appearance"),
        NotifyParentProperty(true),
        Bindable(true),
        Description("Toolbar border skin style."),
        TypeConverter(typeof(Design.LegendConverter)),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
        ]
        public BorderSkinAttributes BorderSkin
        {
            get
            {
                return this.borderSkin;
            }
            set
            {
                this.borderSkin = value;
                this.borderSkin.ownerElement = this;
                Invalidate();
            }
        }

        /// <summary>
        /// Toolbar background color.
        /// </summary>
        [
        Category("Appearance"),
        Description("Gets or sets toolbar background color."),
        Bindable(true),
        DefaultValue(typeof(Color), "")
        ]
        public Color BackColor
		{
			get
			{
				return this.backColor;
			}
			set
			{
				this.backColor = value;

                Color color = this.backColor;
                // The cool bar controls cannot show an empty or transparent color, so white is
                // used for them while the property keeps the value as set.
                if(this.backColor.IsEmpty || this.backColor == Color.Transparent)
                {
                    color = Color.White;
                }
                this.coolBar.BackColor = color;
                this.coolBarDock.BackColor = color;
                this.coolBarSlot.BackColor = color;

                Invalidate();
			}
		}

        /// <summary>
        /// Toolbar border color.
        /// </summary>
        [
        Category("Appearance"),
        Description("Gets or sets toolbar border color."),
        Bindable(true),
        NotifyParentProperty(true),
        DefaultValue(typeof(Color), "Black") 
        ]
        public Color BorderColor
		{
			get
			{
				return this.borderColor;
			}
			set
			{
				this.borderColor = value;
				Invalidate();
			}
		}

        /// <summary>
        /// Toolbar border width.
        /// </summary>
        [
        Category("Appearance"),
        Description("Gets or sets toolbar border width."),
        Bindable(true),
        NotifyParentProperty(true),
        DefaultValue(1)
        ]
        public int BorderWidth
		{
			get
			{
				return this.borderWidth;
			}
			set
			{
				if(value < 0)
				{
					throw (new ArgumentOutOfRangeException("Border Width", "Border width must be equal to or greater than 0."));
				}

				this.borderWidth = (int)value;
				Invalidate();
			}
		}

        /// <summary>
        /// Toolbar border style.
        /// </summary>
        [
        Category("Appearance"),
        Description("Gets or sets toolbar border style."),
        Bindable(true),
        NotifyParentProperty(true),
        DefaultValue(ChartDashStyle.Solid)
        ]
        public ChartDashStyle BorderStyle
		{
			get
			{
				return this.borderStyle;
			}
			set
			{
				this.borderStyle = value;
				Invalidate();
			}
		}

        /// <summary>
        /// Toolbar border shadow color.
        /// </summary>
        [
        Category("Appearance"),
        Description("Gets or sets toolbar shadow color."),
        Bindable(true),
        NotifyParentProperty(true),
        DefaultValue(typeof(Color), "128,0,0,0")
        ]
        public Color ShadowColor
		{
			get
			{
				return this.shadowColor;
			}
			set
			{
				this.shadowColor = value;
				Invalidate();
			}
		}

        /// <summary>
        /// Toolbar border shadow offset.
        /// </summary>
        [
        Category("Appearance"),
        Description("Gets or sets toolbar shadow offset."),
        Bindable(true),
        NotifyParentProperty(true),
        DefaultValue(0)
        ]
        public int ShadowOffset
		{
			get
			{
				return this.shadowOffset;
			}
			set
			{
				this.shadowOffset = value;
				Invalidate();
			}
		}

        #endregion

        #region Extended Properties

        /// <summary>
        /// Returns the ChartUI object.
        /// </summary>
        internal ChartUI ChartUI
        {
            get
            {
                if (((ICommandElement)this).Chart != null)
                {
                    return ((ICommandElement)this).Chart.chartUI;
                }
                return null;
            }
        }

        /// <summary>
        /// Flag indicating that empty command item colleciton should be 
        /// serialized as empty not default.
        /// </summary>
        /// <returns></returns>
        [
        Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never)
        ]
        public bool ShouldSerializeItems()
        {
            return this.items.Modified;
        }

        /// <summary>
        /// Resets chart items collection.
        /// </summary>
        [Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetItems()
        {
            // Cannot set default items in the designer
            if (this.ChartUI != null && !this.ChartUI.initialized)
            {
                this.items.Clear();
                return;
            }

            // Only a modified collection is rebuilt from DefaultBtnCommands; Modified is then
            // cleared so the defaults are not serialized.
            if(this.items.Modified)
            {
                this.items.Clear();
                foreach(ChartCommandType command in ToolbarAttributes.DefaultBtnCommands)
                {
                    this.items.Add(new CommandUIItem(command.ToString(), ""));
                }
                this.items.Modified = false;
            }
        }

        #endregion
        #region Private/Internal Methods

        /// <summary>
        /// Intializes toolbar.
        /// </summary>
        internal void Initialize()
        {
            // Set common images list for commands
            // Fill images.
            this.coolBar.ImageList = this.ChartUI.ImageList;

            // Set common object properties 
            this.toolbarPosition.common = this.ChartUI.ChartImage.common;
            this.borderSkin.serviceContainer = this.ChartUI.Services;

            // Initialize toolbar
            if (items.Count == 0)
            {
                foreach (ChartCommandType command in ToolbarAttributes.DefaultBtnCommands)
                {
                    items.Add(new CommandUIItem(command.ToString(), ""));
                }

                this.items.Modified = false;
            }

            // Add toolbar dock control to the list of controls
            this.ChartUI.ChartControl.Controls.Add(coolBarDock);
        }

        /// <summary>
        /// Toggles button.
        /// Method is used in runtime
        /// </summary>
        /// <param name="item">Command item.</param>
        internal void ChangeItemFromToolBar(CommandUIItem item)
        {
            // An item with no button is added at its position in the collection; otherwise its
            // button is rebuilt in the same cool bar slot.
            if (item.Tag == null)
            {
                AddItemToToolbar(item, item.Collection._IndexOf(item));
                return;
            }

            int itemIndex = this.coolBar.Items.IndexOf((CoolBarItem)item.Tag);
            this.RemoveItemFromToolBar(item);
            this.AddItemToToolbar(item, itemIndex);
        }

        /// <summary>
        /// Removes button from the chart toolbar.
        /// Method is used in runtime
        /// </summary>
        /// <param name="item">Command item.</param>
        internal void RemoveItemFromToolBar(CommandUIItem item)
        {
            // The command handler is detached before the button is removed so the old button no
            // longer runs the command.
            if (item.Tag is CoolBarButton)
            {
                // Remove old command
                CoolBarButton oldItem = (CoolBarButton)item.Tag;
                this.ChartUI.SetCommand(oldItem.Control, null);
            }
            try
            {
                if (item.Tag != null)
                {
                    this.coolBar.Items.Remove((CoolBarItem)item.Tag);
                    item.Tag = null;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Adds new button to the chart toolbar.
        /// </summary>
        /// <param name="item">Command item.</param>
        internal void AddItemToToolbar(CommandUIItem item)
        {
            this.AddItemToToolbar(item, -1);
        }

        /// <summary>
        /// Adds new button to the chart toolbar.
        /// </summary>
        /// <param name="item">Command item.</param>
        /// <param name="atIndex">Index at which compoent will be added to the tool bar.</param>
        internal void AddItemToToolbar(CommandUIItem item, int atIndex)
        {
            Command command = item.Command;

            if(command == null)
            {
                // An item whose command name resolves to no command cannot be shown and stops the
                // add with an error.
                throw(new Exception(ChartUI.FormatString("CommandNotFound",item.CommandName,"")));
            }

            CoolBarItem newItem;
            if(command.CommandType == ChartCommandType.Separator)
            {
                newItem = new CoolBarSeparator();
            } 
            else if(command.CommandType == ChartCommandType.Spacer)
            {
                // A spacer is a disabled blank button, so it takes room but cannot be clicked.
                newItem = new CoolBarButton(" ", true, 0, false, CoolBarButtonStyle.Button);
                ((CoolBarButtonControl)newItem.Control).Enabled = false;
            }
            else
            {
                newItem = new CoolBarButton();

                // Get drop-down commands
                if(command.SubCommands.Count > 0)
                {
                    // Check if drop-mode command has drop-down or handles clicking it's self
                    if(command.CommandProxy.CommandInterfaceType == CommandInterfaceType.Mixed)
                    {
                        ((CoolBarButtonControl)((CoolBarButton)newItem).Control).ButtonStyle = CoolBarButtonStyle.DropButton;
                    }
                    else
                    {
                        ((CoolBarButtonControl)((CoolBarButton)newItem).Control).ButtonStyle = CoolBarButtonStyle.DropDown;
                    }
                }

                // Get icon
                if(command.ImageID != -1)
                {
                    ((CoolBarButtonControl)((CoolBarButton)newItem).Control).ImageID = command.ImageID;
                    ((CoolBarButtonControl)((CoolBarButton)newItem).Control).ShowImage = true;
                    ((CoolBarButtonControl)((CoolBarButton)newItem).Control).ShowText = false;
                }

                CoolBtnCommandUI handler = new CoolBtnCommandUI(item);
                ChartUI.SetCommand(((CoolBarButton)newItem).Control, handler);
            }

            // Add button to the collection
            if (atIndex == -1)
            {
                this.coolBar.Items.Add(newItem);
            }
            else
            {
                this.coolBar.Items.Insert(atIndex, newItem);
            }

            // Store reference to the button in the item
            item.Tag = newItem;
        }

        /// <summary>
        /// Hides tool bar.
        /// </summary>
        internal void HideToolBar()
        {
            this.coolBarDock.SuspendLayout();

            // Enum buttons
            foreach(CommandUIItem item in this.items)
            {
                // Hide button
                RemoveItemFromToolBar(item);
            }

            // Items are cleared afterwards as well, so buttons no longer linked to a collection
            // item are also removed.
            this.coolBar.Items.Clear();
            this.coolBarDock.Visible = this.enabled;

            this.coolBarDock.ResumeLayout();
        }

        /// <summary>
        /// Shows tool bar.
        /// </summary>
        internal void ShowToolBar()
        {
            // During initialization buttons are not built; the chart's initialization finishes
            // that step.
            if (this.ChartUI != null && this.ChartUI.IsInitializeStage())
            {
                return;
            }

            this.coolBarDock.SuspendLayout();

            // Existing buttons are removed first so showing twice never adds duplicates.
            this.HideToolBar();
            foreach(CommandUIItem item in this.items)
            {
                AddItemToToolbar(item);
            }

            this.coolBarDock.Visible = this.enabled;

            this.coolBarDock.ResumeLayout();
        }

        /// <summary>
        /// Sends message to chart object. <see cref="Command"/>s generate messages in order to communicate with
        /// the chart.
        /// </summary>
        /// <param name="msg">Message type.</param>
        /// <param name="source">Message source.</param>
        /// <param name="parameters">Message parameters.</param>
        internal void OnCommandMessage(CommandMessage msg, object source, object parameters)
        {
            // Check mesage type
            switch(msg)
            {
                case(CommandMessage.BeginInit):
					break;

                case(CommandMessage.EndInit):
					// After initialization ends an empty collection gets the default buttons,
					// marked unmodified.
					if(items.Count == 0)
					{
						foreach(ChartCommandType command in ToolbarAttributes.DefaultBtnCommands)
						{
							this.items.Add(new CommandUIItem(command.ToString(), ""));
						}
						this.items.Modified = false;
					}
					break;
            }

            // Forward message to commands
            items.OnCommandMessage(msg, source, parameters);
        }

        /// <summary>
        /// Invalidates toolbar's area on chart area.
        /// </summary>
        internal void Invalidate()
        {
            if (this.ChartUI != null && this.ChartUI.Chart != null)
            {
                this.ChartUI.ChartControl.Invalidate();
            }
        }

        /// <summary>
        /// Returns true if toolbar should be visible on the graphics.
        /// Toolbar is not visible when printing or when an image is being exported.
        /// </summary>
        /// <returns></returns>
        private bool IsToolbarVisible()
        {
            if (ChartUI != null && ChartUI.ChartImage != null)
            {
                // Printing and image export never include the toolbar, even when it is enabled.
                if (ChartUI.ChartImage.isPrinting || ChartUI.ChartImage.isSavingAsImage)
                {
                    return false;
                }
            }

            return this.Enabled;
        }

        /// <summary>
        /// Returns height of the control relative to the chart (100%)
        /// </summary>
        /// <returns>Height of the toolbar.</returns>
        internal float GetRequiredHeight(ChartGraphics chartGraph)
        {
            if (!IsToolbarVisible())
            {
                return (0);
            }

            // Make sure toolbar is properly sized
            coolBar.RecalcLayout();

            float barHeightAbs = coolBarDock.Size.Height;
            // The dock height in pixels becomes a percentage of the chart image height minus one;
            // a 30 pixel bar on a 301 pixel chart is 10%.
            float barHeightPerc = barHeightAbs * 100f / (float)(ChartUI.ChartImage.Height - 1);

            RectangleF borderSpacing = this.GetBorderSpacing(chartGraph);

            float height = barHeightPerc + borderSpacing.Y + borderSpacing.Height;
            // Without a skin, an auto-positioned toolbar outside the chart also reserves the
            // default spacing above and below; DrawToolbarBorder and UpdateToolBarControlPosition
            // apply the same offset, so the three conditions must stay in step.
            if (this.BorderSkin.SkinStyle == BorderSkinStyle.None && this.Position.Auto && this.Placement == ToolbarPlacement.OutsideChart)
            {
                RectangleF defaultSpacing = GetDefaultSpacing();
                height += defaultSpacing.Y + defaultSpacing.Height;
            }

            return (height);
        }

        /// <summary>
        /// Sets tool bar position on the chart.
        /// </summary>
        private void UpdateToolBarControlPosition()
        {
            if (this.ChartUI != null && ChartUI.Chart != null && coolBarDock != null)
            {
                RectangleF elementPosition = this.Position.ToRectangleF();

                // Adjust element position rectangle
                RectangleF borderSpacing = this.GetBorderSpacing(ChartUI.ChartImage.chartGraph);
                if (this.BorderSkin.SkinStyle == BorderSkinStyle.None && this.Position.Auto && this.Placement == ToolbarPlacement.OutsideChart)
                {
                    RectangleF defaultSpacing = GetDefaultSpacing();
                    elementPosition.X += defaultSpacing.X;
                    elementPosition.Width -= (defaultSpacing.X + defaultSpacing.Width);
                    elementPosition.Y += defaultSpacing.Y;
                    elementPosition.Height -= (defaultSpacing.Y + defaultSpacing.Height);
                }

                // Make sure cool bar size was calculated before assesing its height
                if (coolBarDock.Size.Height < 3)
                {
                    coolBarDock.RecalcLayout();
                }
                float barHeightAbs = coolBarDock.Size.Height;
                float barHeightPerc = barHeightAbs * 100f / (float)(ChartUI.ChartImage.Height - 1);
                float height = barHeightPerc + borderSpacing.Y + borderSpacing.Height;
                // The area is at least as tall as the bar plus border spacing, so the inset below
                // can never leave less than the bar height.
                if (elementPosition.Height < height)
                {
                    elementPosition.Height = height;
                }
                elementPosition.X += borderSpacing.X;
                elementPosition.Width -= (borderSpacing.X + borderSpacing.Width);
                elementPosition.Y += borderSpacing.Y;
                elementPosition.Height -= (borderSpacing.Y + borderSpacing.Height);

                // Decrease height tokeep it minumum when not visible
                if (elementPosition.Height > barHeightPerc)
                {
                    elementPosition.Y += (elementPosition.Height - barHeightPerc) / 2f;
                    elementPosition.Height = barHeightPerc;
                }

                // Auto-size width
                if (this.Position.Width <= 0f)
                {
                    coolBar.RecalcLayout();
                    elementPosition.Width = (coolBar.Width * 100f / (float)(ChartUI.ChartImage.Width - 1));

                    // Adjust to be in graphics
                    float borderWidth = borderSpacing.Width * 2;
                    if (elementPosition.X + elementPosition.Width > 100.0 - borderWidth)
                    {
                        elementPosition.Width = ((float)(100.0 - borderWidth) - elementPosition.X);
                    }
                }

                // Convert element position rectangle to absolute cordinates
                Point barLocation = Point.Empty;
                barLocation.X = (int)Math.Round((elementPosition.X * (ChartUI.Chart.Width - 1.0f) / 100.0f));
                barLocation.Y = (int)Math.Round((elementPosition.Y * (ChartUI.Chart.Height - 1.0f) / 100.0f));

                Size barSize = Size.Empty;
                barSize.Width = (int)Math.Round((elementPosition.Width * (ChartUI.Chart.Width - 1.0f) / 100.0f));
                barSize.Height = (int)Math.Round((elementPosition.Height * (ChartUI.Chart.Height - 1.0f) / 100.0f));

                // Set toolbar position and size
                barSize.Width += 1;

                coolBarDock.Location = barLocation;
                coolBarDock.Size = barSize;
            }
        }
        /// <summary>
        /// This method is called by the owner chart area when it's position is recalculated.
        /// This method adjusts the size and position of the ToolBar control.
        /// </summary>
        /// <param name="outsideChart">Indicates that method is called for the areas outside the chart to be positioned.</param>
        /// <param name="graph">Chart graphics used for position calculations.</param>
        /// <param name="elementsRect">Chart rectangalular area in which elements can be positioned.</param>
        internal virtual void AdjustAreasPosition(bool outsideChart, ChartGraphics graph, ref RectangleF elementsRect)
        {
            // Returns immediately if the ToolBar is disabled
            if (!this.Enabled)
            {
                return;
            }

            // Auto positions are computed only in the pass matching the placement, outside-chart
            // or inside-chart; manual positions are updated once, in the outside pass.
            if (this.Position.Auto)
            {
                // Check if the area is in the right folder
                if ((this.Placement == ToolbarPlacement.OutsideChart && outsideChart == true) ||
                    (this.Placement == ToolbarPlacement.InsideChart && outsideChart == false))
                {
                    // Get required height for the legend
                    float requiredHeight = this.GetRequiredHeight(graph);

                    // Adjust element position and size
                    if (this.Docking == ToolbarDocking.Top)
                    {
                        this.Position.SetPositionNoAuto(
                            elementsRect.X,
                            elementsRect.Y,
                            elementsRect.Width,
                            requiredHeight);

                    }
                    else
                    {
                        this.Position.SetPositionNoAuto(
                            elementsRect.X,
                            elementsRect.Bottom - requiredHeight,
                            elementsRect.Width,
                            requiredHeight);
                    }

                    // Adjust elements position rectangle
                    elementsRect.Height -= requiredHeight;
                    if (this.Docking == ToolbarDocking.Top)
                    {
                        elementsRect.Y += requiredHeight;
                    }

                    // Update tool bar control position and size
                    UpdateToolBarControlPosition();
                }
            }
            else
            {
                // Update tool bar control position and size
                if (outsideChart)
                {
                    UpdateToolBarControlPosition();
                }
            }
        }

        /// <summary>
        /// Gets border width/height added by the border skin type (if it is set).
        /// </summary>
        /// <param name="chartGraph">Current chart graphics.</param>
        /// <returns>Border width/height as a rectangle in relative coordinates.</returns>
        internal RectangleF GetBorderSpacing(ChartGraphics chartGraph)
        {
            // The default margin is always included, and a skin replaces it with its own widths.
            RectangleF borderSpacing = GetDefaultSpacing();

            if (borderSkin.SkinStyle != BorderSkinStyle.None)
            {
                Borders3D.IBorderType borderType = this.ChartUI.ChartImage.common.BorderTypeRegistry.GetBorderType(borderSkin.SkinStyle.ToString(CultureInfo.InvariantCulture));
                if (borderType != null)
                {
                    // The skin's insets are measured on a full 0–100 rectangle; each side's
                    // spacing is the distance the skin moved that edge.
                    RectangleF relativePosition = new RectangleF(0, 0, 100, 100);
                    borderType.AdjustAreasPosition(chartGraph, ref relativePosition);
                    borderSpacing.X = relativePosition.X;
                    borderSpacing.Y = relativePosition.Y;
                    borderSpacing.Width = 100 - relativePosition.Right;
                    borderSpacing.Height = 100 - relativePosition.Bottom;

                    // Per-skin factors widen or narrow the measured insets for toolbar use: Emboss
                    // doubles the sides and scales top and bottom by 1.2, and any skin not listed
                    // scales sides by 1.2 and top and bottom by 0.9.
                    if (borderSkin.SkinStyle == BorderSkinStyle.Emboss)
                    {
                        borderSpacing.X *= 2f;
                        borderSpacing.Width *= 2f;
                        borderSpacing.Y *= 1.2f;
                        borderSpacing.Height *= 1.2f;
                    }
                    else if (borderSkin.SkinStyle == BorderSkinStyle.Raised)
                    {
                        borderSpacing.Y *= 0.5f;

                        borderSpacing.X *= 2f;
                        borderSpacing.Width *= 2f;
                    }
                    else if (borderSkin.SkinStyle == BorderSkinStyle.Sunken)
                    {
                        borderSpacing.X *= 2f;
                        borderSpacing.Width *= 2f;

                        borderSpacing.Y *= 0.7f;
                        borderSpacing.Height *= 0.8f;
                    }
                    else if (borderSkin.SkinStyle == BorderSkinStyle.FrameTitle5)
                    {
                        borderSpacing.X *= 1.6f;
                        borderSpacing.Width *= 1.6f;

                        borderSpacing.Y *= 0.9f;
                        borderSpacing.Height *= 0.9f;
                    }
                    else if (borderSkin.SkinStyle == BorderSkinStyle.FrameThin5)
                    {
                        borderSpacing.X *= 1.6f;
                        borderSpacing.Width *= 1.6f;

                        borderSpacing.Y *= 0.9f;
                        borderSpacing.Height *= 0.9f;
                    }
                    else
                    {
                        borderSpacing.X *= 1.2f;
                        borderSpacing.Width *= 1.2f;

                        borderSpacing.Y *= 0.9f;
                        borderSpacing.Height *= 0.9f;
                    }
                }
            }

            // When moving is allowed the left spacing also reserves room for the grip, gripWidth
            // pixels converted to relative units.
            if (this.AllowMouseMoving)
            {
                SizeF gripSpacing = new SizeF(gripWidth, gripWidth);
                gripSpacing = chartGraph.GetRelativeSize(gripSpacing);
                borderSpacing.X += gripSpacing.Width;
            }

            return (borderSpacing);
        }

        /// <summary>
        /// Returns default (always used) area spacing.
        /// </summary>
        /// <returns>Area spacing.</returns>
        private RectangleF GetDefaultSpacing()
        {
            // The margin is 4 pixels on the sides and 1 pixel at top and bottom, each plus half
            // the border width; a 2 pixel border gives 5 and 2 pixels, then each becomes a
            // percentage of the chart size minus one.
            RectangleF spacing = new RectangleF(4.0f + (float)borderWidth / 2.0f, 1.0f + (float)borderWidth / 2.0f, 4.0f + (float)borderWidth / 2.0f, 1.0f + (float)borderWidth / 2.0f);
            spacing.X = spacing.X * 100 / (ChartUI.Chart.Width - 1);
            spacing.Width = spacing.Width * 100 / (ChartUI.Chart.Width - 1);
            spacing.Y = spacing.Y * 100 / (ChartUI.Chart.Height - 1);
            spacing.Height = spacing.Height * 100 / (ChartUI.Chart.Height - 1);

            return (spacing);
        }

        /// <summary>
        /// Draws tool bar border, background, etc.
        /// </summary>
        /// <param name="chartGraph">Chart graphics.</param>
        /// <param name="toolbarOnly">If True only toolbar is releraw, to reduce flickering.</param>
        internal void DrawToolbarBorder(ChartGraphics chartGraph, bool toolbarOnly)
        {
            // Check if legend is visible
            if (!this.IsToolbarVisible())
            {
                return;
            }

            // The area beneath the toolbar is captured only once per paint and never during
            // selection-mode rendering.
            if (!ChartUI.Chart.backgroundRestored && !ChartUI.Chart.isSelectionMode)
            {
                ChartUI.Chart.backgroundRestored = true;

                // Save area under the legend
                Rectangle clipRect = new Rectangle(0, 0, ChartUI.Chart.Width, ChartUI.Chart.Height);
                // On a full paint, or when no copy exists yet, the paint buffer is re-copied; a
                // toolbar-only repaint instead reuses the stored copy to erase the toolbar's old
                // place, so the copy must come from a full paint.
                if (ChartUI.Chart.nonTopLevelChartBuffer == null || !toolbarOnly)
                {
                    if (ChartUI.Chart.nonTopLevelChartBuffer != null)
                    {
                        ChartUI.Chart.nonTopLevelChartBuffer.Dispose();
                        ChartUI.Chart.nonTopLevelChartBuffer = null;
                    }

                    // The buffer is copied only when it covers the whole control; otherwise no
                    // copy is kept and toolbar-only repaints cannot restore the background.
                    if (ChartUI.Chart.common.Chart.paintBufferBitmap != null &&
                        ChartUI.Chart.common.Chart.paintBufferBitmap.Size.Width >= clipRect.Size.Width &&
                        ChartUI.Chart.common.Chart.paintBufferBitmap.Size.Height >= clipRect.Size.Height)
                    {
                        ChartUI.Chart.nonTopLevelChartBuffer = ChartUI.Chart.common.Chart.paintBufferBitmap.Clone(clipRect, ChartUI.Chart.common.Chart.paintBufferBitmap.PixelFormat);
                    }
                }
                else if (toolbarOnly && ChartUI.Chart.nonTopLevelChartBuffer != null)
                {
                    ChartUI.Chart.common.Chart.paintBufferBitmapGraphics.DrawImageUnscaled(ChartUI.Chart.nonTopLevelChartBuffer, clipRect);
                }
            }

            // Initialize tool bar position
            RectangleF barPosition = this.Position.ToRectangleF();

            // Adjust toolbar position to account for the default spacing
            if (this.BorderSkin.SkinStyle == BorderSkinStyle.None && this.Position.Auto && this.Placement == ToolbarPlacement.OutsideChart)
            {
                RectangleF defaultSpacing = GetDefaultSpacing();
                barPosition.X += defaultSpacing.X;
                barPosition.Width -= (defaultSpacing.X + defaultSpacing.Width);
                barPosition.Y += defaultSpacing.Y;
                barPosition.Height -= (defaultSpacing.Y + defaultSpacing.Height);
            }

            // Add additional padding around data points because of the border
            RectangleF borderSpacing = GetBorderSpacing(chartGraph);

            // Convert relative coordinates to absolute
            borderSpacing = chartGraph.GetAbsoluteRectangle(borderSpacing);
            barPosition = chartGraph.GetAbsoluteRectangle(barPosition);

            // Auto-size width
            if (this.Position.Width <= 0f)
            {
                coolBar.RecalcLayout();
                barPosition.Width = coolBar.Width + borderSpacing.X + borderSpacing.Width;

                // Adjust to be in graphics
                if (barPosition.X + barPosition.Width > ChartUI.ChartImage.Width - borderSpacing.Width)
                {
                    barPosition.Width = (ChartUI.ChartImage.Width - borderSpacing.Width - barPosition.X);
                }
            }

            // Set toolbar position and size
            float barHeightAbs = coolBarDock.Size.Height;
            float height = barHeightAbs + borderSpacing.Y + borderSpacing.Height;
            if (barPosition.Height < height)
            {
                barPosition.Height = height;
            }

            // Get toolbar back color.
            Color backColor = this.backColor;
            if (backColor.IsEmpty)
            {
                // Do not use alpha channel blending
                // Get back color
                if (ChartUI.ChartImage.BackColor.A == 255)
                {
                    backColor = ChartUI.ChartImage.BackColor;
                }
                else
                {
                    // Make TopLevel element opaque for performance improvement
                    backColor = Color.FromArgb(255, ChartUI.ChartImage.BackColor.R, ChartUI.ChartImage.BackColor.G, ChartUI.ChartImage.BackColor.B);
                }

                // Make sure we draw with some color
                if (backColor.IsEmpty || backColor == Color.Transparent)
                {
                    backColor = Color.White;
                }

                // Updated coolbar back color based on chart back color.
                coolBar.BackColor = backColor;
                coolBarDock.BackColor = backColor;
                coolBarSlot.BackColor = backColor;
            }

            // Draw Praired legend border.
            if (borderSkin.SkinStyle != BorderSkinStyle.None)
            {
                // Save legend background.
                Color pageColor = this.BorderSkin.PageColor;

                // Set toolbar background
                if (pageColor.IsEmpty == false && pageColor != Color.Transparent)
                {
                    chartGraph.FillRectangleAbs(barPosition, this.BorderSkin.PageColor,
                        ChartHatchStyle.None,
                        "", ChartImageWrapMode.Tile, Color.Empty,
                        ChartImageAlign.Center,
                        GradientType.None, Color.Empty, borderSkin.PageColor, 1,
                        ChartDashStyle.Solid, PenAlignment.Inset);
                }

                // We need to draw legend border skin
                if (pageColor.IsEmpty)
                {
                    // Copy page color from the chart area if border skin is not set
                    if (this.BorderSkin.SkinStyle == BorderSkinStyle.None ||
                        this.ChartUI.ChartImage.BorderSkinAttributes.SkinStyle == BorderSkinStyle.None ||
                        this.Placement == ToolbarPlacement.InsideChart ||
                        this.Position.Auto == false)
                    {
                        if (this.ChartUI.ChartImage.BackColor.IsEmpty || this.ChartUI.ChartImage.BackColor == Color.Transparent)
                        {
                            backColor = Color.White;
                        }
                        else
                        {
                            this.BorderSkin.PageColor = this.ChartUI.ChartImage.BackColor;
                        }

                        // If back color is not set
                        if (ChartUI.ChartImage.BackGradientType != GradientType.None ||
                            ChartUI.ChartImage.BackHatchStyle != ChartHatchStyle.None ||
                            ChartUI.ChartImage.BackImage.Length > 0)
                        {
                            this.BorderSkin.PageColor = Color.Transparent;
                        }
                    }
                    else 
                    {
                        this.BorderSkin.PageColor = this.ChartUI.ChartImage.BorderSkinAttributes.PageColor;
                    }
                }

                // Handle SVG Renderer by drawing the border in another graphics container
                // because SVG doesn't support PathGradient brush.
                if (chartGraph.ActiveRenderingType == RenderingType.Svg)
                {
                    // Create temporary bitmap
                    Bitmap bitmap = new Bitmap((int)barPosition.Width, (int)barPosition.Height);
                    Graphics graphics = Graphics.FromImage(bitmap);
                    graphics.SmoothingMode = chartGraph.Graphics.SmoothingMode;
                    ChartGraphics tempChartGraph = new ChartGraphics(this.ChartUI.ChartImage.common);
                    tempChartGraph.Graphics = graphics;

                    // Draw a 3D border and skin
                    tempChartGraph.Draw3DBorderAbs(this.BorderSkin, barPosition,
                        backColor,
                        ChartHatchStyle.None, string.Empty, ChartImageWrapMode.Tile, Color.Empty,
                        ChartImageAlign.Center,
                        GradientType.None, Color.Empty, BorderColor, borderWidth, BorderStyle);

                    // Add image to SVG
                    chartGraph.DrawImage(bitmap, new RectangleF(barPosition.X, barPosition.Y, barPosition.Width - 1, barPosition.Height - 1));

                    // Dispose objects
                    tempChartGraph.Dispose();
                    graphics.Dispose();
                    bitmap.Dispose();
                }
                else
                {
                    // Draw a 3D border and skin
                    chartGraph.Draw3DBorderAbs(this.BorderSkin, barPosition,
                        backColor,
                        ChartHatchStyle.None, string.Empty, ChartImageWrapMode.Tile, Color.Empty,
                        ChartImageAlign.Center,
                        GradientType.None, Color.Empty, BorderColor, borderWidth, BorderStyle);
                }

                // Restore legend background
                BorderSkin.PageColor = pageColor;
            }
            // Draw regular border
            else
            {
                // Add 1 point of space when border is not visible
                if (borderWidth == 0 || this.borderStyle == ChartDashStyle.NotSet ||
                    this.borderColor.IsEmpty || this.borderColor == Color.Transparent)
                {
                    // With no visible border, one more pixel of width closes the gap the missing
                    // border stroke would have filled.
                    barPosition.Width += 1;
                }

                // Draw regular border
                chartGraph.FillRectangleRel(chartGraph.GetRelativeRectangle(barPosition), backColor,
                    ChartHatchStyle.None, "", ChartImageWrapMode.Tile, Color.Empty,
                    ChartImageAlign.Center,
                    GradientType.None, Color.Empty, BorderColor, borderWidth, BorderStyle,
                    ShadowColor, ShadowOffset, PenAlignment.Outset);
            }

            // Reset grip hot region
            this.toolbarGripHotRegion = Rectangle.Empty;
            // Draw toolbar move handler
            if (AllowMouseMoving)
            {
                // Draw grip rectangle
                Pen gripPen = new Pen(Dundas.Charting.WinControl.ChartGraphics.GetGradientColor(this.coolBar.BackColor, Color.Black, 0.50), 1F);
                int dotSpacing = 2;
                int dotWidth = 2;
                // The loop variable is recomputed from dotWidth rather than incremented, so each
                // pass draws one line 2 pixels lower than the last, starting 4 pixels below the
                // dock top and stopping 2 pixels above its bottom.
                for (int y = coolBarDock.Location.Y + dotWidth * dotSpacing; y < (coolBarDock.Bottom - dotSpacing); y = coolBarDock.Location.Y + dotWidth * dotSpacing)
                {
                    chartGraph.Graphics.DrawLine(gripPen,
                        coolBarDock.Location.X - gripWidth, y,
                        coolBarDock.Location.X - 4, y);

                    dotWidth++;
                }

                // Calculate grip hot region
                this.toolbarGripHotRegion = new RectangleF(coolBarDock.Location.X - gripWidth - 4, coolBarDock.Location.Y, gripWidth, coolBarDock.Height);
            }

            // Set toolbar hot region
            toolbarHotRegion = barPosition;
            if (ChartUI.ChartImage.common.ProcessModeRegions)
            {
                ChartUI.ChartImage.common.HotRegionsList.AddHotRegion(barPosition, this, ChartElementType.Toolbar, false);
            }
        }
        #endregion
        #region Mouse events

        /// <summary>
        /// This method handles common mouse events.
        /// </summary>
        /// <param name="chart">Chart object.</param>
        /// <param name="e">Mouse event arguments.</param>
        /// <param name="handled">Indicates whether after processing this event children chart elements' handler method should be called.</param>
        internal void OnMouseDown(Chart chart, MouseEventArgs e, ref bool handled)
        {
            // Call chart mouse down handler
            this.ChartUI.ChartMouseDown(chart, e, ref handled);

            // Reset toolbar movement.
            this.mouseClickPosition = PointF.Empty;

            // Check if mouse is over the toolbar for moving.
            if (AllowMouseMoving)
            {
                if (toolbarHotRegion.IsEmpty == false && toolbarHotRegion.Contains((float)e.X, (float)e.Y))
                {
                    // Save click position
                    this.mouseClickPosition = new PointF(e.X - toolbarHotRegion.X, e.Y - toolbarHotRegion.Y);

                    // Set input handled flag
                    handled = true;

                    // Make sure the mouse movement is not too far to the right so that next 
                    // time the chart is rendered the toolbar moves to the left boundar of
                    // the chart.
                    if (this.Position.Auto && mouseClickPosition.X > coolBar.Width)
                    {
                        mouseClickPosition.X = coolBar.Width;
                    }
                }
            }
        }

        /// <summary>
        /// This method handles common mouse events.
        /// </summary>
        /// <param name="chart">Chart object.</param>
        /// <param name="e">Mouse event arguments.</param>
        internal void OnMouseUp(Chart chart, MouseEventArgs e)
        {
            // End link action.
            this.mouseClickPosition = PointF.Empty;
        }

        /// <summary>
        /// This method handles common mouse events.
        /// </summary>
        /// <param name="chart">Chart object.</param>
        /// <param name="e">Mouse event arguments.</param>
        internal void OnMouseMove(Chart chart, MouseEventArgs e)
        {
            // Check if mouse is moved and it crossed ghost line width
            if (AllowMouseMoving)
            {
                // Move the toolbar
                if (!mouseClickPosition.IsEmpty)
                {
                    bool    snapped = false;

                    // Toolbar docking to be used when toolbar is "snapped"
                    ToolbarDocking  toolbarDocking = ToolbarDocking.Top;
                    ToolbarPlacement placement = ToolbarPlacement.OutsideChart;

                    // Calculate new element position
                    PointF newPosition = new PointF(
                        e.X - mouseClickPosition.X,
                        e.Y - mouseClickPosition.Y);

                    // Convert to percentage
                    newPosition.X = newPosition.X * 100.0f / chart.Width;
                    newPosition.Y = newPosition.Y * 100.0f / chart.Height;

                    // Get toolbar height + border spacing.
                    RectangleF borderSpacing = GetBorderSpacing(chart.chartPicture.chartGraph);
                    // Unlike the drag position above, the bar height is divided by the chart width
                    // and adds the right border spacing, so the snap threshold near the bottom
                    // depends on the chart's width as well as its height.
                    float barHeight = this.coolBar.Height * 100.0f / chart.Width + borderSpacing.Y + borderSpacing.Width;

                    // Check if toolbar is sticking to the top/left border of the chart
                    if (newPosition.X < 0)
                    {
                        newPosition.X = 0;
                    }
                    // The left edge is capped at 80% so some of the toolbar stays inside the
                    // chart.
                    if (newPosition.X > 80)
                    {
                        newPosition.X = 80;
                    }

                    // Snap to the top or bottom chart border (if FrameWidth+FrameBorderSize is less than 3%)
                    if (newPosition.Y < 0)
                    {
                        newPosition.Y = 0;
                        snapped = true;
                        toolbarDocking = ToolbarDocking.Top;
                    }
                    else if (newPosition.Y < 3)
                    {
                        snapped = true;
                        toolbarDocking = ToolbarDocking.Top;
                        placement = ToolbarPlacement.InsideChart;
                    }

                    // Check if toolbar is sticking to the bottom border of the chart
                    if (newPosition.Y > 100.0f - barHeight)
                    {
                        newPosition.Y = 100.0f - barHeight;
                        snapped = true;
                        toolbarDocking = ToolbarDocking.Bottom;
                    }
                    else if (newPosition.Y > 97.0f - barHeight)
                    {
                        snapped = true;
                        toolbarDocking = ToolbarDocking.Bottom;
                        placement = ToolbarPlacement.InsideChart;
                    }

                    // Check if Shift key is pressed. If so, do not snap to the top/bottom 
                    // border of the chart and place the tool bar freely.
                    bool chartControlInvalidated = true;
                    bool invalidateChart = false;

                    // Holding Shift or Control forces free placement even inside a snap zone, and
                    // a drop outside both zones is always free placement.
                    if (!snapped || (Control.ModifierKeys & Keys.Shift) == Keys.Shift || (Control.ModifierKeys & Keys.Control) == Keys.Control)
                    {
                        // If toolbar was in "snap" mode reset the chart
                        if (Position.Auto)
                        {
                            invalidateChart = true;
                        }

                        // Do not snap toolbar to top/bottom chart border
                        Position.X = newPosition.X;
                        Position.Y = newPosition.Y;
                        // A zero width makes the position auto-sized, so
                        // UpdateToolBarControlPosition and DrawToolbarBorder recompute it from the
                        // cool bar's own width.
                        Position.Width = 0;

                        // Set default toolbar page color if it does not have any
                        if (BorderSkin.PageColor == Color.Empty)
                        {
                            BorderSkin.PageColor = Color.Transparent;
                        }
                    }
                    else
                    {
                        // Check if toolbar is not already "snapped" to the top/bottom chart border
                        chartControlInvalidated = false;
                        // A new snap is applied only when auto mode, docking or placement would
                        // change, so repeated moves inside the same snap zone do not redraw the
                        // chart on every mouse event.
                        if (!this.Position.Auto || this.Docking != toolbarDocking || this.Placement != placement)
                        {
                            // Snap toolbar top/bottom border
                            Position.Auto = true;
                            this.Docking = toolbarDocking;
                            this.Placement = placement;

                            // Restore default toolbar page color
                            if (BorderSkin.PageColor == Color.Transparent)
                            {
                                BorderSkin.PageColor = Color.Empty;
                            }

                            chartControlInvalidated = true;
                            invalidateChart = true;
                        }
                    }

                    // Update tool bar control position and size
                    UpdateToolBarControlPosition();

                    // Redraw chart only when toolbar is not in the "snapped" mode
                    if (invalidateChart)
                    {
                        // A full redraw runs first so chart areas can reflow around the toolbar's
                        // new auto position before the top-level pass below.
                        chart.Invalidate(true);
                        chart.Update();
                    }

                    // Re-render toolbar
                    if (chartControlInvalidated)
                    {
                        // The flag limits the next paint to top-level elements and must be cleared
                        // right after, or later paints would skip the rest of the chart.
                        chart.paintTopLevelElementOnly = true;

                        chart.Invalidate(true);
                        chart.Update();

                        chart.paintTopLevelElementOnly = false;
                    }


                    if (invalidateChart || chartControlInvalidated)
                    {
                        chart.OnToolbarMouseMoved();
                    }
                }
                else
                {
                    if (this.toolbarGripHotRegion.IsEmpty == false && this.toolbarGripHotRegion.Contains((float)e.X, (float)e.Y))
                    {
                        // Setting Cursor changes the control's default cursor as a side effect, so
                        // the previous default is saved and put back after the change.
                        if (this.ChartUI.ChartControl.Cursor != Cursors.SizeAll)
                        {
                            cursorChanged = true;
                            Cursor oldDefaultCursor = this.ChartUI.ChartControl.defaultCursor;
                            this.ChartUI.ChartControl.Cursor = Cursors.SizeAll;
                            this.ChartUI.ChartControl.defaultCursor = oldDefaultCursor;
                        }
                    }
                    else
                    {
                        // The cursor is restored only if this handler changed it, leaving cursors
                        // set by other chart features alone.
                        if (cursorChanged)
                        {
                            if (this.ChartUI.ChartControl.Cursor != this.ChartUI.ChartControl.defaultCursor)
                            {
                                cursorChanged = false;
                                this.ChartUI.ChartControl.Cursor = this.ChartUI.ChartControl.defaultCursor;
                            }
                        }
                    }
                }
            }
        }


        #endregion //Mouse events
        #region Event Handlers

        /// <summary>
        /// Mouse Down event hanler.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Toolbar_MouseDown(object sender, MouseEventArgs e)
        {
            // Make sure chart is initialized and has valid size
            if (this.ChartUI.Chart != null)
            {
                // Re-direct the click to the chart control mouse down events
                Control sourceControl = sender as Control;
                if (sourceControl != null)
                {
                    Point pointMouse = new Point(e.X, e.Y);
                    // Coordinates are mapped through screen space from the toolbar control into
                    // the chart control's client space, so the chart handles the event as if it
                    // happened on itself.
                    pointMouse = sourceControl.PointToScreen(pointMouse);
                    pointMouse = this.ChartUI.ChartControl.PointToClient(pointMouse);
                    this.ChartUI.ChartControl.OnChartMouseDown(
                        new MouseEventArgs(e.Button, e.Clicks, pointMouse.X, pointMouse.Y, e.Delta));
                }
            }
        }

        /// <summary>
        /// Mouse Up event hanler.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Toolbar_MouseUp(object sender, MouseEventArgs e)
        {
            // Make sure chart is initialized and has valid size
            if (this.ChartUI.Chart != null)
            {
                // Re-direct the click to the chart control mouse down events
                Control sourceControl = sender as Control;
                if (sourceControl != null)
                {
                    Point pointMouse = new Point(e.X, e.Y);
                    pointMouse = sourceControl.PointToScreen(pointMouse);
                    pointMouse = this.ChartUI.ChartControl.PointToClient(pointMouse);
                    this.ChartUI.ChartControl.OnChartMouseUp(
                        new MouseEventArgs(e.Button, e.Clicks, pointMouse.X, pointMouse.Y, e.Delta));
                }
            }
        }

        /// <summary>
        /// Mouse Move event hanler.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Toolbar_MouseMove(object sender, MouseEventArgs e)
        {
            // Make sure chart is initialized and has valid size
            if (this.ChartUI.Chart != null)
            {
                // Re-direct the click to the chart control mouse down events
                Control sourceControl = sender as Control;
                if (sourceControl != null)
                {
                    Point pointMouse = new Point(e.X, e.Y);
                    pointMouse = sourceControl.PointToScreen(pointMouse);
                    pointMouse = this.ChartUI.ChartControl.PointToClient(pointMouse);
                    this.ChartUI.ChartControl.OnChartMouseMove(
                        new MouseEventArgs(e.Button, e.Clicks, pointMouse.X, pointMouse.Y, e.Delta));
                }
            }
        }
        #endregion //Event Handlers

        #region ICommandElement Interface members

        // ICommandElement.Parent
        ICommandElement ICommandElement.Parent
		{
			get
			{
				return this.parent;
			}
			set
			{
				this.parent = value;
			}
		}

		// ICommandElement.Chart
		ChartPicture ICommandElement.Chart
		{
			get
			{
				return this.chart;
			}
			set
			{
				// Assigning the same chart again does nothing, so Initialize never runs twice for
				// one chart and the dock control is not added twice.
				if(this.chart != value)
				{
					this.chart = value;

					// Initialize toolbar
					if(this.chart != null)
					{
						this.Initialize();
					}

					// Set chart reference in the Items collection
					((ICommandElement)this.items).Chart = value;
				}
			}
		}
		#endregion // ICommandElement Interface members

        #region Data Members
        /// <summary>
        /// Flag indicates if mouse pointed was over toolbar and it was in "set" move need to see if 
        /// the mouse has moved more than ghost line value.
        /// </summary>
        private bool cursorChanged;
        /// <summary>
        /// Cool bar dock.
        /// </summary>
        internal CoolBarDock coolBarDock;
        /// <summary>
        /// Cool bar slot.
        /// </summary>
        private CoolBarSlot coolBarSlot;

        /// <summary>
        /// Cool bar control.
        /// </summary>
        private CoolBar coolBar;
        #endregion

    }
    #endregion // ToolbarAttributes class
}
