using System;
using System.Collections;
using Dundas.Charting.WinControl.Commands;
using Dundas.Charting.WinControl.Design;

namespace Dundas.Charting.WinControl
{
	/// <summary>
	/// This collection holds a list of Commands for the Chart.  
	/// </summary>
	/// <example>
	/// If you create your own Commands you would add them to the 
	/// <see cref="Chart.CustomCommands">Chart.CustomCommands</see>.
	/// 
	/// <see cref="Chart.Commands">Chart.Commands</see> is the primary 
	/// collection of commands that is used in the Chart control.  When
	/// a command is added to this collection a menu item will be
	/// created for all commands that have the <see cref="Command.ShowInContextMenu">Command.ShowInContextMenu</see> 
	/// property set to true.
	/// </example>
	/// 
	/// <remarks>
	/// Command and CommandCollection are both based on the Visitor Pattern.
	/// </remarks>
	public class CommandCollection : CommandElementCollection, IList, ICollection, IEnumerable
	{

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent">The parent for the commands in this collection.</param>
		internal CommandCollection(ICommandElement parent) : base(parent)
		{
			
		}

		#region Indexers
		/// <summary>
		/// This indexer allows setting and getting Commands from the collection
		/// </summary>
		public Command this[int index]
		{
			get 
			{
				return( (Command)(this.List[index]) );
			}
			set
			{
				Command oldCommand = (Command)this.List[index];
				// Internal (registered) commands cannot be replaced by index; only user commands
				// can.
				if( oldCommand.IsInternalCmd )
				{
					throw new System.ApplicationException( 
						ChartUI.FormatString( "CommandCannotUpdated",
						oldCommand.CommandType.ToString() ) );				
				}

				// Goes through List so OnSet and OnSetComplete run and move the parent and chart
				// links to the new command.
				this.List[index] = value;
			}
		}
		#endregion

		#region Finding Commands
	
		/// <summary>
		/// Search the command collection for a specific command type or command ID.
		/// First search the commands that are part of this object and then the parents
		/// commands collections.
		/// 	
		/// </summary>
		/// <param name="type">Type of command to find.</param>
		/// <returns>Command or null if not found</returns>
		public Command FindCommand(ChartCommandType type)
		{
			return FindCommand( (int)type );
		}
		
		/// <summary>
		/// Search the command collection for a command that matches the specified ID.
		/// Serch the specified command collection first and then the parent commands
		/// 	
		/// </summary>
		/// <param name="id">Command ID.</param>
		/// <returns>Command or null if not found</returns>
		public Command FindCommand(int id)
		{
			// Search parent collections if current one has no success
			if( ((ICommandElement)this).Parent is Dundas.Charting.WinControl.Command )
			{
				// Lookups bubble up: a collection owned by a command that sits in another
				// collection restarts the search from the topmost collection, so the result may
				// lie outside this collection.
				Command parent = (Command) ((ICommandElement)this).Parent;
				if( parent.Collection != null )
					return ((CommandCollection)parent.Collection).FindCommand( id );
			}

			return FindCommandNoBubble( id );
		}

