/*
 * Binds a Windows Forms control, toolbar button or menu item to a named command of its owning
 * chart UI. Clicking the component runs the command, and the component's text, tooltip, image,
 * shortcut and enabled, visible and checked state mirror that command. Attach resolves the command
 * by name through the owner, hooks the component's click or popup events and registers the object
 * in the command's CommandUIList; Detach undoes these steps and clears owner and component.
 * UpdateUI pushes command state into the component one part at a time, first offering each part to
 * the virtual DoUpdateUI so a subclass such as the cool-bar one can take over. A nested
 * TypeConverter turns the five settings into a separated string, an InstanceDescriptor for
 * designer code, or a new instance built from property-grid values.
 */
namespace Dundas.Charting.WinControl
{
    using System;
    using System.Drawing;
    using System.Drawing.Design;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Collections;
    using System.Globalization;
    using System.ComponentModel.Design.Serialization;
    using System.Reflection;
    

    using Dundas.Charting.WinControl.ToolBox;

	/// <summary>
	/// This class allows you to assign controls to ChartUI commands.
	/// </summary>
	[TypeConverter(typeof(CommandUI.Converter)),]
	public class CommandUI
	{
		/// <summary>
		/// command name
		/// </summary>
        private String commandName = String.Empty;

		/// <summary>
		/// command object
		/// </summary>
        private Command command = null;

		/// <summary>
		/// Determine display image in control.
		/// </summary>
        private bool enableImage = true;

		/// <summary>
		/// Determine display tooltip in control.
		/// </summary>
        private bool enableTooltip = true;

		/// <summary>
		/// Determine display text in control.
		/// </summary>
        private bool enableText = true;

        /// <summary>
        /// parameters for command execute
        /// </summary>
        private string parameters = String.Empty;

        /// <summary>
        /// in ToolBar button it is ID for Image in static ImageList object
        /// </summary>
        private int toolBarImageID = -1;

        /// <summary>
        /// target component to update
        /// </summary>
        internal System.ComponentModel.Component component = null;

        /// <summary>
        /// owner object
        /// </summary>
        internal ChartUI owner = null;

        /// <summary>
        /// backup ChartUI object
        /// </summary>
        internal ChartUI backupChartUI = null;

		// Public Methods
        #region

		
		/// <summary>
		/// Default constructor. This version initializes no properties.
		/// </summary>
		public CommandUI()
		{
		}

		/// <summary>
		/// This may be used to fully initialize the object
		/// </summary>
		/// <param name="commandName">the name of the command to bind to</param>
		/// <param name="enableImage">Whether to display the image in the linked control or not</param>
		/// <param name="enableTooltip">Whether to display the tooltip in the linked control or not</param>
		/// <param name="enableText">Whether to display the text in the linked control or not</param>
        /// <param name="parameters">parameter string for command execution</param>
		public CommandUI(string commandName, bool enableImage, bool enableTooltip, bool enableText, string parameters)
		{
            // Only stores the settings; the object stays detached until Attach supplies an owner
            // and component, and the command itself is looked up by name later.
            this.commandName = commandName;
            this.enableImage = enableImage;
            this.enableTooltip = enableTooltip;
            this.enableText = enableText;
            this.parameters = parameters;
        }

        /// <summary>
        /// Initializes the object with a backup ChartUI object
        /// </summary>
        /// <param name="backupChartUI">backup ChartUI object</param>
        internal CommandUI(ChartUI backupChartUI)
        {
            // Name, display flags and parameters keep their field defaults: empty name and
            // parameters, and all three display flags on.
            this.backupChartUI = backupChartUI;
        }

		#endregion
		
		// Public Properties
		#region

        /// <summary>
        /// The target Component, which is attached to this CommandUI
        /// </summary>
        [ Browsable( false )]
        public Component		Component
        {
            get
            {
                // Null whenever the object is detached; Attach and Detach set and clear it
                // together with the owner.
                return component;
            }
        }

        #endregion

        #region Internal properties and function
		/// <summary>
		/// The commandName property of this object. This property must give the name
        /// of the command the object is linked to.
		/// </summary>
        [ Description("Determines the Commnand in order to link this component with it.")]
        [ DefaultValue("")]
        [ Editor(typeof(Design.CommandUINameEditor ), typeof( UITypeEditor ))]
        public string CommandName
        {
            get
            {
                return this.commandName;
            }
            set
            {
                // Owner and component are captured before Detach because Detach clears both, and
                // they are needed to re-attach under the new name.
                ChartUI prevOwner = this.Owner;
                Component prevComponent = this.Component;
                this.Detach();

                this.commandName = value;

                // The cached command belongs to the old name; clearing it forces the Command
                // getter to look up the new name.
                this.command = null;
                // Re-attaches only if the object was attached to an initialized owner and the new
                // name is not empty; otherwise it stays detached. Attach throws ArgumentException
                // when the owner has no command of that name, so setting an unknown name on a live
                // binding leaves it detached and then throws.
                if( ( prevOwner != null) &&
                    ( prevOwner.initialized ) &&
                    ( this.commandName != String.Empty ) )
                {
                    this.Attach(prevOwner, prevComponent );
                }
            }
        }

