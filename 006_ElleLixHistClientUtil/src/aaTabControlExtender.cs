#region Using Directives
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Security.Permissions;
#endregion

namespace ElleLix.HistClient.Util
{
/// <summary>
/// This class "extends" a TabControl by giving the ability to use owner drawn tabs so that
/// a themeing gradient effect can be implemented on the tabs
/// </summary>
	[	
	ProvideProperty("UserPainted", typeof(TabPage)),
	ProvideProperty("UserDrawnTabs", typeof(TabControl))
	]
	public class aaTabControlExtender : System.ComponentModel.Component, IExtenderProvider
	{
		// cached references to event handlers
		DrawItemEventHandler m_drawItemEventhandler;
		PaintEventHandler m_paintEventHandler;

		/// <summary>
		/// The UserDrawnTabs flag is shared by every extended component, so its getter returns the
		/// last value set for any component. UserPainted values are kept per component.
		/// </summary>
		bool m_userDrawnTabs = false;
		bool m_userPaintedTab = false;
		System.Collections.Hashtable m_userPaintedTabs = new System.Collections.Hashtable();
		#region Constructor

		/// <summary>
		/// The default constructor
		/// </summary>
		public aaTabControlExtender()
		{
			m_drawItemEventhandler = new DrawItemEventHandler(this.tabControl_DrawItem);

			m_paintEventHandler = new PaintEventHandler(this.tabPage_Paint);
		}

		#endregion

		#region Property - UserPainted Implementation

		/// <summary>
		/// This method sets whether the specified tab page is user painted
		/// </summary>
		/// <param name="component">The tab page to extend</param>
		/// <param name="bUserDrawn">True - will be user drawn</param>
		public void SetUserPainted(Component component, bool bUserDrawn)
		{
			// The flag is stored even when the theme is off or the component is not a TabPage.
			m_userPaintedTab = bUserDrawn;
			m_userPaintedTabs[component] = bUserDrawn;
			TabPage tp = component as TabPage;

			// Theme style only
			if ((tp != null) && aaThemeUtilities.ThemeEnabled)
			{
				if (m_userPaintedTab)
				{
					tp.Paint += this.m_paintEventHandler;
				}
				else
				{
					tp.Paint -= this.m_paintEventHandler;
				}

				tp.Invalidate();
			}
		}

		/// <summary>
		/// This property gets the user painted value
		/// </summary>
		/// <param name="component">The component to query to determine if it is user painted</param>
		/// <returns>The get_UserPainted value</returns>
		public bool GetUserPainted(Component component)
		{
			return m_userPaintedTabs.ContainsKey(component) && (bool)m_userPaintedTabs[component];
		}
		#endregion

		#region Property - UserDrawnTabs Interface Implementation
		/// <summary>
		/// This method sets whether the specified tab control uses owner drawn tabs
		/// </summary>
		/// <param name="component">The tab control to extend</param>
		/// <param name="userDrawnTabs">Determines whether or not to use owner drawn tabs or not</param>
		public void SetUserDrawnTabs(Component component, bool userDrawnTabs)
		{
			m_userDrawnTabs = userDrawnTabs;
			TabControl tc = component as TabControl;

			// Theme style only
			if ((tc != null) && aaThemeUtilities.ThemeEnabled)
			{
				if (m_userDrawnTabs)
				{
					// DrawItem is raised only in an owner-draw mode, so the mode is set with the
					// subscription.
					tc.DrawMode = TabDrawMode.OwnerDrawFixed;
					tc.DrawItem += this.m_drawItemEventhandler;
				}
				else
				{
					tc.DrawItem -= this.m_drawItemEventhandler;
					tc.DrawMode = TabDrawMode.Normal;
				}

				tc.Invalidate();
			}
		}

		/// <summary>
		/// This method gets whether owner drawn tabs are used
		/// </summary>
		/// <param name="component">The component to query</param>
		/// <returns>True if owner drawn tabs are used</returns>
		public bool GetUserDrawnTabs(Component component)
		{
			return m_userDrawnTabs;
		}
		#endregion

		#region Interface IExtenderProvider


		/// <summary>
		/// This method is called by the .NET component framework to determine if the specified 
		/// component can be extended - this control can extend it provided it is a tabcontrol or tabpage object
		/// </summary>
		/// <param name="component">The object to query to determine if it can be extended</param>
		/// <returns>True if it can be extended</returns>
		public bool CanExtend(object component)
		{
			// Must accept both types, because each of the two provided properties targets one of
			// them.
			return ((component is TabControl) || (component is TabPage));
		}

		#endregion

