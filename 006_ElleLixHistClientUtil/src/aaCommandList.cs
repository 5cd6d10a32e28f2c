using System;
using System.Windows.Forms;
using System.Collections;
using System.Security.Permissions;

namespace ElleLix.HistClient.Util
{
	/// <summary>
	/// This code should make for clean, self maintaining code. 
	/// </summary>
	public class aaCommandList
	{
		/// <summary>
		/// Holds at most one command per toolbar button, and one per menu item among commands with
		/// no button; Add enforces this through Remove.
		/// </summary>
		ArrayList m_commandList;
		/// <summary>
		/// The same delegate instances are added and later removed, so unsubscribing matches.
		/// </summary>
		System.EventHandler m_menuItemClickEventHandler;
		System.EventHandler m_menuItemSelectEventHandler;

		/// <summary>
		/// Each toolbar is subscribed once, however many of its buttons are added.
		/// </summary>
		ArrayList m_toolBars;
		ToolBarButtonClickEventHandler m_toolBarButtonClickEventHandler;

		private StatusBarPanel m_statusBarPanel;

		public aaCommandList()
		{
			m_commandList = new ArrayList();
			m_menuItemClickEventHandler = new EventHandler(MenuItem_Click);
			m_menuItemSelectEventHandler = new EventHandler(MenuItem_Select);

			m_toolBars = new ArrayList();
			m_toolBarButtonClickEventHandler = new ToolBarButtonClickEventHandler(toolBar_ButtonClick);
		}

		public ArrayList CommandList()
		{
			return m_commandList;
		}


		[UIPermission(SecurityAction.Assert, Unrestricted = true), 
		PermissionSet(SecurityAction.Demand, Name = "Execution")]
		public void Add(aaCommand command)
		{
			if(null == command)
			{
				throw(new ArgumentNullException("command"));
			}

			// Remove this command by unregistering the event handler if it exists.
			Remove(command);

			// Set the event handler for the corresponding command.
			command.MenuItem.Click += m_menuItemClickEventHandler;
			command.MenuItem.Select += m_menuItemSelectEventHandler;

			// Set the event handler for the corresponding toolbar button.
			if(null != command.ToolBarButton)
			{
				// The button must already belong to a toolbar. A null Parent fails at the
				// subscription below.
				ToolBar tb = command.ToolBarButton.Parent;
				if(!m_toolBars.Contains(tb))
				{
					m_toolBars.Add(tb);
					tb.ButtonClick += m_toolBarButtonClickEventHandler;
				}

				// Set the tool tip for this toolbar button.
				command.ToolBarButton.ToolTipText = command.Tip;
			}

			// Add this command to our collection of managed commands.
			m_commandList.Add(command);

			// Ensure the toolbar button is enabled/disabled.
			if(command.ToolBarButton != null)
			{
				// Brings the button in line with the menu item's current state right away.
				command.ToolBarButton.Enabled = command.MenuItem.Enabled;
				command.ToolBarButton.Pushed = command.MenuItem.Checked;
			}
		}

		private void Remove(aaCommand command)
		{
			ArrayList temp = new ArrayList();

			// Walk the list of valid commands as this "test" command will more often 
			// then not be in the list. First walk the list of valid commands.
			foreach(aaCommand c in m_commandList)
			{
				// A command is replaced if it uses the same button, or if it has no button and
				// uses the same menu item.
				if(c.ToolBarButton==command.ToolBarButton && c.ToolBarButton!=null)
				{
					temp.Add(c);
				}
				else if(c.MenuItem==command.MenuItem && c.ToolBarButton==null)
				{
					temp.Add(c);
				}
			}

			// Walk the list of commands that need to be removed
			foreach(aaCommand c in temp)
			{
				// Remove the menu item event handlers if they are in place.
				c.MenuItem.Select -= m_menuItemSelectEventHandler;
				c.MenuItem.Click -= m_menuItemClickEventHandler;

				// Remove this command from our collection of managed commands.
				m_commandList.Remove(c);
			}
		}

		public void RemoveAll()
		{
			// Walk the list of managed command that need to be removed
			while(m_commandList.Count>0)
			{
				// The first command always matches itself in Remove, so each pass shrinks the list
				// and the loop ends.
				Remove((aaCommand)m_commandList[0]);
			}
		}

		public void UpdateAll()
		{
			foreach(aaCommand command in m_commandList)
			{
				// Ensure the toolbar button is enabled/disabled.
				if(command.ToolBarButton != null)
				{
					command.ToolBarButton.Enabled = command.MenuItem.Enabled;
					command.ToolBarButton.Pushed = command.MenuItem.Checked;
				}
			}
		}

		public StatusBarPanel StatusBarPanel
		{
			get
			{
				return(m_statusBarPanel);
			}


			set
			{
				m_statusBarPanel = value;
			}

		}

		private void MenuItem_Click(object sender, System.EventArgs e)
		{
			// Walk the list and update every command that uses this menu item.
			foreach(aaCommand command in m_commandList)
			{
				// A menu item may back several commands, and every one of them is synced.
				if(command.MenuItem.Equals(sender))
				{
					if(command.ToolBarButton != null)
					{
						// Ensure the toolbar button is enabled/disabled.
						command.ToolBarButton.Enabled = command.MenuItem.Enabled;
						command.ToolBarButton.Pushed = command.MenuItem.Checked;
					}
				}
			}
		}

		private void toolBar_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
		{
			// Walk the list and find the active command.
			foreach(aaCommand command in m_commandList)
			{
				// Only the first matching command runs. PerformClick also raises MenuItem_Click,
				// and the button is synced again afterwards.
				if(e.Button.Equals(command.ToolBarButton))
				{
					// Execute the corresponding menuitem.
					command.MenuItem.PerformClick();

					// Ensure the toolbar button is enabled/disabled.
					command.ToolBarButton.Enabled = command.MenuItem.Enabled;
					command.ToolBarButton.Pushed = command.MenuItem.Checked;

					return;
				}
			}
		}

		private void MenuItem_Select(object sender, System.EventArgs e)
		{
			// Update the state of the status bar.
			if(StatusBarPanel != null)
			{
				// Walk the list and find the active command.
				foreach(aaCommand command in m_commandList)
				{
					// The tip of the first command using this menu item is shown.
					if(command.MenuItem.Equals(sender))
					{
						// Set the status bar to the current command tip.
						StatusBarPanel.Text = command.Tip;
						return;
					}
				}
			}
		}
	}
}