        /// <summary>
        /// The owner charting control
        /// </summary>
        protected ChartUI Owner
        {
            get
            {
                return this.owner;
            }
        }

        internal Command Command
        {
            get
            {
                // The cached command is reused while its name still matches; a different name
                // triggers a fresh lookup. The lookup reads owner.commands, so this getter must
                // only be used while attached. Attach checks the result for null to detect an
                // unknown name.
                if( ( this.command == null ) || ( this.command.Name != this.commandName ) )
                {
                    this.command = this.owner.commands.FindCommand( this.commandName );
                }
                return this.command;
            }
        }

        internal bool Attached
        {
            // Attached depends only on the owner being set; the component is set and cleared
            // alongside it.
            get { return ( this.owner != null ); }
        }

        #endregion
        
        #region Public properties
		/// <summary>
		/// The enableImage property of this object. If true, the linked
        /// component will display the command image.
		/// </summary>
        [ Description("Determines whether or not to show command icon in the control automaticaly")]
        [ DefaultValue(true)]
        public bool EnableImage
        {
            get
            {
                return this.enableImage;
            }
            set
            {
                // Each display flag setter refreshes the whole UI through Invalidate, not just the
                // part its flag controls.
                this.enableImage = value;
                Invalidate();
            }
        }

		/// <summary>
		/// The enableText property of this object. If true, the linked
        /// component will display the command text.
		/// </summary>
        [ Description("Determines whether or not to show command text in the control automaticaly")]
        [ DefaultValue(true)]
        public bool EnableText
        {
            get
            {
                return this.enableText;
            }
            set
            {
                this.enableText = value;
                this.Invalidate();
            }
        }

		/// <summary>
		/// The enableTooltip property of this object. If true, the linked
        /// component will display the command description as a tooltip.
		/// </summary>
        [ Description("Determines whether or not to tooltip text in control automaticaly")]
        [ DefaultValue(true)]
        public bool EnableTooltip
        {
            get
            {
                return this.enableTooltip;
            }
            set
            {
                this.enableTooltip = value;
                this.Invalidate();
            }
        }

		/// <summary>
		/// The parameters property of this object.
		/// </summary>
        [ Description("parameter which is passed to command to execute")]
        [ DefaultValue("")]
        public string Parameters
        {
            get
            {
                return this.parameters;
            }
            set
            {
                // Unlike the display flags, changing parameters does not refresh the UI. The new
                // value takes effect from the next click or state update, which pass it to
                // Execute, IsEnabled and IsToggled.
                this.parameters = value;
            }
        }


		#endregion
		/// <summary>
		/// Checks equality to given object.
		/// </summary>
		/// <param name="obj">The object with which to test equality.</param>
		/// <returns>True if the two objects are identical.</returns>
		public override bool Equals( object obj )
		{
			// Two bindings are equal when the name, all three flags, the target component
			// (compared by reference) and the parameters all match. Owner and cached command are
			// not compared.
			if ( !(obj is CommandUI))
				return false;
				
			CommandUI cmdUI = (CommandUI)obj;
            if (cmdUI.CommandName != this.commandName) return false;
            if (cmdUI.EnableImage != this.EnableImage) return false;
            if (cmdUI.EnableText != this.EnableText) return false;
            if (cmdUI.EnableTooltip != this.EnableTooltip) return false;
            if (cmdUI.Component != this.Component) return false;
            if (cmdUI.parameters != this.parameters) return false;
            return true;
		}

		/// <summary>
		/// Returns a pseudo-unique number used to place the object in hashed collections.
		/// </summary>
		/// <returns>A hash code for the current System.Object.</returns>
        public override int GetHashCode()
        {
            return base.GetHashCode ();
        }

        // Internal methods
        #region

		/// <summary>
		/// restore whole UI from UpdateUI()
		/// </summary>
        internal void Invalidate()
        {
            // Reads owner.ChartControl, so it needs an attached owner. In design mode nothing is
            // written to the component. At run time a Complete update rewrites every part,
            // including state, and not only the part whose flag changed.
            if (owner.ChartControl.IsDesignMode() == false)
            {
               this.UpdateUI(UpdateUIPart.Complete);
            }
        }