		/// <summary>
		/// Search the command collection for a command that matches the specified ID.
		/// Note that this method bypasses the bubbling up the collection hierarchy.
		/// </summary>
		/// <param name="id">Command ID.</param>
		/// <returns>Command or null if not found</returns>
		internal Command FindCommandNoBubble(int id)
		{
			// Go through all commands in this collection and see if this command is included.
			foreach (Command cmd in this)
			{
				// If command is found then return it
				if ( cmd.GetInternalCommandID() == id )
					return cmd;
			}

			// If still not found then check child collections (top-down search)
			foreach (Command cmd in this)
			{
				// If command is found with the associated command collection
				if ( cmd.SubCommands.Count > 0 )
				{
					// All direct children are checked before any subtree, so a match at this level
					// wins over a deeper one; among subtrees the first in collection order wins.
					Command resultCommand = cmd.SubCommands.FindCommandNoBubble( id );
					if( resultCommand != null )
						return resultCommand;
				}
			}

			// If nothing found then return null
			return null;
		}
		/// <summary>
		/// Search the command collection for a specific command.
		/// 	
		/// </summary>
		/// <param name="commandName">Name of the command to find.</param>
		/// <returns>Command or null if not found</returns>
		public Command FindCommand( string commandName )
		{
			// If command name is not specified
			if( commandName == null || commandName.Trim() == string.Empty )
				return null;

			Command cmd = null;
			// A name containing '_' is read as a numeric ID after the first underscore ("Cmd_12_3"
			// gives 12); otherwise the whole name is parsed case-insensitively as a
			// ChartCommandType.
			string[] idParts = commandName.Split('_');
            
			if( idParts.Length > 1 )
			{
				int commandId = 0;

				try
				{
					commandId = int.Parse( idParts[1].Trim() );
					cmd = this.FindCommand( commandId );
				}
				catch
				{
					// A non-numeric ID, or any exception from the search, gives null instead of an
					// exception.
					return null;
				}
			}
			else
			{
				// Get registered commands as chart command types
				ChartCommandType cmdType = ChartCommandType.UserDefined;
			
				try
				{
					cmdType = (ChartCommandType)Enum.Parse( typeof(ChartCommandType), idParts[0].Trim(), true );
					cmd = this.FindCommand( cmdType );
				}
				catch
				{
					return null;
				}
			}

			return cmd;
		}
		
		#endregion //Finding Commands

		#region Add Commands

		/// <summary>
		/// Add the specified command 
		/// </summary>
		/// <param name="value">Command to add</param>
		/// <returns>Command position in the collection.</returns>
		public int Add( Command value )
		{
			// CollectionBase.List returns this instance as IList, so this call reaches the
			// explicit IList.Add below with its merge and position rules.
			return this.List.Add( value );
		}

		int System.Collections.IList.Add( object value )
		{
            int index = -1;
			
			OnValidate( value );
			
			Command strictValue = (Command)value;
			// A user command without an ID whose type is already in this collection is merged into
			// the existing command by Assign; nothing is appended and the existing index is
			// returned.
			if( !strictValue.IsInternalCmd && strictValue.CommandID == 0 )
			{
				Command searchCmd = this.FindCommand( strictValue.CommandType );
				// FindCommand bubbles, so the IndexOf check limits merging to a match inside this
				// collection.
				if( searchCmd != null && this.IndexOf( searchCmd ) != -1 )
				{
					// Update data of an internally registered command with
					// user's command
					this[this.IndexOf(searchCmd)].Assign( strictValue );
					index = this.IndexOf(searchCmd);
				}
			}
			else
			{
				// Check for custom command positions
				if( !this.editModeActive &&
					strictValue.Index != -1 &&
					strictValue.Index < this.Count )
				{
					// Internal commands or commands with an ID are placed at their own Index when
					// it is inside the current range; -1, an index at or past Count, or edit mode
					// falls through to an append.
					this.Insert( strictValue.Index, strictValue );
					index = strictValue.Index;
				}
			}

			// -1 means neither a merge nor a positional insert happened.
			if( index == -1 ) 
				index = IList_Add( value );
			
			// Re-draw screen
			if ( strictValue.ParentCommand != null && !strictValue.Serializing )
			{
				// Adding a subcommand refreshes the state shown for its parent command, except
				// while the new command is serializing.
				strictValue.ParentCommand.UpdateUI( UpdateUIPart.State );
			}

			return index;
		}

		/// <summary>
		/// Same steps as CollectionBase's own IList.Add, which the explicit implementation hides;
		/// if OnInsertComplete throws, the element is taken out again and the exception rethrown.
		/// </summary>
		private int IList_Add(object value)//implements IList
		{
			OnValidate(value);
			OnInsert(InnerList.Count, value);
			int index = InnerList.Add(value);
			try 
			{
				OnInsertComplete(index, value);
			}
			catch (Exception) 
			{
				InnerList.RemoveAt(index);
				throw;
			}
			return index;
		}

