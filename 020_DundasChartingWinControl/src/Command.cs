#region Using directives
using System;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.Globalization;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Design;
using System.ComponentModel.Design;
using System.Resources;

using Dundas.Charting.WinControl;
using Dundas.Charting.WinControl.Utilities;
using Dundas.Charting.WinControl.Design;
using Dundas.Charting.WinControl.ToolBox;
using Dundas.Charting.WinControl.Commands;
#endregion

namespace Dundas.Charting.WinControl
{
	/// <summary>
	/// Command element is responsible for executing a particular command.	
	/// </summary>
	[TypeConverter(typeof(Command.Converter))]
	public class Command : CommandElement
	{
		#region Private members

		// The ID of the command
		[Description("The ID of the command")]
		private int		commandID = 0;

		// The GroupID of the command
		[Description("The GroupID of the command")]
		private int		commandGroupID = 0;

		// Text for the command
		[Description("Text for the command")]
		private	string	text = "";
				
		// Description for the command
		[Description("Description for the command")]
		private	string	description = "";

		// The command enabled flag
		[Description("The command enabled flag")]
		private bool	enabled = true;

		// The visible enabled flag
		[Description("The visible enabled flag")]
		private bool	visible = true;
		
		// The shortcut key for the command
		[Description("The shortcut key for the command")]
		private	Shortcut	shortcut = Shortcut.None;

		// Image name for the command
		[Description("Image name for the command")]
		private string imageName = string.Empty;

		// Image transparent color
		[Description("Image transparent color")]
		private Color imageColor = Color.Empty;

		// The command type
		[Description("The command type")]
		private ChartCommandType chartCommandType = ChartCommandType.UserDefined;

		// The command toggled flag
		[Description("The command toggled flag")]
		private bool	toggled = false;

		// The command parameter used to execute this command
		[Description("The command parameter used to execute this command")]
		private string	parameter = string.Empty;

		// The supported elements of this command. This is flag enumeration
		[Description("The supported elements of this command. This is flag enumeration")]
		private ContextElementType supportedElements = ContextElementType.Any;	

		// Determines the style of pop up object
		[Description("Determines the style of pop up object")]
		private CommandPopupStyle popupStyle = CommandPopupStyle.Menu;

		// Determines the command behavior in tool bar
		[Description("Determines the command behavior in tool bar")]
		private ToggleStyle	style = ToggleStyle.Auto;
		
		// Determines if should use last sub command as default behavior
		[Description("Determines if should use last sub command as default behavior")]
		private bool	useLastSubCommand = true;
		
		// SubCommands
		[Description("The command sub items")]
		private CommandCollection	subCommands = null;

		// The CommandProxy object is a delagate of this command
		internal CommandExecutor	commandProxy = null;
		#endregion

		#region Private data members

		ArrayList		commandUIList = new ArrayList();

		bool			mouseDone = true;
		ContextMenu		contextMenu = null;
		bool			internalCmd = false;
		internal int	index = -1;
		internal int	indexCreated = -1;

		// Used to execute ICommandNeedMouse sub commands
		internal bool	isInternalComponentCall = false;
		// Used to execute ICommandNeedMouse sub commands
		internal bool	isInternalMenuCall = false;
		// Used to display a command in a popup menu
		private Command lastSubCommand = null;
		#endregion

		#region Public properties

		/// <summary>
		///	Gets or sets the command type.
		/// </summary>
		[ 
		Category("Command"),
		Description("Gets or sets the command type."),
		TypeConverter(typeof(CommandCommandTypeConverter)),
		RefreshProperties( RefreshProperties.All ),
		Browsable(true)]
		public	ChartCommandType CommandType
		{
			get 
			{ 
				
				return chartCommandType;
			}
			set 
			{ 
				// Changing the type resets the defaults that depend on the executor (see
				// CommandTypeChanged). Internal commands keep their fixed type.
				if ( chartCommandType != value )
				{
					if(this.IsInternalCmd)
					{
						throw new ApplicationException(ChartUI.FormatString("CommandPropertyCannotAssign", this.CommandType.ToString(), "CommandType"));
					}

					// This holds the new value, not the previous type, so the Changed message
					// carries the new type.
					ChartCommandType oldValue = value;
					    
					this.SendCommandMessage(CommandMessage.CommandChangingType, this, value);
					
					chartCommandType = value;
					this.CommandTypeChanged();
					
					this.SendCommandMessage(CommandMessage.CommandChangedType, this, oldValue);
					
					Invalidate();
				}
			}
		}
		// Serialization
		[EditorBrowsable( EditorBrowsableState.Never )]
		[Browsable(false)]
		public bool ShouldSerializeChartCommandType()
		{
			return ShouldSerialize();
		}
		[Browsable(false)]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetCommandType()
		{
			if(!IsInternalCmd)
			{
				this.CommandType = ChartCommandType.UserDefined;
			}
		}
		