        /// <summary>
        /// associate command to command bar button object
        /// </summary>
        /// <param name="cmd">command object</param>
        internal void ChangeCommand(Command cmd)
        {
            // Rebinds to the given command directly, skipping the name lookup, and then refreshes
            // every part. Event subscriptions stay as they are because the component does not
            // change.
            this.command = cmd;
            this.commandName = cmd.Name;
            this.UpdateUI(UpdateUIPart.Complete);
        }

        /// <summary>
        /// Attachs backinglink between ChartUI object and Component
        /// </summary>
        /// <param name="owner">ChartUI object(owner)</param>
        /// <param name="component">target component to attach</param>
        internal void Attach(ChartUI owner, Component component)
        {
            // Does nothing when already attached, so attaching twice never doubles the event
            // subscriptions.
            if (!this.Attached)
            {
                // Owner must be set before the Command getter runs, because the lookup goes
                // through owner.commands.
                this.owner = owner;
                this.component = component;
                if (this.Command == null)
                {
                    // Rolls back owner and component, so a failed Attach leaves the object
                    // detached rather than half bound.
                    this.owner = null;
                    this.component = null;
                    throw new ArgumentException("Cannot find command " + this.commandName);
                }

                // A subclass returns true from DoAttach when it has hooked its own events; that
                // skips the built-in wiring below for standard control types.
                bool handled = this.DoAttach();

                if (!handled)
                {
                    if (this.component is Control)
                    {
                        Control control = (Control)this.component;
                        control.Click += new EventHandler(this.OnComponentClick);
                    }
                    else if (this.component is ToolBarButton)
                    {
                        ToolBarButton tbButton = (ToolBarButton)this.component;
                        // A toolbar button raises no click of its own. The handlers go on the
                        // parent ToolBar, which fires for every button, so ToolBarButtonClick and
                        // ToolBarButtonDropDown check e.Button. A button with no parent at this
                        // point gets no handlers.
                        ToolBar tBar = tbButton.Parent;
                        if (tBar != null)
                        {
                            tbButton.Parent.ButtonClick += new ToolBarButtonClickEventHandler(ToolBarButtonClick);
                            tbButton.Parent.ButtonDropDown += new ToolBarButtonClickEventHandler(this.ToolBarButtonDropDown);
                        }
                    }
                    else if (this.component is MenuItem)
                    {
                        // Besides Click, the parent menu's Popup is hooked so that OnMenuPopup can
                        // rebuild this item's sub-items each time that menu opens.
                        MenuItem item = (MenuItem)this.component;
                        item.Click += new EventHandler(this.OnComponentClick);
                        if (item.Parent != null)
                        {
                            if (item.Parent is ContextMenu)
                            {
                                ((ContextMenu)item.Parent).Popup += new EventHandler(this.OnMenuPopup);
                            }
                            else if (item.Parent is MenuItem)
                            {
                                ((MenuItem)item.Parent).Popup += new EventHandler(this.OnMenuPopup);
                            }
                        }
                    }
                }
                // Registration with the command happens once. The initial full refresh runs only
                // on that first registration, and only outside design mode.
                if (!this.Command.CommandUIList.Contains(this))
                {
                    this.Command.CommandUIList.Add(this);

                    if (owner.ChartControl.IsDesignMode() == false)
                    {
                        this.UpdateUI(UpdateUIPart.Complete);
                    }
                }
            }
        }

        /// <summary>
        /// Must be overridden to attach events of particular component
        /// </summary>
        /// <returns>true if events were attached</returns>
        protected virtual bool DoAttach()
        {
            return false;
        }

        /// <summary>
        /// Detaches this object from the associated component.
        /// </summary>
        internal void Detach()
		{
            // Does nothing when not attached.
            if (this.Attached)
			{
                // Unregistering comes first, while the owner is still set, because the Command
                // getter needs owner.commands to resolve the name.
                if ((this.Command != null) && this.Command.CommandUIList.Contains(this))
                    this.Command.CommandUIList.Remove(this);

                // As with DoAttach, a true result from DoDetach skips the built-in unsubscription.
                bool handled = this.DoDetach();
                if (!handled)
                {
                    if (this.component is Control)
                    {
                        Control control = (Control)this.component;
                        // Removing a newly created delegate works because delegates compare equal
                        // when their target and method match, so this drops the handler that
                        // Attach added.
                        control.Click -= new EventHandler(this.OnComponentClick);
                    }
                    else if (this.component is ToolBarButton)
                    {
                        ToolBarButton tbButton = (ToolBarButton)this.component;
                        if (tbButton.Parent != null)
                        {
                            tbButton.Parent.ButtonClick -= new ToolBarButtonClickEventHandler(ToolBarButtonClick);
                            tbButton.Parent.ButtonDropDown -= new ToolBarButtonClickEventHandler(this.ToolBarButtonDropDown);
                        }
                    }
                    else if (this.component is MenuItem)
                    {
                        MenuItem item = (MenuItem)this.component;
                        item.Click -= new EventHandler(this.OnComponentClick);
                        if (item.Parent != null)
                        {
                            if (item.Parent is ContextMenu)
                            {
                                ((ContextMenu)item.Parent).Popup -= new EventHandler(this.OnMenuPopup);
                            }
                            else if (item.Parent is MenuItem)
                            {
                                ((MenuItem)item.Parent).Popup -= new EventHandler(OnMenuPopup);
                            }
                        }

                    }
                }
                // Cleared last; from here on Attached is false. toolBarImageID is kept, so a later
                // image update writes to that same slot instead of appending.
                this.owner = null;
                this.component = null;

			}
		}

