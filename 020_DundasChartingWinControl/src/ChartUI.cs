/*
 * Connects a chart to its command system. It owns the command collection, toolbar, context menu
 * and series formula registry, and it creates the shared UI parts (image list, tooltip, menu
 * organizer) inside one component container. Command messages go to the commands first, then the
 * toolbar, then the context menu, and assigning Chart passes the chart picture down to the same
 * three elements. Between BeginInit and EndInit, toolbar layout is suspended and control bindings
 * stored by SetCommand are held back until EndInit attaches them. Mouse-down handling sends right
 * clicks to the context menu and left clicks to a command waiting for a click, and it swaps the
 * cursor around that wait.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;
using System.Security.Permissions;
using System.Runtime.CompilerServices;

namespace Dundas.Charting.WinControl
{
	// Command system classes

	/// <summary>
	/// Central portal into command system
	/// </summary>
	/// <remarks>
	/// Chart object uses this object to route commands and propagate UI state.
	/// </remarks>
	public class ChartUI : ICommandElement, IDisposable
	{
		/// <summary>
		/// Forms part of the manifest resource name built in the static constructor: namespace +
		/// "." + ResourcePath + "Strings", which gives
		/// "Dundas.Charting.WinControl.SourceCode.Commands.Strings".
		/// </summary>
		internal const string ResourcePath = "SourceCode.Commands.";
		internal System.Windows.Forms.ToolTip toolTip;

		
		/// <summary>
		/// Owns imageList, toolTip and coolMenuOrganizer, so disposing it in OnDispose disposes all
		/// three together.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private ChartPicture chart;
		private ChartImage chartImage;
		private Dundas.Charting.WinControl.Commands.CommandRegistry commandRegistry;
		/// <summary>
		/// Maps an image name to its index in imageList; case-insensitive keys, so "Zoom" and
		/// "zoom" share one slot.
		/// </summary>
		private System.Collections.Hashtable imageIndexes = System.Collections.Specialized.CollectionsUtil.CreateCaseInsensitiveHashtable();
		private static System.Resources.ResourceManager stringsRes;

		/// <summary>
		/// Maps an external Button, ToolBarButton or MenuItem to its CommandUI binding; filled and
		/// emptied by SetCommand.
		/// </summary>
		private System.Collections.Hashtable commandUITable = new System.Collections.Hashtable();

		private System.Windows.Forms.ImageList imageList;
		internal Dundas.Charting.WinControl.ToolBox.CoolMenuOrganizer coolMenuOrganizer;
		internal HitTestResult selectedChartObject = new HitTestResult();
		/// <summary>
		/// Starts as empty args with no buttons, so Mouse returns a usable value before the first
		/// click.
		/// </summary>
		internal System.Windows.Forms.MouseEventArgs mouseCapture = new System.Windows.Forms.MouseEventArgs(MouseButtons.None, 0, 0, 0, 0);
		private System.Windows.Forms.ContextMenu toolbarMenu;
		/// <summary>
		/// Set by SetCommandWaitMouse; consumed and cleared by the next left or right mouse down in
		/// ChartMouseDown.
		/// </summary>
		internal Dundas.Charting.WinControl.Commands.CommandWaitMouse commandWaitMouse;
		/// <summary>
		/// True only between SetCursor and the next RestoreCursor, so RestoreCursor does nothing
		/// otherwise.
		/// </summary>
		private bool cursorChanged;
		private System.Windows.Forms.Cursor saveCursor = System.Windows.Forms.Cursors.Arrow;

		/// <summary>
		/// False only between BeginInit and EndInit; IsInitializeStage and IsDesignMode treat false
		/// as initializing.
		/// </summary>
		internal bool initialized = true;

		/// <summary>
		/// Commands of UI.
		/// </summary>
		internal CommandCollection commands;
		private ContextMenuAttributes contextMenu;
		private ToolbarAttributes toolbar;
		private System.Collections.Hashtable toggledGroupIDs = new System.Collections.Hashtable();

		internal SeriesFormulaRegistry SeriesFormulaRegistry;

		static ChartUI()
		{
			// Create the string resources manager (duplicated to ensure the work no matter how this class is used.)
			stringsRes = new ResourceManager(typeof(ChartUI).Namespace + "." + ResourcePath + "Strings", Assembly.GetExecutingAssembly());
		}
		/// <summary>
		/// Default constructor
		/// </summary>
		public ChartUI() 
		{
			// The command collection, context menu and toolbar are created here, before any chart
			// is assigned, because the Chart setter dereferences all three.
			components = new System.ComponentModel.Container();

			imageList = new System.Windows.Forms.ImageList(components);
			toolTip = new System.Windows.Forms.ToolTip(components);
			coolMenuOrganizer = new Dundas.Charting.WinControl.ToolBox.CoolMenuOrganizer();
			components.Add(coolMenuOrganizer);
			coolMenuOrganizer.ImageList = imageList;
			
			commands = new CommandCollection( this );
			commands.Initialize();
	
			contextMenu = new ContextMenuAttributes(this);
			toolbar = new ToolbarAttributes(this);
			SeriesFormulaRegistry = new SeriesFormulaRegistry(this);
		}


		/// <summary>
		/// this() runs first, so the elements that receive the chart picture already exist when the
		/// Chart setter forwards it.
		/// </summary>
		internal ChartUI(ChartPicture chartPicture) : this()
		{
			this.Chart = chartPicture; // this is needed because the ChartImage service relies on it!
		}


		/// <summary>
		/// Hittest result.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Description("Gets the HitTestResult from last mouse click.")]
		internal HitTestResult SelectedChartObject
		{
			get {return selectedChartObject;}
		}

		/// <summary>
		/// Context menu attributes.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Description("Chart context menu object.")]
		[TypeConverter(typeof(Dundas.Charting.WinControl.Design.LegendConverter))]
		public ContextMenuAttributes ContextMenu
		{
			get {return contextMenu;}
			[PermissionSet(SecurityAction.Demand, Name="Execution"), UIPermission(SecurityAction.Assert, Window=UIPermissionWindow.AllWindows)]
			set {
				// A null value is ignored and the previous menu is kept; a new value is
				// re-parented to this object and given the current chart.
				if (value != null)
				{
					contextMenu = value;
					((ICommandElement)contextMenu).Parent = this;
					((ICommandElement)contextMenu).Chart = Chart;
				}
			}
		}

		/// <summary>
		/// Toolbar properties.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Description("Toolbar properties.")]
		[TypeConverter(typeof(Dundas.Charting.WinControl.Design.LegendConverter))]
		public ToolbarAttributes Toolbar
		{
			get {return toolbar;}
			[PermissionSet(SecurityAction.Demand, Name="Execution"), UIPermission(SecurityAction.Assert, Window=UIPermissionWindow.AllWindows)]
			set {
				// Same null rule as ContextMenu: a null is ignored, and a new toolbar is
				// re-parented and given the current chart.
				if (value != null)
				{
					toolbar = value;
					((ICommandElement)toolbar).Parent = this;
					((ICommandElement)toolbar).Chart = Chart;
				}
			}
		}

		/// <summary>
		/// Collection of commands.
		/// </summary>
		[Editor(typeof(CommandElementCollectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Description("Collection with Commands.")]
		public CommandCollection Commands
		{
			get
			{
				// While the control is serializing, a fresh collection is returned that holds only
				// commands whose ShouldSerialize is true, so unchanged commands are not written
				// out; otherwise the live collection is returned.
				if (initialized && this.ChartControl != null && this.ChartControl.serializing)
				{
					CommandCollection cc = new CommandCollection(null);
					cc.Serializing = true;
					foreach (Command command in commands)
						if (command.ShouldSerialize())
							cc.Add(command);
					return cc;
				}
				else
					return commands;
			}
		}
		/// <summary>
		/// Determines whether the command collection should be serialized.
		/// </summary>
		/// <returns>Returns true if there is a command to serialize.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public bool ShouldSerializeCommands()
		{
			return commands.ShouldSerialize();
		}

		/// <summary>
		/// Resets the command collection to the default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public void ResetCommands()
		{
			// Resets only when the collection reports something to serialize.
			if(ShouldSerializeCommands())
			{
				commands.Reset();
			}
		}

		internal static System.Resources.ResourceManager StringRes
		{
			get {return stringsRes;}
		}
		


		internal ChartPicture Chart
		{
			get
			{
				return ((ICommandElement)this).Chart;
			}
			set
			{
				((ICommandElement)this).Chart = value;
			}
		}

		internal System.ComponentModel.Design.ServiceContainer Services
		{
			// Requires ChartControl, and therefore a chart picture, to be set; there is no null
			// check here.
			get {return ChartControl.serviceContainer;}
		}

		internal Dundas.Charting.WinControl.Chart ChartControl
		{
			// Null until a chart picture is assigned; the control is reached through the picture's
			// common object.
			get {return Chart != null ? Chart.common.Chart : null;}
		}

		

		internal ChartImage ChartImage
		{
			get
			{
				// Looked up lazily and cached once found; a null lookup result is not cached, so
				// it is retried on the next access.
				if (chartImage == null)
					chartImage = (ChartImage) Services.GetService(typeof(ChartImage));
				return chartImage;
			}
		}

		/// <summary>
		/// Registry of commands.
		/// </summary>
		internal Dundas.Charting.WinControl.Commands.CommandRegistry Registry
		{
			get {return commandRegistry;}
		}



		internal MouseEventArgs Mouse 
		{
			get {return mouseCapture;}
		}

		internal ImageList ImageList
		{
			get {return imageList;}
		}

		internal ContextMenu ToolBarMenu
		{
			get
			{
				if (toolbarMenu == null)
					toolbarMenu = new ContextMenu();
				return toolbarMenu;
			}
		}

		/// <summary>
		/// Detaches the organizer from every item and disposes the menu, so the next ToolBarMenu
		/// access builds a fresh empty one. RevertContextMenu creates the menu if needed, so
		/// toolbarMenu is non-null when Dispose is called.
		/// </summary>
		internal void PrepareContextMenu()
		{
			RevertContextMenu();
			toolbarMenu.Dispose();
			toolbarMenu = null;
		}

		internal void RevertContextMenu()
		{
			foreach (MenuItem mi in ToolBarMenu.MenuItems)
				coolMenuOrganizer.DetachMenu(mi, true);
		}

		// Utility functions ----------
		internal static string FormatString(string resourceString, params object[] args)
		{
			string s = StringRes.GetString(resourceString);
			// Literal backslash-n pairs in the resource become real newlines before formatting,
			// e.g. "A\\n{0}" with "x" yields "A", a newline, then "x".
			return String.Format(s.Replace("\\n", "\n"), args);
		}

		internal static string GetStringResource(string resourceName)
		{
			// A missing key or any exception from the resource manager yields String.Empty instead
			// of null.
			try
			{
				string s = StringRes.GetString(resourceName);
				if (s != null)
					return s;
			}
			catch
			{
			}
			return String.Empty;
		}
		// Events -----------

		internal void OnCommandFiring(CommandFiringArgs e)
		{
			// Raised on the control only when a chart control is reachable; otherwise the event is
			// dropped.
			if (this.ChartControl != null)
				this.ChartControl.OnCommandFiring(e);
		}

		internal void OnCommandFired(CommandFiredArgs e)
		{
			if (this.ChartControl != null)
				this.ChartControl.OnCommandFired(e);
		}



		/// <summary>
		/// Called to propagate event through out the chart and its command elements
		/// </summary>
		/// <param name="message">Event message</param>
		/// <param name="source">Source of message (typically, 'this')</param>
		/// <param name="parameters">Event-specific parameters</param>
		internal void SendCommandMessage(CommandMessage message, object source, object parameters)
		{
			// The message reaches elements in a fixed order: commands, then toolbar, then context
			// menu.
			commands.OnCommandMessage(message, source, parameters);
			toolbar.OnCommandMessage(message, source, parameters);
			contextMenu.OnCommandMessage(message, source, parameters);
		}

		internal void Invalidate()
		{
		}

		/// <summary>
		/// Gets or (if necessary) adds the command's image to the collection of available images.
		/// </summary>
		/// <param name="cmd">Command</param>
		/// <returns>Index into image list corresponding to the command's image</returns>
		internal int GetImageID(Command cmd)
		{
			// Example: if the list already holds 3 images, a new name "Zoom" appends its image at
			// index 3 and caches 3; a later call for "zoom" returns 3 from the cache. A command
			// with no image returns -1 and is not cached, so its GetImage is asked again on the
			// next call.
			string strKey = cmd.GetImageName();
			if (imageIndexes.Contains(strKey))
				return (int)imageIndexes[strKey];
			System.Drawing.Image img = cmd.GetImage();
			if (img != null)
			{
				imageList.Images.Add(img);
				imageIndexes.Add(strKey, (imageList.Images.Count-1));
				return imageList.Images.Count-1;
			}
			return -1;
		}

		/// <summary>
		/// Replaces a cached command image
		/// </summary>
		/// <param name="cmd">Command whose image is to be replaced</param>
		internal void UpdateImage(Command cmd)
		{
			// Acts only on names already cached. A new image replaces the old one at the same
			// index, so existing references stay valid. A null image drops the mapping but leaves
			// the old image in the list, and a later GetImageID appends a new one.
			string strKey = cmd.GetImageName();
			int imgID = -1;
			if (imageIndexes.Contains(strKey))
			{
				imgID = (int)imageIndexes[strKey];
				System.Drawing.Image img = cmd.GetImage();
				if (img != null)
					imageList.Images[imgID] = img;
				else
					imageIndexes.Remove(strKey);
			}
		}


		// Handles mouse for commands which require mouse input
		[PermissionSet(SecurityAction.Demand, Name="Execution"), UIPermission(SecurityAction.Assert, Window=UIPermissionWindow.AllWindows)]
		internal void ChartMouseDown(object sender, MouseEventArgs e, ref bool handled)
		{
			// Requires an attached chart control. Each mouse down refreshes the hit-test result
			// and the stored mouse args before any command sees them.
			if (!this.ChartControl.Focused)
				this.ChartControl.Focus();

			this.selectedChartObject = this.ChartControl.HitTest(e.X, e.Y);
			mouseCapture = e;

			// Deploy context menu (if any) on right-mouse down
			if (e.Button == System.Windows.Forms.MouseButtons.Right && this.Chart.Annotations.placingAnnotation == null)
			{
				// Check if there's a command waiting for mouse clicks
				if (commandWaitMouse != null)
				{
					commandWaitMouse = null;
					RestoreCursor();
				}

				// Deploy the context menu if the object is not the toolbar
				if (this.selectedChartObject.Object != this.Toolbar)
					ContextMenu.DeployContextMenu();
			}

			// Check if a command is waiting for a mouse click
			if (e.Button == System.Windows.Forms.MouseButtons.Left && commandWaitMouse != null)
			{
				// Issue the command and clear the "wait" status
				this.RestoreCursor();
				// The command's mouse-done state is cleared before Execute; the wait object is
				// read after Execute for its type and cleared last.
				this.commandWaitMouse.Command.SetMouseDoneOff();
				commandWaitMouse.Execute(selectedChartObject);
		
				// Only text and callout annotation commands report the click as handled to the
				// caller.
				if (this.commandWaitMouse.Command.CommandType == ChartCommandType.AddTextAnnotation || this.commandWaitMouse.Command.CommandType == ChartCommandType.AddCalloutAnnotation)
				{
					handled = true;
				}

				//At the end of processing command we need to nullify the commandWaitMouse
				commandWaitMouse = null;
			}
		}



		internal void SetCommandWaitMouse(Command cmd, string parameters)
		{
			// Replaces any pending wait command; the cross cursor signals that the next left click
			// goes to the command.
			commandWaitMouse = new Dundas.Charting.WinControl.Commands.CommandWaitMouse(cmd, parameters);
			SetCursor(System.Windows.Forms.Cursors.Cross);
		}


		internal void SetCursor(Cursor cursor)
		{
			cursorChanged = true;
			// Saves the control's default cursor, not the current one, so RestoreCursor always
			// returns to the default even after repeated SetCursor calls.
			saveCursor = this.ChartControl.defaultCursor;
			this.ChartControl.Cursor = cursor;
		}


		internal void RestoreCursor()
		{
			if (cursorChanged)
			{
				cursorChanged = false;
				this.ChartControl.Cursor = saveCursor;
			}
		}


		internal void BeginInit()
		{
			// Nested calls do nothing because there is no counter, so the first EndInit ends
			// initialization.
			if (initialized)
			{
				initialized = false;
				Toolbar.coolBarDock.SuspendLayout();
				SendCommandMessage(CommandMessage.BeginInit, this, null);
			}
		}


		internal void EndInit()
		{
			if (!initialized)
			{
				initialized = true;
				// Order matters: elements get EndInit, commands refresh their state, bindings
				// deferred by SetCommand are attached, and only then is toolbar layout resumed
				// (without forcing a layout pass).
				SendCommandMessage(CommandMessage.EndInit, this, null);
				OnChartInvalidated();
				DoAttachUI();
				Toolbar.coolBarDock.ResumeLayout(false);
			}
		}

		internal bool IsInitializeStage()
		{
			// True between BeginInit and EndInit, or while the chart control is serializing.
			return (!initialized || (this.Chart != null && this.ChartControl.serializing));
		}

		internal bool IsDesignMode()
		{
			return (!initialized || (this.Chart != null && this.ChartControl.IsDesignMode()));
		}


		internal void OnChartInvalidated()
		{
			// Note: don't pay attention to this during serialization
			if (this.ChartControl.serializing == false)
			{
				// Each command refreshes its state; this is skipped during serialization.
				foreach (Command cmd in commands)
					cmd.ChartInvalidated();
			}
		}



		/// <summary>
		/// Depth-first search: an enabled command whose shortcut equals keyData runs with the
		/// item's parameters; otherwise its sub-commands are searched. A disabled command's
		/// sub-commands are still searched.
		/// </summary>
		bool ProcessCmdKey(Command cmd, Keys keyData, string parameters)
		{
			if (cmd.Enabled && cmd.Shortcut2Keys() == keyData)
			{
				cmd.Execute(null, parameters);
				return true;
			}
			if (cmd.SubCommands.Count > 0)
				foreach (Command subCommand in cmd.SubCommands)
					if (ProcessCmdKey(subCommand, keyData, parameters))
						return true;
			return false;
		}

		internal bool ProcessCmdKey(Keys keyData)
		{
			// Adds the modifiers held right now; for example, S pressed with Ctrl held becomes
			// Keys.S | Keys.Control before comparison. Only toolbar item commands and their
			// sub-commands are searched, and the first match wins.
			keyData |= Control.ModifierKeys;
			foreach (CommandUIItem cui in Toolbar.Items)
				if (ProcessCmdKey(cui.Command, keyData, cui.Parameters))
					return true;
			return false;
		}

		[Category("Chart")]
		[Description("Setup chart command.")]
		internal CommandUI GetCommand(System.ComponentModel.Component control)
		{
			// An unbound control gets a new CommandUI that is not stored in the table, so changes
			// made to it are not kept.
			CommandUI cui = (CommandUI)commandUITable[control];
			if (cui == null)
				return new CommandUI(this);
			return cui;
		}

		internal void SetCommand(System.ComponentModel.Component control, CommandUI p)
		{
			// A null binding or an empty command name removes an existing binding after detaching
			// it. Otherwise the name must exist, unless initializing. The binding is then attached
			// now, or later by EndInit.
			if (p == null || p.CommandName == String.Empty)
			{
				if (commandUITable.ContainsKey(control))
				{
					GetCommand(control).Detach();
					commandUITable.Remove(control);
				}
			}
			else
			{
				// Keeps an earlier back-reference if one is already set.
				if (p.backupChartUI == null)
					p.backupChartUI = this;
				if (!IsInitializeStage() && this.Commands.FindCommand(p.CommandName) == null)
					throw new ArgumentException("Cannot find Command " + p.CommandName);
				commandUITable[control] = p;
				if (!IsInitializeStage())
					p.Attach(this, control);
			}
		}


		internal bool CanExtend(object target)
		{
			// Only buttons, toolbar buttons and menu items can be bound to commands.
			return (target is Button || target is ToolBarButton || target is MenuItem);
		}

		internal bool ShouldSerializeCommand(System.ComponentModel.Component control)
		{
			return GetCommand(control).CommandName != String.Empty;
		}

		internal void ResetCommand(System.ComponentModel.Component control)
		{
			GetCommand(control).CommandName = String.Empty;
		}


		private void DoAttachUI()
		{
			// Skips bindings that are already attached, so calling it again does not attach a
			// binding twice.
			foreach (System.Collections.DictionaryEntry de in commandUITable)
			{
				CommandUI cui = (CommandUI)de.Value;
				if (!cui.Attached)
					cui.Attach(this, (System.ComponentModel.Component) de.Key);
			}
		}


		void DoDetachUI()
		{
			foreach (System.Collections.DictionaryEntry de in commandUITable)
			{
				CommandUI cui = (CommandUI)de.Value;
				cui.Detach();
			}
		}



		#region ICommandElement interface implementation
		/// <summary>
		/// The UI object is the root of the command element tree; it has no parent, and assigning
		/// one is ignored.
		/// </summary>
		ICommandElement ICommandElement.Parent
		{
			get {return null;}
			set {}
		}


		ChartPicture ICommandElement.Chart
		{
			get {return chart;}
			set 
			{
				// Forwards the chart picture to commands, toolbar and context menu; the
				// ChartPicture constructor relies on this.
				chart = value;
				((ICommandElement)commands).Chart = value;
				((ICommandElement)toolbar).Chart = value;
				((ICommandElement)contextMenu).Chart = value;
			}
		}
		#endregion

		
		#region IDisposable interface implementation
		/// <summary>
		/// Public implementation of Dispose pattern callable by consumers.
		/// </summary>
		public void Dispose()
		{
			Dispose( true );
			GC.SuppressFinalize( this );
		}
			
		/// <summary>
		/// Protected implementation of Dispose pattern.
		/// </summary>
		protected virtual void Dispose( bool disposing )
		{
			// Later calls are no-ops. OnDispose runs only when called with disposing true, not
			// from a finalizer path.
			if( !this.disposed )
			{
				if( disposing )
				{
					OnDispose();
				}
			}
			this.disposed = true;
		}

		internal virtual void OnDispose()
		{
			// Disposes the image list, tooltip and menu organizer added to the container in the
			// constructor.
			components.Dispose();
		}
		#endregion

		
		/// <summary>
		/// Flag identifying if this instance has been disposed or not.
		/// </summary>
		internal protected bool disposed = false;


	}
}