		void System.Collections.IList.Insert( int index, object value )
		{
			Command strictValue = (Command)value;
			if( !strictValue.IsInternalCmd && strictValue.CommandID == 0 )
			{
				Command searchCmd = this.FindCommand( strictValue.CommandType );
				if( searchCmd != null && this.IndexOf( searchCmd ) != -1 )
				{
					// Update data of an internally registered command with
					// user's command
					this[this.IndexOf(searchCmd)].Assign( strictValue );
					// A merge changes no positions, so the renumbering below is skipped.
					return;
				}
				else
					IList_Insert( index, value );
			}
			else
				IList_Insert( index, value );
			
			// Elements after the inserted one get their index field set to their new position,
			// e.g. inserting at 2 into five commands renumbers positions 3 to 5.
			for( int i = index + 1; i < this.Count; i++ )
			{
				this[i].index = i;
			}
		}

		private void IList_Insert( int index, object value )
		{
			// index equal to Count is allowed and appends.
			if ( index < 0 ||
				index > InnerList.Count ) 
				throw new ArgumentOutOfRangeException("index");
			OnValidate(value);
			OnInsert(index, value);
			InnerList.Insert(index, value);
			try 
			{
				OnInsertComplete(index, value);
			}
			catch (Exception) 
			{
				InnerList.RemoveAt(index);
				throw;
			}
		}

		/// <summary>
		/// Search the collection for the specified command. 
		/// </summary>
		/// <param name="value">Command object to find.</param>
		/// <returns>Command index or -1 if not found.</returns>
		public int IndexOf( Command value )
		{
			return this.List.IndexOf( value );
		}

		/// <summary>
		/// Inserts a Command at the specified position in the collection.
		/// </summary>
		/// <param name="index">Index of insertion.</param>
		/// <param name="value">Command to add.</param>
		public void Insert( int index, Command value )
		{
			// Reaches the explicit IList.Insert above, so the same merge rule applies.
			this.List.Insert( index, value );
		}

		/// <summary>
		/// Removes a specific Command from the Chart.  Commands that are 
        /// not user defined cannot be removed.
		/// </summary>
		/// <param name="value">Command to remove.</param>
		public void Remove( Command value )
		{
			// Throws for commands whose CanRemove returns false.
			if( !value.CanRemove() )
			{
				throw new System.ApplicationException( 
					ChartUI.FormatString( "CommandCannotRemoved",
					value.CommandType.ToString() ) );	
			}

			this.List.Remove( value );
		}
		
		/// <summary>
		/// Determines if the collection contains a specific Command
		/// </summary>
		/// <param name="value">Command to check for in the collection.</param>
		/// <returns>Boolean variable indicating if the Command is in the collection.</returns>
		public bool Contains( Command value )
		{
			return this.List.Contains( value );
		}
		#endregion

		#region Updating UI
		/// <summary>
		/// Update UI in all commands
		/// </summary>
		public void UpdateUI()
		{
			foreach( Command cmd in this )
			{
				cmd.UpdateUI();
			}
		}
		#endregion //Updating UI

        #region Initialization

		/// <summary>
		/// Reset toolbar to default state
		/// </summary>
		internal void Reset()
		{
			// A copy is enumerated because Remove changes the collection; internal commands are
			// reset in place and all others are removed.
			ArrayList cmds = new ArrayList( (ICollection)this );
			
			foreach( Command cmd in cmds )
			{
				if( cmd.IsInternalCmd )
				{
					cmd.ResetCommand();
				}
				else
				{
					this.Remove( cmd );
				}
			}
		}