        /// <summary>
        /// Must be overridden to deatch events of particular component
        /// </summary>
        /// <returns>true if events were detached</returns>
        protected virtual bool DoDetach()
        {
            return false;
        }

        /// <summary>
        /// Each of the five sections runs when its own part or Complete is requested, so Complete
        /// covers text, tooltip, image, shortcut and state in that order. Each section offers only
        /// its single part to DoUpdateUI, never Complete, and uses the built-in handling for
        /// Control, ToolBarButton and MenuItem only when that call returns false. Text, tooltip and
        /// image are skipped when their Enable flag is off; shortcut and state are always applied.
        /// </summary>
        internal void UpdateUI( UpdateUIPart part )
        {
            if ( ( part == UpdateUIPart.Text ) || ( part == UpdateUIPart.Complete ) )
            {
                if ( this.EnableText )
                {
                    bool handled = this.DoUpdateUI( UpdateUIPart.Text );
                    if ( !handled)
                    {
                        // The three type checks are separate ifs, not else-if. Control,
                        // ToolBarButton and MenuItem are unrelated types, so a component matches
                        // at most one of them.
                        if ( this.component is Control )
                        {
                            Control control = (Control)this.component;
                            control.Text = this.Command.Text;
                        }
                        if ( this.component is ToolBarButton )
                        {
                            ToolBarButton button = (ToolBarButton)this.component;
                            button.Text = this.Command.Text;
                        }
                        if ( this.component is MenuItem )
                        {
                            MenuItem menuItem = (MenuItem)this.component;
                            menuItem.Text = this.Command.Text;
                        }
                    }
                }
            }
            if ((part == UpdateUIPart.Description) || (part == UpdateUIPart.Complete))
            {
                if ( this.EnableTooltip )
                {
                    bool handled = this.DoUpdateUI( UpdateUIPart.Description );
                    if ( !handled)
                    {
                        if ( this.component is Control )
                        {
                            Control control = (Control)this.component;
                            // Controls get their tooltip from the owner's shared ToolTip, which
                            // needs an attached owner. Menu items have no tooltip branch.
                            owner.toolTip.SetToolTip(control, this.Command.Description);
                        }
                        if ( this.component is ToolBarButton )
                        {
                            ToolBarButton button = (ToolBarButton)this.component;
                            button.ToolTipText = this.Command.Description;
                        }
                    }
                }
            }
            if ( ( part == UpdateUIPart.Image ) || ( part == UpdateUIPart.Complete ) )
            {
                if ( this.EnableImage )
                {
                    bool handled = this.DoUpdateUI( UpdateUIPart.Image );
                    if ( !handled)
                    {
                        // If the command has no image, the component's current image is left as it
                        // is.
                        if( this.Command.Image != null )
                        {
                            // Among controls, only Button takes an image here; other Control types
                            // get none.
                            if ( this.component is Button )
                            {
                                Button button = (Button)this.component;
                                button.Image = this.Command.GetImage();
                            }
                            if ( this.component is ToolBarButton && ((ToolBarButton)this.component).Parent != null )
                            {
                                ToolBarButton button = (ToolBarButton)this.component;
                                // A toolbar without an ImageList gets one. When the toolbar has a
                                // container, the ImageList is created in that container, so it is
                                // disposed along with it.
                                if( button.Parent.ImageList == null )
                                {
                                    if( button.Parent.Container != null )
                                    {
                                        button.Parent.ImageList = new ImageList( button.Parent.Container );
                                    }
                                    else
                                    {
                                        button.Parent.ImageList = new ImageList();
                                    }
                                }
                                // A toolBarImageID of -1 means this binding has not yet put an
                                // image in the list. The first update appends the image, with
                                // magenta as its transparent colour, and remembers the returned
                                // index. Later updates replace the image at that index, so
                                // repeated refreshes do not grow the list. Example: a list already
                                // holding 3 images returns index 3 on the first update, and every
                                // later update rewrites slot 3.
                                if( toolBarImageID == -1 )
                                {
                                    toolBarImageID = button.Parent.ImageList.Images.Add( this.Command.GetImage(), Color.Magenta );
                                }
                                else
                                {
                                    button.Parent.ImageList.Images[toolBarImageID] = this.Command.GetImage();
                                }
                                button.ImageIndex = toolBarImageID;

                            }
                        }
                    }
                }
            }
            // Shortcut handling exists only for menu items; other component types ignore this part
            // unless a subclass handles it.
            if ( ( part == UpdateUIPart.Shortcut ) || ( part == UpdateUIPart.Complete ) )
            {
                bool handled = this.DoUpdateUI( UpdateUIPart.Shortcut );
                if ( !handled )
                {
                    if ( this.component is MenuItem )
                    {
                        MenuItem item = (MenuItem)this.component;
                        item.Shortcut = this.Command.Shortcut;
                        // ShowShortcut is only ever switched on here; a later change to
                        // Shortcut.None leaves it at its previous value.
                        if( item.Shortcut != Shortcut.None )
                        {
                            item.ShowShortcut = true;
                        }
                    }
                }
            }
            if ( ( part == UpdateUIPart.State ) || ( part == UpdateUIPart.Complete ) )
            {
                bool handled = this.DoUpdateUI( UpdateUIPart.State );
                if ( !handled )
                {
                    // Enabled and toggled state are computed with a null first argument and this
                    // binding's Parameters, so bindings with different parameters can show the
                    // same command differently.
                    bool enabled = this.Command.IsEnabled( null, this.Parameters );
                    if ( this.component is Control )
                    {
                        Control control = (Control)this.component;
                        control.Enabled = enabled;
                        if ( control.Visible != this.Command.Visible )
                        {
                            control.Visible = this.Command.Visible;
                        }
                    }
                    if ( this.component is ToolBarButton )
                    {
                        ToolBarButton button = (ToolBarButton)this.component;
                        button.Enabled = enabled;
                        if ( button.Visible != this.Command.Visible )
                        {
                            button.Visible = this.Command.Visible;
                        }
                        // A toggled command shows as a pushed toolbar button here, and below as a
                        // checked menu item.
                        button.Pushed = this.Command.IsToggled( null, this.Parameters );
                    }
                    if ( this.component is MenuItem )
                    {
                        MenuItem menuItem = (MenuItem)this.component;
                        menuItem.Enabled = enabled;
                        if ( menuItem.Visible != this.Command.Visible )
                        {
                            menuItem.Visible = this.Command.Visible;
                        }
                        menuItem.Checked = this.Command.IsToggled( null, this.Parameters );
                    }
                }
            }
        }

