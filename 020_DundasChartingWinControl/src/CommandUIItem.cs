using System.ComponentModel;
using System.Collections;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Globalization;

using System;
using Dundas.Charting.WinControl.Utilities;
using System.ComponentModel.Design.Serialization;
namespace Dundas.Charting.WinControl
{
	#region CommandUIItem

	/// <summary>
	/// <para>Represents a UI item, a special class which allows you to control the way a command is shown in the user interface (UI)
	/// of our controls (<see cref="Dundas.Charting.WinControl.Chart"/> and <see cref="Dundas.Charting.WinControl.ChartPictureBox"/>).</para>
	/// </summary>
	[TypeConverter(typeof(CommandUIItem.Converter))]
	public class CommandUIItem : CommandElement
	{
		#region private fields

		private Command command;
		private object tag;
		private string parameters = string.Empty;
		/// <summary>
		/// A default-constructed item therefore names the separator command.
		/// </summary>
		private string commandName = ChartCommandType.Separator.ToString();

		internal class Converter : TypeConverter
		{
			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
			{
				if (destinationType == typeof(InstanceDescriptor)) // Code serialize support
				{
					return true;
				}

				return base.CanConvertTo(context,  destinationType);
			}

			public override object ConvertTo(ITypeDescriptorContext context,  CultureInfo culture,  object value, Type destinationType)
			{
				if (destinationType == typeof(InstanceDescriptor) && value is CommandUIItem)
				{
					// Support code serialization
					CommandUIItem item = (CommandUIItem)value;
					System.Reflection.ConstructorInfo ctor =
						typeof(CommandUIItem).GetConstructor(new Type[] { typeof(string), typeof(string) });
					// Code serialization rebuilds the item from its name and parameters only. The
					// Command object is hidden from serialization and is looked up again at
					// EndInit.
					return new InstanceDescriptor(ctor, new object[] { item.CommandName, item.Parameters }, false);
				}

				return base.ConvertTo(context,  culture,  value,  destinationType);
			}
		}

		internal class CommandUIItemNameTypeConverter : StringConverter
		{
			public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
			{
				return true;
			}

			public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
			{
				return true;
			}

			public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
			{
				ArrayList list = new ArrayList();

				if (context != null && context.Instance != null)
				{
					CommandUIItem item = null;

					if(context.Instance is CommandUIItem)
					{
						item = (CommandUIItem)context.Instance;
					}

					//If multiple elements in the collection are being edited, get the first one.  
					//They should be uniform anyways.
					if( item == null )
					{
						// When several items are selected in the grid, the context instance is an
						// array and only its first element is used.
						if(context.Instance is Array)
						{
							Array arr = (Array)context.Instance;
							if(arr.Length > 0)
							{
								if(arr.GetValue(0) is CommandUIItem)
								{
									item = (CommandUIItem)arr.GetValue(0);
								}
							}
						}
					}

					// An item that is not attached to a parent gets an empty list.
					if( item != null && ((ICommandElement)item).Parent != null )
					{
						ChartUI chartUI = ((ICommandElement)item).Parent.Chart.chartUI;
				
						foreach (Command command in chartUI.Commands)
						{
							list.Add(command.ToString());
						}
					}
				}

				return new StandardValuesCollection(list);
			}
		}

		//used to update the ToolBar when command property changes we should only update the toolbar if it is used and passing us.
		[Browsable(true), RefreshProperties(RefreshProperties.All), DefaultValue(null),
		Editor(typeof(CommandUIItemCommandEditor), typeof(UITypeEditor)),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		SerializationVisibility(SerializationVisibility.Hidden),
		Description("The Command to execute")]
		public Command Command
		{
			get
			{
				return command;
			}
			set
			{
				// Reassigning the same command instance does nothing, so the toolbar is not
				// touched.
				if (command != value)
				{
					this.command = value;

					if (value != null)
					{
						this.commandName = command.ToString();

						// The toolbar is only updated when this item's collection belongs to the
						// toolbar settings and the toolbar is enabled.
						if (this.Collection != null &&
							((ICommandElement)this.Collection).Parent is ToolbarAttributes &&
							this.ChartUI.Toolbar.Enabled)
						{
							this.ChartUI.Toolbar.ChangeItemFromToolBar(this);
						}
					}
					else
					{
						if (this.Collection != null
							&& ((ICommandElement)this.Collection).Parent is ToolbarAttributes
							&& this.ChartUI.Toolbar.Enabled)
						{
							this.ChartUI.Toolbar.RemoveItemFromToolBar(this);
						}
						// Emptying the name keeps a later ValidateItem from linking the cleared
						// command again.
						this.commandName = string.Empty;
					}
				}
			}
		}

		#endregion // Properties

		#region Constructors

		/// <summary>
		/// CommandUIItem default constructor
		/// </summary>
		public CommandUIItem()
		{
		}