		/// <summary>
		/// Gets the SubCommands collection of the command.
		/// </summary>
		[ 
		Category("Command"),
		Description("Gets the SubCommands collection of the command."),
		Browsable(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Editor(typeof(CommandElementCollectionEditor), typeof(UITypeEditor))]
		public CommandCollection SubCommands
		{
			get 
			{
				// While the chart serializes, only the sub-commands that differ from their
				// defaults are exposed, in a detached collection.
				if(Initialized && Serializing)
				{
					CommandCollection ret = new CommandCollection(null);
					ret.Serializing = true;
					foreach(Command cmd in subCommands)
					{
						if(cmd.ShouldSerialize()) ret.Add(cmd);
					}
					return ret;
				}
				return subCommands; 
			}
		}
		// Serialization
		[Browsable(false)]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeSubCommands()
		{
			return subCommands.ShouldSerialize();
		}
		[Browsable(false)]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetCommands()
		{
			if(ShouldSerializeSubCommands())
			{
				subCommands.Reset();
			}
		}
				
		/// <summary>
		/// Gets or sets a unique identifier of the command
		/// </summary>
		[ 
		Category("Command"),
		Description("Gets or sets a unique identifier of the command"),
		Browsable(true),
		DefaultValue(0)]
		public int CommandID
		{
			get 
			{ 
				return commandID;
			}
			set 
			{ 
				// IDs must be unique within the owning collection; a duplicate throws before any
				// message is sent.
				if ( commandID != value )
				{
					if(this.IsInternalCmd)
					{
						throw new ApplicationException(ChartUI.FormatString("CommandPropertyCannotAssign", this.CommandType.ToString(), "CommandID"));
					}
					
					if(this.Collection != null)
					{
						
						// Check for duplicates
						Command cmd = ((CommandCollection)this.Collection).FindCommand(value);
						if(cmd != null)
						{
							throw new ApplicationException(ChartUI.FormatString("CommandIDDuplicated",this.chartCommandType.ToString(),value));
						}
					}

					int oldValue = commandID;
					
					// Send changing message
					this.SendCommandMessage(CommandMessage.CommandIDChanging, this, value);
					
					commandID = value;

					// Send changed message
					this.SendCommandMessage(CommandMessage.CommandIDChanged, this, oldValue);

				}
					
			    Invalidate();
			}
		}

		/// <summary>
		/// Determines which toggle group this command belongs to, if it is not automatic.
		/// </summary>
		[ 
		Category("Command"),
		Description("Determines which toggle group this command belongs to, if it is not automatic."),
		Browsable(true),
		DefaultValue(0)]
		public int ToggleGroupID
		{
			get 
			{
			    return commandGroupID;
			}
			set 
			{
			    if ( commandGroupID != value )
				{
				    commandGroupID = value;
				    Invalidate();
				}
			}
		}		
		
		/// <summary>
		/// The index determines the order of the command in the collection.
		/// </summary>
		[
		Browsable(false),
		Description("The index determines the order of the command in the collection.")]
		public int Index 
		{ 
			get 
			{ 
				return index;
			}
			set 
			{ 
				// Negative indexes are rejected. The owning collection is told so it can reorder.
				if ( value < 0)
				{
					throw(new ApplicationException("The command index cannot be less than zero."));
				}
				if(index != value)
				{
					index = value;
					if(Collection != null)
					{
						((CommandCollection)Collection).OnIndexChanged(this);
					}
				}
			}
		}
		// Serialization
		[Browsable(false)]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeIndex()
		{
			// Index is saved only when it differs from its position when the command was added.
			return !(index == indexCreated);
		}
		[Browsable(false)]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetIndex()
		{
			if(ShouldSerializeIndex()) Index = indexCreated;
		}


		/// <summary>
		/// The text of the command that appears on both the toolbar and context menu.
		/// </summary>
		[
		Category("Appearance"),
		Browsable(true),
		Description("The text of the command that appears on both the toolbar and context menu.")]
		public string Text 
		{ 
			get 
			{ 
				// An empty text falls back to the executor's default text.
				if(text == string.Empty && this.CommandProxy != null)
				{
					return this.CommandProxy.Text;
				}

				return text;
			}
			set 
			{ 
				if(value == null) value = string.Empty;
				// Text is stored only when a proxy exists; a value equal to the executor default
				// clears the override, so a default value is never stored as an override.
				if(this.CommandProxy != null && this.CommandProxy.Text.Equals(value)) value = string.Empty;
				if ( text != value && this.CommandProxy != null)
				{
					text = value;
					this.UpdateUI(UpdateUIPart.Text);
					Invalidate();
				}
			}
		}
		// Serialization
		[Browsable(false)]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeText()
		{
			if(this.CommandProxy != null && this.CommandProxy.Text.Equals(text))
			{
				return false;
			}
			if(text == string.Empty)
			{
				return false;
			}
			return true;
		}
		[Browsable(false)]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetText()
		{
			text = string.Empty;
		}

		/// <summary>
		/// The description text for the command. This is displayed as a tooltip on the toolbar.
		/// </summary>
		[
		Category("Appearance"),
		Browsable(true),
		Description("The description text for the command. This is displayed as a tooltip on the toolbar.")]
		public	string Description
		{
			get 
			{ 
				if(description == string.Empty && this.CommandProxy != null)
				{
					return this.CommandProxy.Description;
				}
				return description;
			}
			set 
			{ 
				if(value == null) value = string.Empty;
				// The same rule as Text: descriptions equal to the executor default are not
				// stored.
				if(this.CommandProxy != null && this.CommandProxy.Description.Equals(value)) value = string.Empty;
				if ( this.description != value && this.CommandProxy != null)
				{
					this.description = value;
					this.UpdateUI(UpdateUIPart.Description);
					Invalidate();
				}
			}
		}
		// Serialization
		[Browsable(false)]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeDescription()
		{
			if(this.CommandProxy != null && this.CommandProxy.Description.CompareTo(description) == 0)
			{
				return false;
			}
			
			return this.description != string.Empty;
		}
		[Browsable(false)]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetDescription()
		{
			description = string.Empty;
		}

		/// <summary>
		/// Determines if the command is shown or hidden on both the toolbar and context menu.
		/// </summary>
		[
		DefaultValue(true),
		Category("Appearance"),
		Browsable(true),
		Description("Determines if the command is shown or hidden on both the toolbar and context menu.")]
		public	bool	Visible
		{
			get 
			{ 
			    return visible;
			}
			set 
			{
			    if ( visible != value )
				{
		            visible = value;
					this.UpdateUI(UpdateUIPart.State);
				    Invalidate();
				}
			}
		}

		/// <summary>
		/// The flag which determines if the command can be executed.
		/// </summary>
		[
		Browsable(true),
		Description("The flag which determines if the command can be executed."),
		Category("Command")]
		public	bool	Enabled
		{
			get 
			{ 
			    return enabled;
			}
			set 
			{
			    if ( enabled != value )
			    {
			        enabled = value;
					this.UpdateUI(UpdateUIPart.State);
			        Invalidate();
			    }
			}
		}
		
		/// <summary>
		/// Enabled defaults to false for the Kagi, Renko, ThreeLineBreak and PointAndFigure
		/// chart-type commands. The "SelectChart" prefix is removed from the type name before the
		/// lookup.
		/// </summary>
		private bool GetEnableDefault()
		{
			string commandTypeString = "[" + this.CommandType.ToString().Replace("SelectChart","") + "]";
			return ( "[Kagi],[Renko],[ThreeLineBreak],[PointAndFigure]".IndexOf(commandTypeString) == -1);
		}
		// Serialization
		[Browsable(false)]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeEnabled()
		{
			return (enabled != GetEnableDefault());
		}
		[Browsable(false)]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetEnabled()
		{
			enabled = GetEnableDefault();
		}
	

	
		/// <summary>
		/// The image for the command.
		/// </summary>
		[
		Browsable( true ),
		Editor(typeof(CommandImageValueEditor), typeof(UITypeEditor)),
		Category("Appearance"),
		Description("The image for the command.")]
		public string Image
		{
			get
			{
				// At run time, when the chart is not serializing, an empty name falls back to the
				// executor image. The designer sees the stored value.
				if((this.imageName == string.Empty) && (this.ChartUI != null) && (!IsDesignMode()) && !this.ChartUI.ChartControl.serializing)
				{
					return this.CommandProxy.ImageName;
				}
				return this.imageName;
			}
			set
			{
				if ( imageName != value )
				{
					if(value == null) value = string.Empty;
					imageName = value;
					this.UpdateUI(UpdateUIPart.Image);
					this.Invalidate();
				}
			}
		}
		// Serialization.
		[Browsable(false)]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeImage()
		{
			if(this.CommandProxy != null && this.CommandProxy.ImageName.CompareTo(imageName) == 0)
			{
				return false;
			}
			return (imageName != string.Empty);
		}
		[Browsable(false)]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetImage()
		{
			imageName = string.Empty;
		}

		/// <summary>
		/// The unique name of the command used for locating.
		/// </summary>
		[
		Browsable( false ),
		ParenthesizePropertyName( true ),
		DefaultValue(""),
		Category("Misc"),
		Description("The unique name of the command used for locating."),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ),
		Dundas.Charting.WinControl.Utilities.SerializationVisibilityAttribute(Dundas.Charting.WinControl.Utilities.SerializationVisibility.Hidden)
		]
		public string Name
		{
			// The executor name, with "_" and the ID added when CommandID is non-zero, e.g.
			// "Name_5".
			get
			{
				if(this.CommandProxy != null)
				{
					if(this.CommandID == 0)
					{
						return CommandProxy.Name;
					}
					else
					{
						return CommandProxy.Name + "_" + CommandID;
					}
				}
				return string.Empty;
			}
		}
		
		/// <summary>
		/// The image transparency color of the command.
		/// </summary>
		[
		Category("Appearance"),
		DefaultValue(typeof(System.Drawing.Color), ""), 
		Description("The image transparency color of the command."),
		NotifyParentProperty( true )]
		public Color ImageTranspColor
		{
			get 
			{ 
				return imageColor;
			}
			set 
			{
				if ( imageColor != value )
				{
					imageColor = value;
					if(this.ChartUI != null && this.imageName != string.Empty)
						this.ChartUI.UpdateImage(this);
					this.UpdateUI(UpdateUIPart.Image);
					Invalidate();
				}
			}
		}
		
		/// <summary>
		/// Determines the shortcut key for the command.
		/// </summary>
		[
		DefaultValue(Shortcut.None),
		Category("Behavior"),
		Browsable(true),
		Description("Determines the shortcut key for the command.")]
		public	Shortcut Shortcut
		{
			get 
			{ 
				// At run time an unset shortcut falls back to the executor's shortcut.
				if((shortcut == Shortcut.None) && (this.CommandProxy != null) && (this.ChartUI != null) && !IsDesignMode())
				{
					return this.CommandProxy.Shortcut;
				}
				return shortcut;
			}
			set 
			{
				if ( shortcut != value )
				{
					shortcut = value;
					this.UpdateUI(UpdateUIPart.Shortcut);
				    Invalidate();
				}
			}
		}
		
		/// <summary>
		///  Determines the checked style appearance of the command.
		/// </summary>
		[
		DefaultValue(false),
		Category("Behavior"),
		Browsable(true),
		Description("Determines the checked style appearance of the command.")]
		public	bool	Toggled
		{
			get 
			{ 
				// The designer shows the stored flag; at run time the state can come from the
				// executor (see IsToggled).
				if((this.ChartUI != null) && this.ChartUI.IsDesignMode())
				{
					return toggled;
				}
				return IsToggled();
			}
			set 
			{
				if ( toggled != value )
				{
					toggled = value;
					
					// Turning on a Grouped command clears the other members of its group.
					if(this.ToggleStyle == ToggleStyle.Grouped && toggled)
					{
						SetToggled();
					}
					this.UpdateUI(UpdateUIPart.State);

					Invalidate();
				}
			}
		}
		