        /// <summary>
        /// Updates GUI
        /// </summary>
        /// <param name="part">part of GUI to update</param>
        /// <returns>true, if updated</returns>
        protected virtual bool DoUpdateUI( UpdateUIPart part )
        {
            // The base returns false for every part, so all built-in handling applies. An override
            // returns true for each part it fully handles.
            return false;
        }


        /// <summary>
        /// Click event handler
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="args">event args</param>
        private void OnComponentClick(object sender, EventArgs args)
        {
            // A container command opened from a control shows its sub-command popup at the
            // control's bottom-left corner, (0, control height), after the owner's selected chart
            // object is cleared. Opened from a menu item, it executes instead. Every other command
            // executes against the owner's chart with this binding's parameters.
            if( this.Command.CommandProxy.CommandInterfaceType == CommandInterfaceType.Container )
            {
                if( sender is Control )
                {
                    Control ctrl = (Control)sender;
                    owner.selectedChartObject = null;
                    this.Command.Popup( ctrl, new Point(0, ctrl.Size.Height ));
                }
                else if( sender is MenuItem )
                {
                    this.Command.Execute( owner.Chart, this.Parameters );
                }
            }
            else
            {
                 this.Command.Execute( owner.Chart, this.Parameters );
				
            }
        }



        /// <summary>
        /// popup event handler
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="args">event args</param>
        private void OnMenuPopup(object sender, EventArgs args)
        {
            // Only commands with sub-commands rebuild. The existing sub-items are cleared first,
            // so repeated openings do not duplicate them. The cast holds because this handler is
            // hooked only when the component is a MenuItem.
            if( this.Command.SubCommands.Count > 0 )
            {
                MenuItem parentMenuItem = (MenuItem)this.Component;
                parentMenuItem.MenuItems.Clear();
                this.Command.GetSubMenuItems( parentMenuItem, null );
            }
        }

        /// <summary>
        /// ButtonClick event handler
        /// </summary>
        private void ToolBarButtonClick(object sender, ToolBarButtonClickEventArgs e)
        {
            // The toolbar raises ButtonClick for all of its buttons, and every binding on that
            // toolbar subscribes to it, so each handler acts only for its own button.
            if ( e.Button == this.component )
            {
                if(this.Command.CommandProxy.CommandInterfaceType == CommandInterfaceType.Container )
                {
                    // Clicking the button of a container command behaves like pressing its
                    // drop-down arrow.
                    ToolBarButtonDropDown( sender, new ToolBarButtonClickEventArgs(e.Button) );
                }
                else
                {
                    this.Command.Execute( owner.Chart, this.Parameters );
                }
            }
        }