		/// <summary>
		/// CommandUIItem constructor
		/// </summary>
		/// <param name="commandName">Command name.</param>
		/// <param name="parameters">Command parameters</param>
		public CommandUIItem(string commandName, string parameters)
		{
			this.commandName = commandName;
			this.parameters = parameters;
		}

		#endregion //Constructors

		#region CommandUIItem Properties
		/// <summary>
		/// <para>Gets or sets the name of the command. You can also change the command object directly if you do not want to type in the name of a standard command.</para>
		/// </summary>
		[Browsable(false), Description("The name of the command which defines which command to execute")]
		[RefreshProperties(RefreshProperties.All)]
		public string CommandName
		{
			get
			{
				// While a command is linked, its name wins over the stored field. The field is
				// only reported when no command is linked.
				if( this.command != null )
					return this.Command.ToString();

				return this.commandName;
			}
			set
			{
				this.commandName = value;
				this.InvalidateCommandName();
			}
		}

		/// <summary>
		/// This method is necessary for the reset to be picked up when serializing
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false), Description("Gets information if CommandType property should be serialized.")]
		public new bool ShouldSerializeCommandName()
		{
			// Modified belongs to the whole collection, so once any item in it changes, every
			// item's name is serialized.
			return this.Modified;
		}

		/// <summary>
		/// Used by the designer and code serializer to reset command UI item name. 
		/// </summary>
		[Description("Resets the command name. Clears the command property."), Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public new void ResetCommandName()
		{
			// Only the field is cleared. While Command is set, CommandName still reports that
			// command's name.
			this.commandName = string.Empty;
		}

		/// <summary>
		/// <para> Gets or sets the parameters used when executing this command. For example: CommandType = Printing, and Parameters = WithDialog.</para>
		/// </summary>
		[Description("The command parameter(s) used to execute this command."), DefaultValue("")]
		public string Parameters
		{
			get
			{
				return this.parameters;
			}
			set
			{
				this.parameters = value;
				// Marks the owning collection, not just this item, as modified.
				this.Modified = true;
			}
		}

		// A generic tag that can be used for Cool Menu items or others as needed.
	    internal object Tag 
	    {
	        get { return this.tag; }
	        set { this.tag = value; }
	    }

		#endregion //CommandUIItem Properties

		#region Internal Properties

		#region Browsable(false)
		// These are only used to serialize so no need to be visible in the property grid, especially since no custom editors!
		internal bool Modified
		{
			get
			{
				// An item that is not in a collection always reads false, and assignments to it
				// are ignored.
				return this.Collection  != null && this.Collection.Modified;
			}
			set
			{
				if (this.Collection  != null)
					this.Collection.Modified = value;
			}
		}
		#endregion // Browsable(false)
		#endregion //Public Properties

		#region Public Methods
		/// <summary>
		/// Returns the command's name.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return this.CommandName;
		}
		#endregion //Public Methods

		#region Internal Methods

		internal override void OnAdded( )
		{
			base.OnAdded( );
			// If the chart is already initialized, this resolves the stored name right away.
			// Otherwise EndInit does it.
			this.ValidateItem();
		}

		internal override void OnRemove() 
		{
			// Runs before base.OnRemove so that the Command setter's toolbar removal check reads
			// the collection and its parent as they stand before removal.
			this.Command = null;
			base.OnRemove();
		}

		internal override void OnCommandMessage(CommandMessage msg, object source, object parameters)
		{
			base.OnCommandMessage(msg, source, parameters);
			switch (msg)
			{
				case CommandMessage.EndInit:
				{
					// Now that we know that our commands are defined we can check if we have a command name
					// and look up the matching command.
					this.ValidateItem();
					break;
				}
				case CommandMessage.CommandChangedType:
				{
					// Ignores changes to commands that are not linked to this item.
					if (source == this.Command)
					{
						//we should update the toolbar here since the command name of the command has changed and we might need the info from the toolbar.
						if (((ICommandElement)this.Collection).Parent is ToolbarAttributes && this.ChartUI.Toolbar.Enabled)
						{
							this.ChartUI.Toolbar.ChangeItemFromToolBar(this);
						}
					}
					break;
				}
			}
		}

		/// <summary>
		/// Validate the commandName and update the command based on the change.
		/// </summary>
		internal void InvalidateCommandName()
		{
			//we can't do much till we are initialized.  we'll do the validation when we get initialized
			if (!this.Initialized)
				return;
			
			// An empty name unlinks any command.
			if (this.commandName != string.Empty)
			{
				this.Command = this.ChartUI.commands.FindCommand(this.commandName);
			}
			else
			{
				this.Command = null;
			}

		}
		internal void ValidateItem()
		{
			//we can't do much till we are initialized.  we'll do the validation when we get initialized
			if (!this.Initialized)
				return;
			
			if (this.commandName != string.Empty)
			{
				// Assigning the field back through the property sends it through
				// InvalidateCommandName, which looks up and links the matching command.
				this.CommandName = this.commandName;
			}
		}
		#endregion //Internal Methods
	}
	#endregion // CommandUIItem
}