		/// <summary>
		/// The command parameter used to execute this command.
		/// </summary>
		[
		DefaultValue(""),
		Category("Command"),
		Browsable(true),
		Description("The command parameter used to execute this command.")]
		public	string	Parameters
		{
			get 
			{ 
			    return parameter;
			}
			set 
			{
				if(value == null) value = string.Empty;
				parameter = value;
			}
		}
		
		/// <summary>
		/// Determines the toggle behavior of the command.
		/// </summary>
		[
		DefaultValue(ToggleStyle.Auto),
		Category("Behavior"),
		Browsable(true),
		Description("Determines the toggle behavior of the command.")]
		public ToggleStyle ToggleStyle
		{
			get 
			{ 
			    return style;
			}
			set 
			{
			    style = value;
			    Invalidate();
			}
		}

		/// <summary>
		/// Determines if the last sub-command executed will be set as the default behavior.
		/// </summary>
		[
		Category("Behavior"),
		Browsable(true),
		Description("Determines if the last sub-command executed will be set as the default behavior.")]
		public bool UseLastSubCommand
		{
			// UseLastSubCommand is meaningful only for executors of the Mixed interface type;
			// otherwise it always reads false and ignores writes.
			get 
			{ 
			    return (this.CanUseLastSubCommand() && useLastSubCommand);
			}
			set 
			{
				if(this.CanUseLastSubCommand())
				{
					this.useLastSubCommand = value;
					Invalidate();
				}
			}
		}
		private bool CanUseLastSubCommand()
		{
			if(this.CommandProxy != null && this.CommandProxy.CommandInterfaceType == CommandInterfaceType.Mixed)
			{
				return true;
			}
			return false;
		}
		// Serialization
		[Browsable(false)]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeUseLastSubCommand()
		{
			return (this.CanUseLastSubCommand() && !UseLastSubCommand);
		}
		[Browsable(false)]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetUseLastSubCommand()
		{
			if(this.CanUseLastSubCommand())
			{
				useLastSubCommand = true;
			}
		}

		
		/// <summary>
		/// The chart elements that are applicable to this command.  
		/// This is reflected on the context menu only.
		/// </summary>
		[
		Category("Command"),
		Browsable(true),
		Editor(typeof(Dundas.Charting.WinControl.Design.FlagsEnumUITypeEditor), typeof(UITypeEditor)),
		Description("The chart elements that are applicable to this command.  This is reflected on the context menu only.")]
		public	Dundas.Charting.WinControl.ContextElementType	SupportedElements
		{
			get 
			{ 
			    return supportedElements ;
			}
			set 
			{
			    supportedElements = value;
			    Invalidate();
			}
		}
		// Serialization
		[Browsable(false)]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeSupportedElements()
		{
			return this.CommandProxy != null && !( this.supportedElements == this.CommandProxy.SupportedElements);
		}
		[Browsable(false)]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetSupportedElements()
		{
			if(this.ShouldSerializeSupportedElements())
			{
				this.supportedElements = this.CommandProxy.SupportedElements;
			}
		}


		/// <summary>
		/// Determines the pop-up style of the object.
		/// </summary>
		[
		Category("Behavior"),
		Browsable(true),
		Description("Determines the pop-up style of the object.")]
		public CommandPopupStyle PopupStyle
		{
			get 
			{ 
				return popupStyle;
			}
			set 
			{
				popupStyle = value;
				Invalidate();
			}
		}
		// Serialization
		[Browsable(false)]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializePopupStyle()
		{
			return this.CommandProxy != null && !(this.CommandProxy.PopUpStyle == this.popupStyle);
		}
		[Browsable(false)]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetPopupStyle()
		{
			if(this.ShouldSerializePopupStyle())
			{
				this.popupStyle = this.CommandProxy.PopUpStyle;
			}
		}

		/// <summary>
		/// Gets the CommandProxy that has the general delegate handlers.
		/// </summary>
		internal CommandExecutor CommandProxy
		{
			get 
			{
				// The executor is looked up again whenever the command type changes.
				if(commandProxy == null || commandProxy.Type != chartCommandType)
					commandProxy = CommandRegistry.GetCommand(chartCommandType);
				return commandProxy; 
			}
		}
		
		/// <summary>
		/// Gets the parent command for this sub-command.
		/// </summary>
		internal Command ParentCommand
		{
			get 
			{ 
				if(Collection != null && ((ICommandElement)Collection).Parent is Command)
				{
					return (Command)((ICommandElement)Collection).Parent;
				}
				return null;
			}
		}

		/// <summary>
		/// Gets or sets the last sub command executed.
		/// </summary>
		internal Command LastSubCommand
		{
			get 
			{ 
				return this.lastSubCommand;
			}
			set 
			{
				if(this.lastSubCommand != value)
				{
					this.lastSubCommand = value;
					this.UpdateUI();
				}
			}
		}
		internal void SetMouseDoneOff()
		{
			this.mouseDone = false;
		}


		/// <summary>
		/// Gets the ArrayList of CommandUI objects linked to this command
		/// </summary>
		[Browsable(false),
		Description("Gets the ArrayList of CommandUI objects linked to this command")]
		internal ArrayList CommandUIList
		{
			get 
			{ 
				return commandUIList;
			}
		}
		/// <summary>	
		/// Gets the command image if into ChartUI.ImageList
		/// </summary>
		[
		Description("Gets the command image if into ChartUI.ImageList")]
		internal int ImageID
		{
			get 
			{ 
				if(this.ChartUI != null) return this.ChartUI.GetImageID(this); 
				return -1;
			}
		}
		internal bool IsInternalCmd
		{
			get { return internalCmd;}
			set { internalCmd = value;}	
		}

		internal bool Serializing
		{
			get 
			{
				return ((this.ChartUI != null) && (this.ChartUI.ChartControl != null) && this.ChartUI.ChartControl.serializing);
			}
		}
		#endregion
						
		#region Constructors
		
		/// <summary>
		/// Constructs a command object.
		/// </summary>
		public Command()
		{
			subCommands = new CommandCollection(this);
		}
		/// <summary>
		/// Internal commands get their type at construction, so their ID and type cannot be changed
		/// later, and their sub-commands are mirrored from the executor.
		/// </summary>
		internal Command(ChartCommandType commandType) : this()
		{
			this.chartCommandType = commandType;
			this.internalCmd = true;
			this.CommandTypeChanged();
			this.AddSubCommands();
		}
		#endregion

		#region Public methods

		/// <summary>
		/// Sets the default behavior if the user clicks on a parent command.
		/// This overrides the behavior set by the execution of the last child command.
		/// </summary>
		/// <param name="command"></param>
		public void SetDefaultSubCommand(Command command)
		{
			if(SubCommands.Contains(command))
			{
				this.LastSubCommand = command;
			}
		}


		/// <summary>
		/// Execute the command on the ChartUI object.  This method will not execute if the command is
		/// toggled off or disabled.
		/// </summary>
		public virtual bool Execute()
		{
			return Execute(null, this.Parameters);
		}

		/// <summary>
		/// Execute the command on the ChartUI object.  This method will not execute if the command is
		/// toggled off or disabled.
		/// </summary>
		/// <param name="selectedObject">
		/// The chart object that will be passed to the executor.
		/// </param>
		public virtual bool Execute( object selectedObject)
		{
			return Execute(selectedObject, this.Parameters);
		}
		