        /// <summary>
        /// translates DropDown to popup
        /// </summary>
        /// <param name="sender">toolbar/param>
        /// <param name="e">button/param>
        internal void ToolBarButtonDropDown( object sender, ToolBarButtonClickEventArgs e )
        {
            if ( e.Button == this.component )
            {
                ToolBar tb = e.Button.Parent;
                Point p = tb.Location;
                // The popup point starts at the toolbar's location, moved down by the height of
                // the first button. The list is never empty because e.Button belongs to it.
                p.Offset( 0, tb.Buttons[0].Rectangle.Height );
                // Moves right by the width of each button before this one, then back one pixel.
                // Example: toolbar at (10, 40), buttons 24 high and 23 wide, this button at index
                // 2: (10, 64) becomes (56, 64) and then (55, 64).
                for( int i=0; i<tb.Buttons.IndexOf(e.Button); i++ )
                {
                    p.Offset( tb.Buttons[i].Rectangle.Width, 0 );
                }
                p.Offset( -1 , 0 );
                owner.selectedChartObject = null;
                this.Command.Popup( tb, p );
            }
        }
		#endregion

        #region IconvertibleTo 

        /// <summary>
        /// Lets the designer show the binding as one editable string, expand it into its five
        /// properties, and serialize it as a constructor call.
        /// </summary>
        internal class Converter : TypeConverter
        {
            public Converter()
            {
            }

            public override bool CanConvertFrom( ITypeDescriptorContext context, Type sourceType )
            {
                if( sourceType == typeof( string ) )
                {
                    return true;
                }
                return base.CanConvertFrom( context, sourceType );
            }
		
            public override bool CanConvertTo( ITypeDescriptorContext context, Type destinationType )
            {
                // String output is already allowed by the base TypeConverter. InstanceDescriptor
                // is added so code serialization can emit a call to the five-argument constructor.
                if( destinationType == typeof(InstanceDescriptor) )
                {
                    return true;
                }
                return base.CanConvertTo( context, destinationType );
            }
		
            public override object ConvertFrom( ITypeDescriptorContext context, CultureInfo culture, object value )
            {			
                if( value is string )
                {
                    string text = ((string)value).Trim();
                
                    // Blank or whitespace-only text means no binding and returns null.
                    if( text.Length == 0 ) 
                    {
                        return null;
                    }
                    else
                    {
                        // Parse argument list
                        //
                        if( culture == null )
                        {
                            culture = CultureInfo.CurrentCulture;
                        }
                        // Splits on the first character of the culture's list separator, which
                        // matches what ConvertTo writes, and trims spaces from each token. Exactly
                        // five tokens are required, and each of the three flags must parse as a
                        // Boolean or Boolean.Parse throws FormatException. Example with a comma
                        // separator: "Zoom, True, True, False, " gives name Zoom, image and
                        // tooltip on, text off, and empty parameters.
                        char sep = culture.TextInfo.ListSeparator[0];
                        string[] tokens = text.Split( sep );
                        if (tokens.Length == 5)
                        {
                            return new CommandUI(tokens[0].Trim(), 
                                                Boolean.Parse(tokens[1].Trim()),
                                                Boolean.Parse(tokens[2].Trim()),
                                                Boolean.Parse(tokens[3].Trim()),
                                                tokens[4].Trim());
                        }
                        else
                        {
                        throw new ArgumentException("Cannot convert CommandParams from " + text);
                    }
                }
                }
                // Values that are not strings go to the base converter, which throws for sources
                // it cannot handle.
                return base.ConvertFrom( context, culture, value );
            }
		