		#region Private methods
		private void tabControl_DrawItem(object sender, DrawItemEventArgs e)
		{
			TabControl tc = sender as TabControl;
			TabPage current_tab = tc.TabPages[e.Index];

			Rectangle tab_bounds = e.Bounds;

			using (Brush fillBrush = new SolidBrush(ElleLix.HistClient.Util.aaThemeUtilities.GetColor(ElleLix.CommonUI.ThemeColor.EUserInterfacePart.Tab)))
			{
				e.Graphics.FillRectangle(fillBrush, tab_bounds);
			}

			// An ImageIndex of -1 means the tab has no image. A bad index throws inside the try,
			// and the caption is then drawn in the unshifted bounds.
			if ((tc.ImageList != null) && (current_tab.ImageIndex != -1))
			{
				try
				{
					// draw the image to the left
					Image img = tc.ImageList.Images[current_tab.ImageIndex];
				
					// Centres the image vertically. Top 2, Bottom 22 and a 16 px image give y = 4.
					int y = ((tab_bounds.Top+tab_bounds.Bottom-img.Height)/2);
					int x = tab_bounds.X + 1;

					// handle offsets due to state change
					if (e.State != DrawItemState.Selected)
					{
						y -= 2;
					}
					else
					{
						x += 2;
					}

					e.Graphics.DrawImageUnscaled(img, x, y); 		

					// The caption starts 4 px past the image. With X 10, a selected tab (x 13) and
					// a 16 px image, shortenBy is 23 and the text starts at 33.
					int shortenBy = img.Width + 4 + x - tab_bounds.X;
					tab_bounds = new Rectangle(tab_bounds.X + shortenBy, y, tab_bounds.Width - shortenBy, tab_bounds.Height);
				}
				catch
				{}
			}
			else
			{
				// only required to translate the position if no image is going with the caption
				Font current_font = tc.Font;
				// Centres the caption. Bounds 80 px wide and text 50 px wide give an offset of 15.
				int strLength = (int) e.Graphics.MeasureString(current_tab.Text, current_font).Width;
				int strHeight = (int) current_font.GetHeight();

				// position the caption
				tab_bounds.Offset((e.Bounds.Width-strLength)/2, (e.Bounds.Height-strHeight)/2);
			}

			// Get the tabpage and caption text, then draw the text
			using (Brush fore_brush = new SolidBrush(current_tab.ForeColor))
			{
				e.Graphics.DrawString(current_tab.Text, tc.Font, fore_brush, tab_bounds);
			}
		}

		[UIPermission(SecurityAction.Assert, Unrestricted = true)]
		private void tabPage_Paint(object sender, PaintEventArgs e)
		{
			//Paints the tabpage background based on orientation of the container tabcontrol
			TabPage cur = sender as TabPage;
			// The page must sit in a TabControl, or the switch below fails on a null parent.
			TabControl tabControl = cur.Parent as TabControl;
			Color backStartColor = aaThemeUtilities.GetColor(ElleLix.CommonUI.ThemeColor.EUserInterfacePart.Tab);
			Color backEndColor = aaThemeUtilities.GetColor(ElleLix.CommonUI.ThemeColor.EUserInterfacePart.Tab2);
			LinearGradientMode gradientDirection = LinearGradientMode.Vertical;

			// Bottom and Right swap the two colours. Left and Right run the gradient horizontally.
			switch (tabControl.Alignment)
			{
				case TabAlignment.Bottom:  // gradient will flow right to left with color1 at the bottom
					backEndColor = aaThemeUtilities.GetColor(ElleLix.CommonUI.ThemeColor.EUserInterfacePart.Tab);
					backStartColor = aaThemeUtilities.GetColor(ElleLix.CommonUI.ThemeColor.EUserInterfacePart.Tab2);
					break;

				case TabAlignment.Left:  // gradient will flow from top to bottom with color1 to the left
					gradientDirection = LinearGradientMode.Horizontal;
					break;

				case TabAlignment.Right: // gradient will flow topdown with color1 to the right
					backEndColor = aaThemeUtilities.GetColor(ElleLix.CommonUI.ThemeColor.EUserInterfacePart.Tab);
					backStartColor = aaThemeUtilities.GetColor(ElleLix.CommonUI.ThemeColor.EUserInterfacePart.Tab2);
					gradientDirection = LinearGradientMode.Horizontal;
					break;

				case TabAlignment.Top:     // gradient will flow from left to right with color1 at the top
				default:
					break;
			}

			aaThemeUtilities.FillRectangle(
				e.Graphics, 
				new Rectangle(0, 0, cur.Width, cur.Height), 
				backStartColor, 
				backEndColor, 
				gradientDirection);
		}
		#endregion

	}
}
