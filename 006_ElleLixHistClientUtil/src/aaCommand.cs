using System.Windows.Forms;
using System.Diagnostics;

namespace ElleLix.HistClient.Util
{
	/// <summary>
	/// aaCommand is a class used with command lists to to keep track of menuitems and the 
	/// toolbar buttons
	/// </summary>
	public class aaCommand
	{
		MenuItem m_menuItem;
		ToolBarButton m_toolBarButton;
		string m_tip;

		/// <summary>
		/// This constructor is used with command lists to to keep track of menuitems and the 
		/// toolbar buttons
		/// </summary>
		/// <param name="menuItem">The main menu item object</param>
		/// <param name="toolBarButton">The toolbar button that corresponds to the main menu 
		/// object</param>
		/// <param name="tip">They tooltip and status bar text to show when this command 
		/// is hovered over</param>
		public aaCommand(MenuItem menuItem, ToolBarButton toolBarButton, string tip)
		{
			// Trace.Assert reports a failure but does not stop construction.
			Trace.Assert(null!=menuItem,"menuItem cannot be null","aaCommand constructor");
			Trace.Assert(null!=tip,"Tip cannot be null","aaCommand constructor");

			m_menuItem = menuItem;
			// A null button makes this a menu-only command, which aaCommandList matches by its
			// menu item.
			m_toolBarButton = toolBarButton;
			m_tip = tip;
		}

		/// <summary>
		/// Tip gets the tooltip and statusbar text to show when this command is hovered over
		/// </summary>
		public string Tip
		{
			get
			{
				return(m_tip);
			}
		}

		/// <summary>
		/// MenuItem gets the main menu item object associated with this command
		/// </summary>
		public MenuItem MenuItem
		{
			get
			{
				return(m_menuItem);
			}
		}

		/// <summary>
		/// ToolBarButton gets the toolbar button associated with this command
		/// </summary>
		public ToolBarButton ToolBarButton
		{
			get
			{
				return(m_toolBarButton);
			}
		}
	}
}