            public override object ConvertTo( ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType )
            {
                if( destinationType == null )
                {
                    throw new ArgumentNullException("destinationType");
                }

                if( destinationType == typeof(string) &&
                    value is CommandUI )
                {
                    CommandUI tCU = (CommandUI)value;

                    if (culture == null)
                    {
                        culture = CultureInfo.CurrentCulture;
                    }

                    // The separator is the culture's list separator followed by a space;
                    // ConvertFrom trims the space again. Placeholder {0} is the separator, and {1}
                    // to {5} are the name, the image, tooltip and text flags, and the parameters.
                    // The flags therefore appear as True or False, in constructor order.
                    string sep = culture.TextInfo.ListSeparator + " ";                
                    return String.Format("{1}{0}{2}{0}{3}{0}{4}{0}{5}",
                                         sep,
                                         tCU.commandName,
                                         tCU.EnableImage,
                                         tCU.EnableTooltip,
                                         tCU.EnableText,
                                         tCU.Parameters );

                }
                else if( destinationType == typeof( InstanceDescriptor ) && 
                         value is CommandUI )
                {
                    CommandUI tCU = (CommandUI)value;
                    
                    Type[] types = new Type[5];
                    
                    types[0] = typeof( String );
                    types[1] = typeof( Boolean );
                    types[2] = typeof( Boolean );
                    types[3] = typeof( Boolean );
                    types[4] = typeof( String );
                    
					// Looks up the public constructor that takes a name, three flags and
					// parameters. The descriptor records it with the current values, so generated
					// code recreates a binding with the same settings.
					ConstructorInfo ctor = typeof(CommandUI).GetConstructor( types );

                    if( ctor != null )
                    {
                        return new InstanceDescriptor( ctor, 
                                                        new object[] { 
                                                        tCU.CommandName, 
                                                        tCU.EnableImage,
                                                        tCU.EnableTooltip,
                                                        tCU.EnableText,
                                                        tCU.Parameters } );
                    }
                }
                // Destination types or values not matched above fall back to the base converter.
                return base.ConvertTo(context, culture, value, destinationType );
            }
		
            public override object CreateInstance( ITypeDescriptorContext context, System.Collections.IDictionary propertyValues)
            {
                // Builds a new, unattached binding from property-grid values. All five keys must
                // be present; a missing flag value makes its unboxing cast throw.
                string commandName = (string)propertyValues["CommandName"];
                bool enableImage = (bool)propertyValues["EnableImage"];
                bool enableTooltip = (bool)propertyValues["EnableTooltip"];
                bool enableText = (bool)propertyValues["EnableText"];
                string parameters = (string)propertyValues["Parameters"];

                return new CommandUI(commandName, enableImage, enableTooltip, enableText, parameters);
            }

            public override bool GetCreateInstanceSupported( ITypeDescriptorContext context )
            {
                return true;
            }
            public override PropertyDescriptorCollection GetProperties( ITypeDescriptorContext context, object value, Attribute[] attributes )
            {
                // Sort puts the named properties first in the listed order, which matches the
                // string form and the constructor order.
                PropertyDescriptorCollection props =
                    TypeDescriptor.GetProperties( typeof(CommandUI), attributes );
            
                string[] propOrder = new string[] { "CommandName", "EnableImage", 
                                                    "EnableTooltip", "EnableText", 
                                                    "Parameters"};

				return props.Sort( propOrder );
			}

            public override bool GetPropertiesSupported( ITypeDescriptorContext context )
            {
                return true;
            }
        }
        #endregion
    }

    #region CoolBarCommandUI
    /// <summary>
    /// specific CommandUI for CoolBar toolbar
    /// </summary>
    internal class CoolBtnCommandUI : CommandUI
    {

        /// <summary>
        /// assicisated commandUIItem object
        /// </summary>
        CommandUIItem commandItem;

        /// <summary>
        /// default constructor
        /// </summary>
        /// <param name="commandItem">assicisated commandUIItem object</param>
        internal CoolBtnCommandUI( CommandUIItem commandItem ) : base( commandItem.Command.Name, 
                                                                     true,
                                                                     true,
                                                                     false,
                                                                     commandItem.Parameters )
        {
            // The base settings turn text display off, so UpdateUI never requests the Text part
            // here. The button's text is written only when DoUpdateUI is called directly with
            // Complete or Text.
            this.commandItem = commandItem; 
        }

        /// <summary>
        /// CoolBarButton component
        /// </summary>
        CoolBarButton Button
        {
            get
            {
                // Both accessors cast Component, so this subclass works only when attached to a
                // CoolBarButtonControl. Any other component makes the cast in DoAttach throw
                // InvalidCastException.
                return ((CoolBarButtonControl)Component).Button;
            }
        }

        /// <summary>
        /// CoolBarButton component UI wrapper
        /// </summary>
        CoolBarButtonControl ButtonControl
        {
            get
            {
                return (CoolBarButtonControl)Component;
            }
        }

        /// <summary>
		/// associate command to component
        /// </summary>
        protected override bool DoAttach()
        {
            // Hooks the inner button's Click and DropDown, and returns true so the base skips its
            // generic event wiring.
            Button.Click += new EventHandler(this.Click);
            Button.DropDown += new EventHandler(this.DropDown);
            return true;
        }

        /// <summary>
		/// unassociate command to component
        /// </summary>
        protected override bool DoDetach()
        {
            // Undoes exactly what DoAttach did, and returns true so the base does not attempt its
            // own unsubscription.
            Button.Click -= new EventHandler(this.Click);
            Button.DropDown -= new EventHandler(this.DropDown);
            return true;
        }