		/// <summary>
		/// Execute the command on the ChartUI object.  This method will not execute if the command is
		/// toggled off or disabled.
		/// </summary>
		/// <param name="selectedObject">
		/// The chart object that will be passed to the executor.
		/// </param>
		/// <param name="parameters">
		/// Command parameters
		/// </param>
		public virtual bool Execute( object selectedObject, string parameters)
		{
			// A parent that remembers a last sub-command forwards the call to it and does none of
			// its own work.
			if(this.LastSubCommand != null)
			{
				return this.LastSubCommand.Execute(selectedObject, parameters);
			}


			CommandResult result = new CommandResult();

			// Mouse-driven commands are first only registered to wait for mouse input. mouseDone
			// is false after SetMouseDoneOff, so the second call falls through and really
			// executes. The early return reports a default CommandResult.
			if((this.CommandProxy is ICommandNeedMouse) && mouseDone)
			{
				this.ChartUI.SetCommandWaitMouse(this, parameters);
				return result.IsSuccess;
			}
			if(parameters == string.Empty)
				parameters = this.Parameters;

			// Execute only if running not in Design mode
			if(!this.ChartUI.ChartControl.IsDesignMode())
			{
				// Fire the command firing event on the ChartUI object
				CommandFiringArgs args = new CommandFiringArgs(this, selectedObject);
				this.ChartUI.OnCommandFiring(args);

				// A CommandFiring handler can set aborted to cancel. Toggle state, the executor
				// and CommandFired are then skipped, but the parent's last sub-command is still
				// updated.
				if(!args.aborted) 
				{
					// Auto toggles ask the executor for their state, so only Toggled and Grouped
					// styles need the UI refreshed after they run.
					bool UpdateState = this.ToggleStyle != ToggleStyle.Auto;
					if(this.ToggleStyle == ToggleStyle.Toggled)
					{
						toggled = !toggled;
					}
					else if(this.ToggleStyle == ToggleStyle.Grouped)
					{
						SetToggled();
					}
					
					result = this.CommandProxy.Execute(this, args.Context, parameters);

					this.ChartUI.OnCommandFired(new CommandFiredArgs(this));
					
					if(UpdateState)
					{
						this.UpdateUI(UpdateUIPart.State);
					}
				}

				if(this.ParentCommand != null && ParentCommand.CommandProxy.CommandInterfaceType == CommandInterfaceType.Mixed)
				{
					if(this.ParentCommand.UseLastSubCommand)
					{
					    this.ParentCommand.LastSubCommand = this;
					}
				}

				if(result.IsFailed && result.Reason != string.Empty)
				{
					MessageBox.Show(this.ChartUI.ChartControl, result.Reason, "Chart Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}

			// Resets the state so that the next mouse-driven Execute waits for the mouse again.
			mouseDone = true;
			return result.IsSuccess;
		}

		/// <summary>
		/// Displays the list of child menu commands.
		/// </summary>
		/// <param name="focusControl">
		/// The control its children will be used to display the pop up.
		/// </param>
		/// <param name="popupLocation">
		/// The pop up location.
		/// </param>
		public bool Popup(Control focusControl, Point popupLocation)
		{
			Component comp = GetPopupComponent();
			
			if(comp != null)
			{
				if(comp is ContextMenu)
				{
					((ContextMenu)comp).Show(focusControl, popupLocation);
				}
				else if(comp is Control)
				{
					Control ctrl = (Control)comp;
					
					Control ctrlParent = focusControl.TopLevelControl;
					if(ctrlParent != null)
					{
						ctrl.Location = ctrlParent.PointToClient(focusControl.PointToScreen(popupLocation));
						ctrlParent.Controls.Add(ctrl);
						
						ctrl.BringToFront();
						ctrl.Select();
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Returns true if the command can be executed.  For example, if 
		/// the command is a toggle the command can still be executed so
		/// this method will return true.
		/// </summary>
		public bool IsEnabled()
		{
			return IsEnabled(null, this.Parameters);
		}
		/// <summary>
		/// Returns true if the command can be executed.  For example, if 
		/// the command is a toggle the command can still be executed so
		/// this method will return true.
		/// </summary>
		/// <param name="context">
		/// The object to be passed to the executor
		/// </param>
		public bool IsEnabled( object context)
		{
			return IsEnabled(context, this.Parameters);
		}
		/// <summary>
		/// Returns true if the command can be executed.  For example, if 
		/// the command is a toggle the command can still be executed so
		/// this method will return true.
		/// </summary>
		/// <param name="context">
		/// The object to be passed to the executor
		/// </param>
		/// <param name="parameters">
		/// Command parameters
		/// </param>
		public bool IsEnabled( object context, string parameters)
		{
			if(this.Enabled)
			{
				if(this.LastSubCommand == null)
				{
					if(this.CommandProxy != null)
					{
						return this.CommandProxy.GetEnableState(this, context, parameters);
					}
				}
				else
				{
					return this.LastSubCommand.IsEnabled(context, parameters);
				}
			}
			return false;
		}
		
		/// <summary>
		/// Returns true if the toggle style is Auto and the state is toggled the command
		/// executor will be called back to determine this state.  An example of a 
		/// toggle command that may not be toggled is a chart type command if the user
		/// has two charts, one area and one bar.  Executing the command on the 
		/// area chart will not toggle the ChartType command.  If the toggle style is
		/// not auto this method will return the toggled state.
		/// </summary>
		public bool IsToggled()
		{
			return IsToggled(null, this.Parameters);
		}
		/// <summary>
		/// Returns true if the toggle style is Auto and the state is toggled the command
		/// executor will be called back to determine this state.  An example of a 
		/// toggle command that may not be toggled is a chart type command if the user
		/// has two charts, one area and one bar.  Executing the command on the 
		/// area chart will not toggle the ChartType command.  If the toggle style is
		/// not auto this method will return the toggled state.
		/// </summary>
		public bool IsToggled( object context)
		{
			return IsToggled(context, this.Parameters);
		}
		/// <summary>
		/// Returns true if the toggle style is Auto and the state is toggled the command
		/// executor will be called back to determine this state.  An example of a 
		/// toggle command that may not be toggled is a chart type command if the user
		/// has two charts, one area and one bar.  Executing the command on the 
		/// area chart will not toggle the ChartType command.  If the toggle style is
		/// not auto this method will return the toggled state.
		/// </summary>
		/// <param name="context">
		/// The object to be passed to the executor
		/// </param>
		/// <param name="parameters">
		/// Command parameters
		/// </param>
		public bool IsToggled(object context, string parameters)
		{
			// Without a ChartUI there is no executor context, so the stored flag is returned.
			if(this.ChartUI == null)
			{
				return toggled;
			}
			if(this.LastSubCommand == null)
			{
				if(this.ToggleStyle == ToggleStyle.Auto)
				{
					if(this.CommandProxy != null)
					{
						return this.CommandProxy.GetToggleState(this, context, parameters);
					}
				}
				else
				{
					return toggled;
				}
			}
			else
			{
				return this.LastSubCommand.IsToggled(context, parameters);
			}
			return false;
		}
		#endregion
		
		#region Private methods

		/// <summary>
		/// A Grouped command turns itself on and turns off every sibling with the same
		/// ToggleGroupID. Siblings are the parent's SubCommands, or the owning collection at top
		/// level.
		/// </summary>
		private void SetToggled()
		{
			if(this.style == ToggleStyle.Grouped)
			{
				this.toggled = true;
				CommandCollection cmds = null;
				if(ParentCommand == null)
				{
					cmds = (CommandCollection)this.Collection;
				}
				else
				{
					cmds = ParentCommand.SubCommands;
				}
				if(cmds != null)
				{
					int id = ToggleGroupID;
					foreach(Command cmd in cmds)
					{
						if(cmd.ToggleGroupID == id && cmd != this)
						{
							cmd.toggled = false;
							cmd.UpdateUI(UpdateUIPart.State);
						}
					}
				}
			}
		}
		
		#endregion

		#region Overridden methods
		
		/// <summary>
		/// Overriden to provide a nicer command name on the property grid.
		/// </summary>
		public override string ToString()
		{
			return this.Name;
		}
		#endregion
			
		#region IPersist and assignment support methods

		/// <summary>
		/// Assigns the values of another Command to this Command
		/// </summary>
		/// <param name="cmd">The command to be assigned</param>
		internal void Assign(Command cmd)
		{
			text = cmd.text;
			description = cmd.description;
			imageName = cmd.imageName;
			
			enabled = cmd.enabled;
			visible = cmd.visible;
			shortcut = cmd.shortcut;
			parameter = cmd.parameter;
			style = cmd.style;
			popupStyle = cmd.popupStyle;
			useLastSubCommand = cmd.UseLastSubCommand;
			
			toggled = cmd.toggled;
			commandGroupID = cmd.commandGroupID;
			
			supportedElements = cmd.supportedElements;
			
			if(cmd.Index != -1) this.Index = cmd.Index;
			
			foreach(Command c in cmd.SubCommands)
			{
				subCommands.Add(c);
			}			
		}
		/// <summary>
		/// An internal component call hides design mode, so that menus can be built and run inside
		/// the designer.
		/// </summary>
		internal bool IsDesignMode()
		{
			return this.ChartUI.ChartControl.IsDesignMode() && !isInternalComponentCall;
		}

		#endregion
		
		#region IPersist and assignment overriden methods

		internal override void OnAdded()
		{
			base.OnAdded ();
			((ICommandElement)subCommands).Chart = ((ICommandElement)this).Chart;
			// indexCreated records the starting position, which ShouldSerializeIndex compares
			// against.
			index = this.Collection._IndexOf(this);
			this.indexCreated = index;
			// Separators and spacers may repeat. Other commands are unique by
			// GetInternalCommandID: their explicit ID, or else their type value.
			if(this.CommandType != ChartCommandType.Separator && this.CommandType != ChartCommandType.Spacer)
			{
				Command cmd = ((CommandCollection)this.Collection).FindCommand(GetInternalCommandID());
				if(cmd != null && cmd !=this)
				{
					throw new ApplicationException(ChartUI.FormatString("CommandIDDuplicated",this.CommandType.ToString(),this.CommandID));
				}
			}
		}
		internal override bool CanRemove()
		{
			return !IsInternalCmd;
		}
		
		internal void ResetCommand()
		{
			this.text = string.Empty;
			this.description = string.Empty;
			imageName = string.Empty;
			this.commandGroupID = 0;
			this.ResetEnabled();
			this.visible = true;
			toggled = false;
			shortcut = Shortcut.None;
			parameter = string.Empty;
			style = ToggleStyle.Auto;
			this.ResetPopupStyle();
			this.ResetUseLastSubCommand();
			this.ResetCommands();
			Invalidate();
		}

		/// <summary>
		/// Checks if the command does need to be serialized.
		/// All internal commands comes with defaulted properties.
		/// These default values checked against the current values.
		/// If the values differ serialization will be needed.
		/// Otherwise a command can be serialized into [] to save space.
		/// </summary>
		/// <returns></returns>
		internal	bool	ShouldSerialize()
		{
			// Internal commands are written out only when some property differs from the executor
			// defaults. User commands are always written.
			if(!IsInternalCmd) return true;

			if(this.CommandID != 0) return true;
			if(this.ShouldSerializeIndex()) return true;
			if(this.ShouldSerializeText()) return true;
			if(this.ShouldSerializeImage()) return true;
			if(this.ShouldSerializeDescription()) return true;
			if(this.parameter != string.Empty) return true;
			if(this.ShouldSerializeEnabled()) return true;
			if(visible == false) return true;
			if(this.toggled) return true;
			if(this.shortcut != this.CommandProxy.Shortcut) return true;
			if(this.ShouldSerializePopupStyle()) return true;
			if(this.ShouldSerializeSupportedElements()) return true;
			if(this.ShouldSerializeUseLastSubCommand()) return true;
			if(this.ToggleStyle != ToggleStyle.Auto) return true;
			if(this.ToggleGroupID != 0) return true;
			
			if(this.subCommands.ShouldSerialize()) return true;

			return false;
		}

		/// <summary>
		/// Only internal commands rebuild their sub-commands from the executor's list, replacing
		/// whatever they held.
		/// </summary>
		internal void AddSubCommands()
		{
			if(this.internalCmd)
			{
				this.subCommands.Clear();
				foreach(CommandExecutor e in this.CommandProxy.SubCommands)
				{
					Command cmd = new Command(e.Type);
					this.subCommands.Add(cmd);
				}
			}
		}
		#endregion
		
		#region Menu creation methods

		/// <summary>
		/// Rebuilds the toolbar popup from visible sub-commands. Separators are kept only in Menu
		/// style, and the previous menu held in contextMenu is disposed before the new one replaces
		/// it.
		/// </summary>
		internal Component GetPopupComponent()
		{
			if(this.CommandProxy != null)
			{
				this.ChartUI.PrepareContextMenu();
				ContextMenu menu = this.ChartUI.ToolBarMenu;

				foreach(Command subCommand in this.SubCommands)
				{
					if(subCommand.Visible && subCommand.CommandType != ChartCommandType.Spacer)
					{
						MenuItem mainMenuItem = subCommand.GetMenuItem();
						if(mainMenuItem != null)
						{
							if(subCommand.CommandType != ChartCommandType.Separator)
							{
								menu.MenuItems.Add(mainMenuItem);
							}
							else if(this.IsMenuStyleIsMenu())
							{
								menu.MenuItems.Add(mainMenuItem);
							}
						}
					}
				}
				PurgeMenu(menu.MenuItems, this.PopupStyle);
				
				if(contextMenu != null)
				{
					contextMenu.Dispose();
				}
				contextMenu = menu;

				if(this.PopupStyle == CommandPopupStyle.Table)
				{
					this.WrapMenu(contextMenu.MenuItems);
				}

				return contextMenu;
			}
			return null;
		}

		/// <summary>
		/// Tidies a built menu. First it removes disabled items that are marked "~" (parents whose
		/// children were all purged), disabled items with children, and, in Table style, every
		/// disabled item. Then it drops repeated, leading and trailing separators.
		/// </summary>
		internal static void PurgeMenu(Menu.MenuItemCollection menuItems, CommandPopupStyle style)
		{
			// Both passes iterate over a snapshot because items are removed from the live
			// collection while looping.
			ArrayList list = new ArrayList(menuItems);
			foreach(MenuItem item in list)
			{
				if(!item.Enabled)
				{
					if(item.Text.StartsWith("~"))
					{
						menuItems.Remove(item);
					}
					else if(item.MenuItems.Count > 0)
					{
						menuItems.Remove(item);
					}
					else if(style == CommandPopupStyle.Table)
					{
						menuItems.Remove(item);
					}
				}
			}

			bool modified;
			// Repeats until stable: removing one separator can make another leading, trailing or
			// adjacent. For "-","-",A,"-" the loop ends with only A.
			do
			{
				modified = false;
				list = new ArrayList(menuItems);
				foreach(MenuItem item in list)
				{
					if(item.Text == "-")
					{
						if(item.Index > 0 && menuItems[item.Index - 1].Text == "-")
						{
							menuItems.Remove(item);
							modified = true;
						}
						else if(item.Index == 0 || item.Index == menuItems.Count - 1)
						{
							menuItems.Remove(item);
							modified = true;
						}
					}
				}
			}
			while(modified);
		}

		/// <summary>
		/// Lays menu items out as a table by padding with blank owner-drawn cells and setting Break
		/// on every Width-th item, which starts a new column. For 7 items in a 4x2 grid, 1 blank is
		/// added and breaks fall at 4; 8 items therefore make 2 columns of 4.
		/// </summary>
		internal void WrapMenu(Menu.MenuItemCollection menuItems)
		{
 
			int cmdsCount = menuItems.Count;
			Size table = CalculateTable(cmdsCount);

			if(table.Width* table.Height > cmdsCount)
			{
				for(int i = 0; i < table.Width*table.Height - cmdsCount; i++)
				{
					menuItems.Add(GetEmptyMenuItem());
				}
			}
			// Width is 0 only when there are no items; without this check the loop would step by 0
			// and never end.
			if(table.Width > 0)
			{
				for(int i = table.Width; i < menuItems.Count; i+=table.Width)
				{
					menuItems[i].Break = true;
				}
			}
		}

		/// <summary>
		/// Picks a cols x rows grid for the Table popup. Under 3 items gives one row, e.g. 2 -&gt;
		/// 2x1. Otherwise it starts from a square of side ceil(sqrt(n)), e.g. 9 -&gt; 3x3, and
		/// returns it when it is filled exactly.
		/// </summary>
		private Size CalculateTable(int commandsCount)
		{
			Size bestTable = new Size(0,0);
			if(commandsCount < 3)
			{
				bestTable.Height = 1;
				bestTable.Width = commandsCount;
				return bestTable;
			}

			int hItems = (int)System.Math.Ceiling(System.Math.Sqrt(commandsCount));
			int vItems;

			vItems = hItems;

			bestTable.Height = vItems;
			bestTable.Width = hItems;

			if(vItems * hItems == commandsCount)
			{
				return bestTable;
			}

			// Each candidate is a Rectangle used as a tuple: X = columns, Y = rows, Width = cell
			// count (X*Y). Rows go from the square side down to 2, and columns from up to about
			// twice the side down to 2.
			ArrayList sizes = new ArrayList();
			// Above 14 items the column range is 2*side-1 instead of 2*side. For 15, side is 4, so
			// 7 is the starting value and columns run from 6 down to 2.
			if(commandsCount > 14)
			{
				hItems = hItems + hItems - 1;
			}
			else
			{
				hItems = hItems * 2;
			}
			while(hItems > 1)
			{
				hItems--;
				for(int i = vItems; i > 1; i--)
				{
					sizes.Add(new Rectangle(hItems, i, i*hItems, 0));
				}
			}
			// Sorting by cell count lets the fallback loop below take the smallest grid that still
			// holds every item.
			sizes.Sort(new ItemsComparer(true));
				
			// Grids whose cell count equals the item count exactly are preferred, so no padding
			// cells are needed. Among them the smallest X-Y (columns minus rows) wins. For 6
			// items, 2x3 (2-3 = -1) beats 3x2 (3-2 = 1).
			ArrayList sizesAppropriate = new ArrayList();
			foreach(Rectangle s in sizes)
			{
				if(s.Width == commandsCount)
				{
					sizesAppropriate.Add(s);
				}
			}
			if(sizesAppropriate.Count > 0)
			{
				sizesAppropriate.Sort(new ItemsComparer(false));
				return new Size(((Rectangle)sizesAppropriate[0]).X, ((Rectangle)sizesAppropriate[0]).Y);
			}

			// With no exact fit, the first grid in cell-count order that has room is used. For 7
			// items that is 4x2 = 8, since 4 and 6 cells are too few.
			foreach(Rectangle s in sizes)
			{
				if(s.Width >= commandsCount)
				{
					return new Size(s.X, s.Y);
				}
			}

			// Reached only when no candidate holds all items; the square from above is returned.
			return bestTable;
		}

		/// <summary>
		/// Compares the tuple Rectangles from CalculateTable, either by cell count (Width) or by
		/// columns minus rows (X - Y).
		/// </summary>
		private class ItemsComparer : IComparer
		{
			bool countWidth = true;
			internal ItemsComparer(bool countWidth)
			{
				this.countWidth = countWidth;
			}
			#region IComparer Members

			public int Compare(object x, object y)
			{	
				if(countWidth)
				{
					 
					if(((Rectangle)x).Width > ((Rectangle)y).Width)
						return 1;
					if(((Rectangle)x).Width < ((Rectangle)y).Width)
						return -1;
					return 0;
				}
				else
				{
					int xx = ((Rectangle)x).X - ((Rectangle)x).Y;
					int yy = ((Rectangle)y).X - ((Rectangle)y).Y;
					
					if(xx > yy)
						return 1;
					if(xx < yy)
						return -1;
					return 0;
				}
			}

			#endregion
		}

		/// <summary>
		/// True when the owning parent command lays out its sub-items as a Menu, and also when
		/// there is no parent command.
		/// </summary>
		private bool IsMenuStyleIsMenu()
		{
			if(((ICommandElement)this.Collection).Parent is Command)
			{
				Command cmd = (Command)((ICommandElement)this.Collection).Parent;
				return (cmd.PopupStyle == CommandPopupStyle.Menu);
			}
			return true;
		}
		
		/// <summary>
		/// The "@" text marks a padding cell; menuItem_DrawItem draws only the background for it.
		/// </summary>
		private MenuItem GetEmptyMenuItem()
		{
			MenuItem item = new CoolMenuItem("@");
			item.OwnerDraw = true;
			item.MeasureItem += new MeasureItemEventHandler(menuItem_MeasureItem);
			item.DrawItem += new DrawItemEventHandler(menuItem_DrawItem);
			item.Enabled = false;
			return item;
		}


		internal MenuItem GetMenuItem()
		{
			return GetMenuItem(null, this.Parameters);
		}
		internal MenuItem GetMenuItem(object context)
		{
			return GetMenuItem(context, this.Parameters);
		}
		/// <summary>
		/// Builds a menu item and its sub-items. isInternalComponentCall is forced true while it
		/// runs, so IsDesignMode returns false for this command. isInternalMenuCall makes
		/// GetImageName use this command's own image and not the last sub-command's. Both flags are
		/// restored in finally even when building throws.
		/// </summary>
		internal MenuItem GetMenuItem(object context, string parameters)
		{
			MenuItem mi = null;
			bool needMouseFlag = this.isInternalComponentCall;
			this.isInternalComponentCall = true;
			this.isInternalMenuCall = true;

			try
			{
				mi = new CoolMenuItem(this.Text, new EventHandler(DefaultHandler));
				mi.Enabled = IsEnabled(context, parameters);
				mi.Checked = IsToggled(context, parameters);
				mi.Shortcut = Shortcut;
				mi.ShowShortcut = true;
				
				// In Menu style the item is drawn by the cool menu organizer with an image index.
				// In Table style it is owner-drawn as an image-only cell.
				if(IsMenuStyleIsMenu())
				{
					ChartUI.coolMenuOrganizer.AttachMenu(mi, false);
					if(this.IsImageShouldEmpty())
					{
						this.ChartUI.coolMenuOrganizer.SetItemImageIndex(mi, -1);
					}
					else
					{
						this.ChartUI.coolMenuOrganizer.SetItemImageIndex(mi, this.ImageID);
					}
				}
				else
				{
					mi.OwnerDraw = true;
					mi.MeasureItem += new MeasureItemEventHandler(menuItem_MeasureItem);
					mi.DrawItem += new DrawItemEventHandler(menuItem_DrawItem);
				}
				GetSubMenuItems(mi, context);
			}
			finally
			{
				isInternalComponentCall = needMouseFlag;
				this.isInternalMenuCall = false;
			}
			return mi;
		}

		internal void GetSubMenuItems(MenuItem menuItem, object context)
		{
			foreach(Command cmd in this.SubCommands)
			{
				if(cmd.Visible && cmd.CommandType != ChartCommandType.Spacer)
				{
					menuItem.MenuItems.Add(cmd.GetMenuItem(context));
				}
			}			
			if(menuItem.MenuItems.Count > 0)
			{
				PurgeMenu(menuItem.MenuItems, this.PopupStyle);

				if(this.PopupStyle == CommandPopupStyle.Table)
				{
					WrapMenu(menuItem.MenuItems);
				}
			}
			// A parent whose sub-commands all ended up hidden or purged is disabled and marked
			// with "~" so that PurgeMenu on the level above removes it.
			if(this.SubCommands.Count > 0 && menuItem.MenuItems.Count == 0)
			{
				menuItem.Enabled = false;
				menuItem.Text = "~" + menuItem.Text;
			}
		}
		/// <summary>
		/// A table cell is sized to the image plus 6 px of padding. The menu check-mark width is
		/// subtracted because Windows adds that space to every item on its own.
		/// </summary>
		private void menuItem_MeasureItem(object sender, System.Windows.Forms.MeasureItemEventArgs e)
		{
			Image img = this.GetImage();
			e.ItemHeight = img.Height + 6;
			e.ItemWidth = img.Width + 6 - SystemInformation.MenuCheckSize.Width;
		}
		private void DrawMenuBackground(MenuItem item, DrawItemEventArgs e)
		{
			CoolMenuOrganizer cm = this.ChartUI.coolMenuOrganizer;

			Graphics g = e.Graphics;
			Rectangle bounds = e.Bounds;
			Rectangle itemSelBounds = e.Bounds;
			itemSelBounds.Inflate(0, -2);

			itemSelBounds.Width -= 1; 
			itemSelBounds.Height -= 1;
			bool selected = 
				(item.Enabled && ((e.State & DrawItemState.Selected) == DrawItemState.Selected));
			if (selected)
			{
				using (SolidBrush sb = new SolidBrush(cm.SelectedBackgroundColor))
					g.FillRectangle(sb, itemSelBounds);
				using (Pen p = new Pen(cm.SelectedFocusColor))
					g.DrawRectangle(p, itemSelBounds);
			}
			else
			{
				bounds.Inflate(3, 0);
				
				using (SolidBrush sb = new SolidBrush(cm.MenuItemBackgroundColor))
					g.FillRectangle(sb, bounds);
			
				if (item.Enabled)
					using (Pen p = new Pen(ControlPaint.LightLight(cm.SelectedBackgroundColor)))
						g.DrawRectangle(p, itemSelBounds);
			}
		}
		private void menuItem_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
		{
			DrawMenuBackground((MenuItem)sender, e);
			// Empty menu item
			
			if(((MenuItem)sender).Text != "@")
			{
				Image img = GetImage();
				
				Rectangle imgRect = e.Bounds;
				
				Rectangle bounds = e.Bounds;
				
				imgRect.Offset((e.Bounds.Width - img.Width)/2, (e.Bounds.Height - img.Height)/2);
				
				if (Enabled)
				{
					e.Graphics.DrawImageUnscaled(GetImage(), 
						imgRect.Location);
				}
				else
				{
					ControlPaint.DrawImageDisabled(e.Graphics, GetImage(), 
						imgRect.Left, imgRect.Top, 
						ImageTranspColor);
				}
			}
		}
		#endregion

		#region Private methods

		internal void UpdateUI()
		{	
			foreach(CommandUI commandUI in this.CommandUIList)
			{
				commandUI.UpdateUI(UpdateUIPart.Complete);
			}
			this.SubCommands.UpdateUI();
		}
		internal void UpdateUI(UpdateUIPart part)
		{	
			if(this.Initialized)
			{
				foreach(CommandUI commandUI in this.CommandUIList)
				{
					commandUI.UpdateUI(part);
				}
			}
		}

		private void CommandTypeChanged()
		{
			this.ResetUseLastSubCommand();
			this.ResetEnabled();
			this.ResetPopupStyle();
			this.ResetSupportedElements();
		}
	

        /// <summary>
        /// Falls back to the numeric value of the command type when no explicit ID is set.
        /// </summary>
        internal int GetInternalCommandID()
		{
			if(this.commandID != 0) return this.commandID;
			return (int)this.chartCommandType ;
		}
		
		/// <summary>
		/// An unset image follows the last sub-command so the toolbar button shows the default
		/// action. Menu building skips this so each item shows its own image.
		/// </summary>
		internal string GetImageName()
		{
			if((imageName == string.Empty) && (this.CommandProxy != null))
			{
				if(!this.isInternalMenuCall && this.LastSubCommand != null)
				{
					return this.LastSubCommand.GetImageName();
				}
				return this.CommandProxy.ImageName;
			}
			return imageName;
		}
		/// <summary>
		/// Images under 16 px on a side are letterboxed into 16x16 over the transparent color. For
		/// example, 8x16 is drawn at 4..12 horizontally. Magenta is the transparent color unless
		/// ImageTranspColor is set.
		/// </summary>
		public Image GetImage()
		{
			Image ret = null;
			if(GetImageName() != string.Empty)
			{
				string imageUrl = GetImageName();

				if(this.IsImageShouldEmpty())
					return this.GetEmptyImage();

				ImageLoader imgLoader = (ImageLoader)this.ChartUI.Services.GetService(typeof(ImageLoader));
				if(imgLoader != null)
				{
					if(this.LastSubCommand != null && this.LastSubCommand is ICommandSupplyImage)
					{
						ret = ((ICommandSupplyImage)this.LastSubCommand).GetImage();
					}
					if(ret == null && this.CommandProxy is ICommandSupplyImage)
					{
						ret = ((ICommandSupplyImage)this.CommandProxy).GetImage();
					}
					if(ret == null)
					{
						ret = imgLoader.LoadImage(GetImageName());
					}
					Color imgTranspColor = Color.Magenta;
					if(imageColor != Color.Empty)
						imgTranspColor = imageColor;

					if(((Bitmap)ret).Height < 16 || ((Bitmap)ret).Width < 16)
					{
						RectangleF destRect = Command.NormalizeRectangle(new RectangleF(0,0,16,16), ((Bitmap)ret).Size, true);
						Bitmap resizedImage = new Bitmap(16,16);
						using(Graphics g2 = Graphics.FromImage(resizedImage))
						{
							using(SolidBrush bg = new SolidBrush(imgTranspColor))
							{
								g2.FillRectangle(bg, 0, 0, 16, 16);
							}
							g2.DrawImage(ret, destRect);
						}

						ret = resizedImage;
					}
					((Bitmap)ret).MakeTransparent(imgTranspColor);
				}
			}
			return ret;
		}
		/// <summary>
		/// The image name "(none)", compared without regard to case, means a blank 16x16 image is
		/// shown.
		/// </summary>
		internal bool IsImageShouldEmpty()
		{
			return string.Compare(this.imageName, "(none)", true, CultureInfo.InvariantCulture) == 0;
		}
		internal Image GetEmptyImage()
		{
			Bitmap img = new Bitmap(16, 16);
			using(Graphics g = System.Drawing.Graphics.FromImage(img))
			{
				using(SolidBrush bg = new SolidBrush(System.Drawing.Color.Transparent))
				{
					g.FillRectangle(bg, 0, 0, 16, 16);
				}
			}
			return img;
		}
		/// <summary>
		/// The command's own flags are intersected with the executor's flags, unless the executor
		/// accepts Any.
		/// </summary>
		internal ContextElementType GetSupportedElements()
		{
			if(this.CommandProxy != null)
			{
				if(this.CommandProxy.SupportedElements != ContextElementType.Any)
				{
					return this.supportedElements & this.CommandProxy.SupportedElements;
				}
				return this.supportedElements;
			}
			return ContextElementType.None;
		}

		/// <summary>
		/// Converts a Shortcut name into Keys. For example, "CtrlShiftF" becomes "Control, Shift,
		/// F", and a trailing digit becomes D&lt;n&gt;, so "Ctrl1" becomes "Control, D1".
		/// </summary>
		internal Keys Shortcut2Keys()
		{
			Keys ret = Keys.None;
			if(this.Shortcut == Shortcut.None) return ret;
			string keyStr = this.Shortcut.ToString();			
			// Replace short string with full names
			keyStr = keyStr.Replace("Alt","Alt, ");
			keyStr = keyStr.Replace("Ctrl","Control, ");
			keyStr = keyStr.Replace("Shift","Shift, ");
			keyStr = keyStr.Replace("Bksp","Back");
			keyStr = keyStr.Replace("Ins","Insert");
			keyStr = keyStr.Replace("Del","Delete");
				
			string[] arrKeys = keyStr.Split(',');
				
			if(arrKeys.Length > 0 && "0,1,2,3,4,5,6,7,8,9".IndexOf(arrKeys[arrKeys.Length-1].Trim()) != -1)
			{
				arrKeys[arrKeys.Length-1] = "D" + arrKeys[arrKeys.Length-1].Trim();
				keyStr = "";
				foreach(string str in arrKeys)
				{
					keyStr += str + ",";
				}
				if(keyStr.EndsWith(","))
					keyStr = keyStr.Substring(0,keyStr.Length-1);
			}
			try
			{
				ret = (Keys)Enum.Parse(typeof(Keys),keyStr,true);
			}
			catch
			{
				throw;
			}
			return ret;
		}
		 
		internal void DefaultHandler(object sender, System.EventArgs e)
		{
			this.Execute(this.ChartUI.selectedChartObject);
		}
		#endregion

		#region Notification Signal Handler
		internal override void OnCommandMessage(CommandMessage msg, object source, object parameters)
		{
			base.OnCommandMessage (msg, source, parameters);
			switch(msg)
			{
				case CommandMessage.EndInit:
					this.UpdateUI(UpdateUIPart.Complete);
					break;
			}
		}

		/// <summary>
		///  Sends a message to the ChartUI object.
		/// </summary>
		/// <param name="msg">The message to be send</param>
		/// <param name="source">The command that send the message</param>
		/// <param name="parameters">The parameters of the message</param>
		internal void SendCommandMessage(CommandMessage msg, object source, object parameters)
		{
			if(this.ChartUI != null)
			{
				this.ChartUI.SendCommandMessage(msg, source, parameters);
			}
		}
		/// <summary>
		/// Refreshes state only where state can change: executors that report state and have UI
		/// attached, or grouped toggles.
		/// </summary>
		internal void ChartInvalidated()
		{
			if(this.commandProxy != null)
			{
				if(this.commandProxy.IsSupportState() && this.commandUIList.Count > 0)
				{
					this.UpdateUI(UpdateUIPart.State);
				}
				else if(this.ToggleGroupID != 0)
				{
					this.UpdateUI(UpdateUIPart.State);
				}

				foreach(Command cmd in this.subCommands)
				{
					cmd.ChartInvalidated();
				}
			}
		}
		#endregion


		#region Static members
		/// <summary>
		/// Fits insetSize into boundRect. With resizeResult the aspect ratio is kept and the result
		/// centered, e.g. 8x16 into 16x16 gives x=4, w=8. Without it the inset keeps its size and
		/// is centered.
		/// </summary>
		internal static	System.Drawing.RectangleF NormalizeRectangle(System.Drawing.RectangleF boundRect, System.Drawing.SizeF insetSize, bool resizeResult)
		{
			RectangleF ret = boundRect;
			if(resizeResult)
			{
				float ratioGiven = insetSize.Width/insetSize.Height;
				float ratioBound = (float)(boundRect.Size.Width/boundRect.Size.Height);
				
				if(ratioBound > ratioGiven)
				{
					ret.Height = boundRect.Size.Height;
					ret.Width = ret.Height*ratioGiven;
					ret.X += ((boundRect.Size.Width - ret.Width)/2);
				}
				else
				{
					ret.Width = boundRect.Size.Width;
					ret.Height = ret.Width/ratioGiven;
					ret.Y += ((boundRect.Size.Height - ret.Height)/2);
				}
			}
			else
			{
				ret.Width = insetSize.Width;
				ret.Height = insetSize.Height;
				ret.X += ((boundRect.Size.Width - ret.Width)/2);
				ret.Y += ((boundRect.Size.Height - ret.Height)/2);
			}
			
			return ret;
		}
		#endregion


		#region Static TypeConverter  internal class

		/// <summary>
		/// TypeConverter is used to filter certain properties and also to serialize
		/// commands to the C# file using InstanceDescriptor.
		/// </summary>
		internal	class	Converter	:	TypeConverter
		{
			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
			{
				if(destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
					return true;
				return base.CanConvertTo (context, destinationType);
			}

			/// <summary>
			/// The designer recreates commands through the parameterless constructor and then sets
			/// their properties.
			/// </summary>
			public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
			{
				if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor) && 
					value is Command)
				{
					_ = (Command)value;
					System.Reflection.ConstructorInfo ci = null;

					ci = typeof(Command).GetConstructor(System.Type.EmptyTypes);

					return new System.ComponentModel.Design.Serialization.InstanceDescriptor(ci, null, false);
					
				}
				return base.ConvertTo (context, culture, value, destinationType);
			}

			/// <summary>
			/// In design mode, and for a command just added in the collection editor, properties
			/// that don't apply are hidden. Separators and spacers show only CommandType. Internal
			/// commands hide CommandID and CommandType.
			/// </summary>
			public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
			{
				PropertyDescriptorCollection props = TypeDescriptor.GetProperties(value, false);
				if(value is Command)
				{
					Command cmd = (Command)value;
					if(CommandElementCollectionEditor.addedElement != cmd && cmd.ChartUI == null) return props;
					if(CommandElementCollectionEditor.addedElement != cmd && !cmd.ChartUI.ChartControl.IsDesignMode()) return props;

					PropertyDescriptorCollection coll = new PropertyDescriptorCollection(null);
					for(int i = 0; i < props.Count; i++)
					{
						bool flagSkip = false;
						
						string propName = props[i].Name.ToUpper(); 
						if(!props[i].IsBrowsable)
						{
							flagSkip = true;
						}
						if(cmd.CommandType == ChartCommandType.Separator || 
							cmd.CommandType == ChartCommandType.Spacer)
						{
							flagSkip = flagSkip || propName != "COMMANDTYPE";
							
						}

						bool useLastSubCommandExists = cmd.CanUseLastSubCommand();

						if(!useLastSubCommandExists)
						{
							flagSkip = flagSkip || propName == "USELASTSUBCOMMAND";
						
						}
						if(cmd.IsInternalCmd && "COMMANDID, COMMANDTYPE".IndexOf(propName) != -1)
						{
							flagSkip = true;
						}
						if(!flagSkip) 
						{
							coll.Add(new CommandPropertyDescriptor(props[i]));
						}
						
					}
					return coll;
				}
				return props;
			}

			public override bool GetPropertiesSupported(ITypeDescriptorContext context)
			{
				return true;
			}
		}

		internal	class	CommandPropertyDescriptor	:	PropertyDescriptor
		{
			private PropertyDescriptor basePropertyDescriptor;

			public CommandPropertyDescriptor(PropertyDescriptor basePropertyDescriptor) : base(basePropertyDescriptor)
			{
				this.basePropertyDescriptor = basePropertyDescriptor;
			}

			public override Type ComponentType {get { return basePropertyDescriptor.ComponentType; }}
			public override string DisplayName {get { return basePropertyDescriptor.DisplayName; }}
			public override bool IsBrowsable {get { return basePropertyDescriptor.IsBrowsable; }}
			public override bool IsReadOnly {get { return basePropertyDescriptor.IsReadOnly; }}
			public override Type PropertyType {get { return basePropertyDescriptor.PropertyType; }}

			public override bool CanResetValue(object component)
			{
				if(basePropertyDescriptor.Name == "SubCommands")
				{
					return true;
				}
				return basePropertyDescriptor.CanResetValue (component);
			}

			public override object GetValue(object component)
			{
				return basePropertyDescriptor.GetValue (component);
			}

			/// <summary>
			/// The property-specific field is cleared first; the base reset then still runs.
			/// </summary>
			public override void ResetValue(object component)
			{
				Command cmd = (Command)component;
				if(basePropertyDescriptor.Name == "SubCommands")
				{
					cmd.SubCommands.Clear();
					cmd.AddSubCommands();
				}
				if(basePropertyDescriptor.Name == "Text")
				{
					cmd.text = string.Empty;
				}
				if(basePropertyDescriptor.Name == "Description")
				{
					cmd.description = string.Empty;
				}
				if(basePropertyDescriptor.Name == "Image")
				{
					cmd.imageName = string.Empty;
				}
				if(basePropertyDescriptor.Name == "SupportedElements")
				{
					cmd.ResetSupportedElements();
				}
				if(basePropertyDescriptor.Name == "UseLastSubCommand")
				{
					cmd.ResetUseLastSubCommand();
				}
				if(basePropertyDescriptor.Name == "Enabled")
				{
					cmd.ResetEnabled();
				}
				basePropertyDescriptor.ResetValue (component);
			}

			public override bool ShouldSerializeValue(object component)
			{
				Command cmd = (Command)component;
				if(basePropertyDescriptor.Name == "SubCommands")
				{
					return cmd.subCommands.ShouldSerialize();
				}
				if(basePropertyDescriptor.Name == "SupportedElements")
				{
					return cmd.ShouldSerializeSupportedElements();
				}
				if(basePropertyDescriptor.Name == "Text")
				{
					return cmd.ShouldSerializeText();
				}
				if(basePropertyDescriptor.Name == "Description")
				{
					return cmd.ShouldSerializeDescription();
				}
				if(basePropertyDescriptor.Name == "Image")
				{
					return cmd.ShouldSerializeImage();
				}
				if(basePropertyDescriptor.Name == "PopupStyle")
				{
					return cmd.ShouldSerializePopupStyle();
				}
				if(basePropertyDescriptor.Name == "UseLastSubCommand")
				{
					return cmd.ShouldSerializeUseLastSubCommand();
				}
				if(basePropertyDescriptor.Name == "Enabled")
				{
					return cmd.ShouldSerializeEnabled();
				}
				return basePropertyDescriptor.ShouldSerializeValue (component);
			}

			public override void SetValue(object component, object value)
			{
				basePropertyDescriptor.SetValue (component, value);
			}

		}

		internal	class	CommandCommandTypeConverter : EnumConverter
		{
			public CommandCommandTypeConverter(Type type) : base(type)
			{
			}
			public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
			{
				return true;
			}
			
			public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
			{
				return true;
			}

			/// <summary>
			/// The allowed values are only the command types known to CommandRegistry.
			/// </summary>
			public override TypeConverter.StandardValuesCollection GetStandardValues (ITypeDescriptorContext context)
			{
				ArrayList list = new ArrayList();

				foreach(CommandExecutor exec in CommandRegistry.GetCommands())
				{
					list.Add(exec.Type);
				}
                       
				return new StandardValuesCollection(list);
			}
		}
		#endregion
		
		#region Static Editor internal class
		internal class CommandImageValueEditor : ImageValueEditor
		{
			public override void PaintValue(PaintValueEventArgs e)
			{
				
				// Painting errors in the property grid are swallowed so that a bad image cannot
				// break the grid.
				try
				{
					if(e.Context != null && e.Context.Instance != null && e.Context.Instance is Command)
					{
						Command cmd = (Command)e.Context.Instance;
						Image img = cmd.GetImage();
						if(img != null)
						{
							e.Graphics.DrawImage(cmd.GetImage(), e.Bounds);
						}
					}
				}
				catch{}
			}
		}

		#endregion
	}
}