		/// <summary>
		/// Initializes the command collection with the default charting 
		/// commands.
		/// </summary>
		internal void Initialize()
		{
			// Add Predefined commands
			foreach(ChartCommandType type in CommandRegistry.DefaultCommands )
			{
				Command cmd = new Command( type );
				this.Add( cmd );
			}
            
            // Initialize "Save imge" command collection
			this.FindCommand( ChartCommandType.SaveImage );

			// The inserts above set Modified through OnInsertComplete; clearing it keeps a default
			// collection from counting as changed.
			this.Modified = false;
		}
		#endregion

		#region ShouldSerialize
		/// <summary>
		/// Serialize command collection
		/// </summary>
		internal bool ShouldSerialize()
		{
			foreach (Command cmd in this)
			{
				// Overwrite attributes values make
				// the attribute serializable call it's
				// ShouldSerialize method
				if( cmd.ShouldSerialize() )
				{
					// Stops at the first command that needs serializing; an empty collection gives
					// false.
					return true;
				}
			}
			return false;
		}
		#endregion

		#region General

		/// <summary>
		/// Get next available CommandID
		/// </summary>
		/// <returns>Available Command ID</returns>
		internal int GetNextCommandID()
		{
			// Collection is a child of command object
			if( ((ICommandElement)this).Parent != null &&
				((ICommandElement)this).Parent is Dundas.Charting.WinControl.Command )
			{
				// IDs are always allocated by the topmost collection, whose search covers every
				// subcommand, so an ID is unique across the whole tree.
				Command parentCmd = (Command) ((ICommandElement)this).Parent;
				if( parentCmd.Collection != null )
					return ((CommandCollection)parentCmd.Collection).GetNextCommandID();
			}

			// Collection is a parent collection

			int id = 0;
			// Returns the smallest free ID from 1, e.g. with 1, 2 and 4 taken it returns 3; throws
			// once an ID above 999 is found taken.
			while( this.FindCommand(++id) != null )
			{
				// Make sure that we don't go into an infinite loop
				if( id > 999 )
					throw new ApplicationException( ChartUI.FormatString( "CommandIDOverflow", new object[0] ) );
			}
			
			return id;
		}

		/// <summary>
		/// Called when Command index have changed
		/// and modify the Command collection.
		/// </summary>
		/// <param name="cmd">Command to move</param>
		internal void OnIndexChanged(Command cmd)
		{
            int oldIndex = this.IndexOf(cmd);
            
			if( oldIndex != cmd.Index)
			{
				// An index past the end is clamped to the last position and written back to the
				// command.
				if(cmd.Index > this.Count - 1)
				{
					// Assign index to the last command
					cmd.index = this.Count - 1;
				}

                // InnerList bypasses the collection hooks, so the moved command keeps its parent
                // and chart and Modified is not set.
                this.InnerList.RemoveAt(oldIndex);
                this.InnerList.Insert(cmd.index, cmd);
			}
		}


		/// <summary>
        /// When edit mode is active, changes made to items in the collection are not possible;
		/// instead the items must be marked as edited and when
		/// edit annotations form closed EndEdit is called to mark actucal
		/// items as edited.
		/// </summary>
		internal override void EndEdit()
		{
			// Writes each command's actual position into its index field after changes made while
			// edit mode was active.
			foreach( Command cmd in this )
			{
				// Get real command index
				int index = _IndexOf( cmd );
				
				// Reset real command index
				if( cmd.index != index )
				{
					cmd.index = index;
				}
			}
		}
		#endregion //General

		#region Overrides
		/// <summary>
		/// Performs additional custom processes after removing an element from the <see cref="CollectionBase"></see> instance.
		/// </summary>
		/// <param name="index">The zero-based index at which value can be found.</param>
		/// <param name="value">The value of the element to remove from index.</param>
		protected override void OnRemoveComplete(int index, object value)
		{
			base.OnRemoveComplete (index, value);
		}

		#endregion // Overrides
	}
}