        /// <summary>
        /// Main UI control update procedure
        /// </summary>
        /// <param name="part">part of UI. see UpdateUIPart</param>
        /// <returns></returns>
        protected override bool DoUpdateUI( UpdateUIPart part )
        {
            // The command's isInternalComponentCall flag is set for the whole update and restored
            // in finally. Nested calls, such as those from the Complete case, and exceptions
            // therefore leave it at its earlier value.
            bool prevFlag = this.Command.isInternalComponentCall;
            this.Command.isInternalComponentCall = true;
            try
            {
                switch ( part )
                {
                    // UpdateUI never passes Complete here; this case serves only direct calls. It
                    // updates four parts, including Text, without checking EnableText.
                    case UpdateUIPart.Complete:
                        DoUpdateUI( UpdateUIPart.Description );
                        DoUpdateUI( UpdateUIPart.Image );
                        DoUpdateUI( UpdateUIPart.State );
                        DoUpdateUI( UpdateUIPart.Text );
                        break;

                    case UpdateUIPart.Description:
                        Button.ToolTipText = this.Command.Description;
                        break;

                    case UpdateUIPart.State:
                        // State is left untouched in design mode.
                        if( this.Command.ChartUI.IsDesignMode() == false )
                        {
                            // A command with sub-commands uses the DropButton style when
                            // UseLastSubCommand is on and a last sub-command exists, and the
                            // DropDown style otherwise. Each style is assigned only if it differs
                            // from the current one.
                            if( this.Command.SubCommands.Count > 0 )
                            {
                                if( this.Command.UseLastSubCommand && this.Command.LastSubCommand != null )
                                {
                                    if( ButtonControl.ButtonStyle!=CoolBarButtonStyle.DropButton )
                                    {
                                        ButtonControl.ButtonStyle = CoolBarButtonStyle.DropButton;
                                    }
                                }
                                else
                                {
                                    if( ButtonControl.ButtonStyle!=CoolBarButtonStyle.DropDown )
                                    {
                                        ButtonControl.ButtonStyle = CoolBarButtonStyle.DropDown;
                                    }
                                }
                            }
                            // Each value is written only when it changes, and a visibility change
                            // also makes the toolbar dock recalculate its layout. Enabled and
                            // latched state use the item's current parameters.
                            bool enabled = this.Command.IsEnabled( null, commandItem.Parameters );
                            if( enabled != ButtonControl.Enabled )
                            {
                                ButtonControl.Enabled = enabled;
                            }
                            if( ButtonControl.Visible != this.Command.Visible )
                            {
                                ButtonControl.Visible = this.Command.Visible;
                                Owner.Toolbar.coolBarDock.RecalcLayout();
                            }
                            bool latched = this.Command.IsToggled( null, commandItem.Parameters );
                            if( latched != ButtonControl.Latched )
                            {
                                ButtonControl.Latched = latched;
                            }
                        }
                        break;

                    case UpdateUIPart.Text:
                        ButtonControl.Text = this.Command.Text;
                        break;

                    case UpdateUIPart.Image:
                        // An ImageID of -1 means the command has no toolbar image, so the button
                        // shows its text instead; when there is an image, it shows only the image.
                        if( this.Command.ImageID != -1 )
                        {
                            ButtonControl.ImageID = this.Command.ImageID;
                            ButtonControl.ShowImage = true;
                            ButtonControl.ShowText = false;
                        }
                        else
                        {
                            ButtonControl.ShowImage = false;
                            ButtonControl.ShowText = true;
                        }
                        break;
                }
            }
            finally
            {
                this.Command.isInternalComponentCall = prevFlag;
            }

            // Returning true for every part, including Shortcut, which has no case here, stops the
            // base from applying its own handling to this button.
            return true;
        }

        /// <summary>
        /// click event handler
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event args</param>
        void Click( object sender, EventArgs e )
        {
            // Executes with a null chart and the item's parameters, then re-reads Enabled at once
            // so the button reflects the command's state after it ran.
            string parameters = commandItem.Parameters;
            Command command = this.Command;
            command.Execute( null, parameters );
            if( ButtonControl != null )
            {
                ButtonControl.Enabled = command.IsEnabled( null, parameters );
            }
        }

        /// <summary>
        /// dropdown popup event handler
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event args</param>
        void DropDown( object sender, EventArgs e )
        {
            // Opens the sub-command popup just below the button after clearing the owner's
            // selected chart object, then releases the button's pushed state.
            Point p = new Point( 0 , ButtonControl.Size.Height );
            owner.selectedChartObject = null;
            this.Command.Popup( ButtonControl, p );
            if( ButtonControl != null )
            {
                ButtonControl.Pushed = false;
            }
        }

    }
    #endregion
}
