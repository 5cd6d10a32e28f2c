using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using System.Resources;

using ArchestraEditorFramework;


namespace ArchestraEditorFramework
{
	/// <summary>
	/// aaSecurityClassificationGroupIcon shows the combined security classification of the
	/// aaSecurityClassificationIcon controls grouped with it and lets the user set them all at once.
    /// </summary>
	public class aaSecurityClassificationGroupIcon : System.Windows.Forms.PictureBox, IaaControl
	{
		private System.ComponentModel.IContainer components;
		protected aaBaseEditorForm m_ParentForm;
		private System.Windows.Forms.ContextMenu scMenu;
		protected aaSecurityClassificationGroupIcon m_SecurityGroupOwner;
		protected bool m_bSettingSecurityState;
		private System.Windows.Forms.MenuItem miSelection;
		private int m_CurrentSecurityClassification;
		private int m_itemHeight;
		private System.Windows.Forms.ImageList m_SecurityImageList;
		private System.Windows.Forms.ImageList m_SecurityReadOnlyImageList;

		// control style
		[
		Category("Archestra"),
		DefaultValue(E_AACONTROLSTYLE.aaCsDESIGN | E_AACONTROLSTYLE.aaCsDYNAMIC | E_AACONTROLSTYLE.aaCsRUNTIME)
		]
		public E_AACONTROLSTYLE ControlStyle
		{
			get
			{
				return m_eControlStyle;
			}
			set
			{
				m_eControlStyle = value;
			}
		}
		protected E_AACONTROLSTYLE m_eControlStyle = E_AACONTROLSTYLE.aaCsDESIGN | E_AACONTROLSTYLE.aaCsDYNAMIC | E_AACONTROLSTYLE.aaCsRUNTIME;

		// IaaControl events
		[Category("Archestra")] public event InitializedEventHandler Initialized;
		[Category("Archestra")] public event DataChangedEventHandler DataChanged;
		[Category("Archestra")] public event AppliedEventHandler Applied;

		/// <summary>
		/// Raises initialize event.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		protected void OnInitialized(System.EventArgs e)
		{
			if (Initialized != null)
				Initialized(this, e);
		}

		/// <summary>
		/// Raises datachange event.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		protected void OnDataChanged(DataChangeEventArgs e)
		{
			if (DataChanged != null)
				DataChanged(this, e);
		}

		/// <summary>
		/// Raises apply event.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		protected void OnApplied(System.EventArgs e)
		{
			if (Applied != null)
				Applied(this, e);
		}

		//======================================Interfacing with Editor Framework============================================
		// following 8 methods must be defined and will be called at proper time by Editor Framework
		// Init() will be called for each registered control there to let controls initialize themselves
		void IaaControl.Initialize( aaBaseEditorForm ParentForm )
		{
			m_ParentForm = ParentForm;

			// make sure we have non-null reference to ParentForm
			if( m_ParentForm != null )
			{
				// get the assembly of the Editor that is using this control
				Type TheType = typeof(aaBaseEditorForm);
				if (TheType != null)
				{
					Assembly TheAssem = Assembly.GetAssembly(TheType);
					if (TheAssem != null)
					{
						Stream iconStream = null;
						int NumIcons = 0;

						// Create the image list here and load the security classification icons to this image list
						if (m_SecurityImageList == null)
							m_SecurityImageList = new ImageList();

						if (m_SecurityImageList != null)
						{
							// set the size and color depth of the image list
							m_SecurityImageList.ImageSize = new Size(BITMAP_SIZE, BITMAP_SIZE);
							m_SecurityImageList.ColorDepth = ColorDepth.Depth8Bit;
							NumIcons = 0;

							// load the security classification icons into the security classification image list.
							try
							{
								// load the default icon
								iconStream = TheAssem.GetManifestResourceStream("UserDefinedEditor.mxsecurityundefined.gif");
								m_SecurityImageList.Images.Add( new Bitmap(iconStream) );
								iconStream.Close();
								NumIcons++;

								// load the freeaccess icon
								iconStream = TheAssem.GetManifestResourceStream("UserDefinedEditor.mxsecurityfreeaccess.gif");
								m_SecurityImageList.Images.Add( new Bitmap(iconStream) );
								iconStream.Close();
								NumIcons++;

								// load the operate icon
								iconStream = TheAssem.GetManifestResourceStream("UserDefinedEditor.mxsecurityoperate.gif");
								m_SecurityImageList.Images.Add( new Bitmap(iconStream) );
								iconStream.Close();
								NumIcons++;

								// load the securedwrite icon
								iconStream = TheAssem.GetManifestResourceStream("UserDefinedEditor.mxsecuritysecuredwrite.gif");
								m_SecurityImageList.Images.Add( new Bitmap(iconStream) );
								iconStream.Close();
								NumIcons++;

								// load the verifiedwrite icon
								iconStream = TheAssem.GetManifestResourceStream("UserDefinedEditor.mxsecurityverifiedwrite.gif");
								m_SecurityImageList.Images.Add( new Bitmap(iconStream) );
								iconStream.Close();
								NumIcons++;

								// load the tune icon
								iconStream = TheAssem.GetManifestResourceStream("UserDefinedEditor.mxsecuritytune.gif");
								m_SecurityImageList.Images.Add( new Bitmap(iconStream) );
								iconStream.Close();
								NumIcons++;

								// load the configure icon
								iconStream = TheAssem.GetManifestResourceStream("UserDefinedEditor.mxsecurityconfigure.gif");
								m_SecurityImageList.Images.Add( new Bitmap(iconStream) );
								iconStream.Close();
								NumIcons++;

								// load the readonly icon
								iconStream = TheAssem.GetManifestResourceStream("UserDefinedEditor.mxsecurityreadonly.gif");
								m_SecurityImageList.Images.Add( new Bitmap(iconStream) );
								iconStream.Close();
								NumIcons++;

								// load the indeterminate icon
								iconStream = TheAssem.GetManifestResourceStream("UserDefinedEditor.mxsecurityindeterminate.gif");
								m_SecurityImageList.Images.Add( new Bitmap(iconStream) );
								iconStream.Close();
								NumIcons++;
							}
							catch( Exception e )
							{
                                Logger.LogError(string.Format("SecurityImageList caught exception: {0}", e.Message));
							}
						}

						// Create the image list here and load the read-only security classification icons to this image list
						if (m_SecurityReadOnlyImageList == null)
							m_SecurityReadOnlyImageList = new ImageList();

						if (m_SecurityReadOnlyImageList != null)
						{
							// set the size and color depth of the image list
							m_SecurityReadOnlyImageList.ImageSize = new Size(BITMAP_SIZE, BITMAP_SIZE);
							m_SecurityReadOnlyImageList.ColorDepth = ColorDepth.Depth8Bit;
							NumIcons = 0;

							// load the security classification icons into the security classification image list.
							try
							{
								// load the default icon
								iconStream = TheAssem.GetManifestResourceStream("UserDefinedEditor.mxsecurityundefined.gif");
								m_SecurityReadOnlyImageList.Images.Add( new Bitmap(iconStream) );
								iconStream.Close();
								NumIcons++;

								// load the freeaccess icon
								iconStream = TheAssem.GetManifestResourceStream("UserDefinedEditor.mxsecurityfreeaccess_dis.gif");
								m_SecurityReadOnlyImageList.Images.Add( new Bitmap(iconStream) );
								iconStream.Close();
								NumIcons++;

								// load the operate icon
								iconStream = TheAssem.GetManifestResourceStream("UserDefinedEditor.mxsecurityoperate_dis.gif");
								m_SecurityReadOnlyImageList.Images.Add( new Bitmap(iconStream) );
								iconStream.Close();
								NumIcons++;

								// load the securedwrite icon
								iconStream = TheAssem.GetManifestResourceStream("UserDefinedEditor.mxsecuritysecuredwrite_dis.gif");
								m_SecurityReadOnlyImageList.Images.Add( new Bitmap(iconStream) );
								iconStream.Close();
								NumIcons++;

								// load the verifiedwrite icon
								iconStream = TheAssem.GetManifestResourceStream("UserDefinedEditor.mxsecurityverifiedwrite_dis.gif");
								m_SecurityReadOnlyImageList.Images.Add( new Bitmap(iconStream) );
								iconStream.Close();
								NumIcons++;

								// load the tune icon
								iconStream = TheAssem.GetManifestResourceStream("UserDefinedEditor.mxsecuritytune_dis.gif");
								m_SecurityReadOnlyImageList.Images.Add( new Bitmap(iconStream) );
								iconStream.Close();
								NumIcons++;

								// load the configure icon
								iconStream = TheAssem.GetManifestResourceStream("UserDefinedEditor.mxsecurityconfigure_dis.gif");
								m_SecurityReadOnlyImageList.Images.Add( new Bitmap(iconStream) );
								iconStream.Close();
								NumIcons++;

								// load the readonly icon
								iconStream = TheAssem.GetManifestResourceStream("UserDefinedEditor.mxsecurityreadonly_dis.gif");
								m_SecurityReadOnlyImageList.Images.Add( new Bitmap(iconStream) );
								iconStream.Close();
								NumIcons++;

								// load the indeterminate icon
								iconStream = TheAssem.GetManifestResourceStream("UserDefinedEditor.mxsecurityindeterminate_dis.gif");
								m_SecurityReadOnlyImageList.Images.Add( new Bitmap(iconStream) );
								iconStream.Close();
								NumIcons++;
							}
							catch( Exception e )
							{
                                Logger.LogError(string.Format("ROSecurityImageList caught exception: {0}", e.Message));
							}
						}
					}
				}

				// Initialize the security state of all security classification icon control(s) on our parent
				// control to be the same as us.  Also have the security classification icon control(s) get their
				// security classification owner. 
				if( this.Parent != null )
				{
					try
					{
						// initialize all security classification icon controls within our parent's control collection
						_CascadeInitializeGroupSecurity( this.Parent.Controls );
					}
					catch( Exception ex )
					{
						if( m_ParentForm != null )
						{
							m_ParentForm.LogException( ex );
						}
					}
				}
			}

			// raise event to signal that control has been properly constructed (like being loaded)
			EventArgs args = new EventArgs();
			OnInitialized( args );
		}

		// DataChange() will be called for each registered control to notify the control when data change
		// in the framework occurs (like somebody changed content of FieldChooser control)
		void IaaControl.DataChange( object sItem, object sSubItem, object sVal )
		{
			// create args and raise event
			DataChangeEventArgs args = new DataChangeEventArgs( sItem, sSubItem, sVal );
			OnDataChanged( args );
		}

		// Apply() will be called for each registered control at time when Editor wants all
		// controls to apply their content to engineering data. For example when user clicks
		// Apply button, then this method will be called.
		void IaaControl.Apply()
		{
			// don't do anything if we are disabled
			if( !this.Enabled )
				return;

			try
			{
				// create args and raise event
				EventArgs args = new EventArgs();
				OnApplied( args );
			}
			catch( Exception e )
			{
				if( m_ParentForm != null )
				{
					m_ParentForm.LogException( e );
				}
			}
		}

		// EditorLoaded() will be called for each registered control when Editor finishes loading.
		// This allows controls to do work that requires other registered controls to be
		// already initialized.
		void IaaControl.EditorLoaded()
		{
            // The first icon is computed here, not in Initialize, because the grouped icons must
            // already be initialized before their states can be read.
            _UpdateSecurityIcon();
		}

		// GetControlStyle() will be called by Editor Framework when it needs to know what
		// kind of control this instance is - design, dynamic, runtime, firstime, ...
		E_AACONTROLSTYLE IaaControl.GetControlStyle()
		{
			// just return the value inside m_eControlStyle that user initialized.
			// This way user can set the control style in the designer.
			return m_eControlStyle;
		}

		// GetName() will be called by Editor Framework when it needs to know an unique name of this item
		string IaaControl.GetName()
		{
			return this.Name;
		}

		// SetReadOnly() will be called by Editor Framework when editor is read only mode so controls
		// can make themselves read only as well
		void IaaControl.SetReadOnly()
		{
			// disable ourselves
			this.Enabled = false;
		}

		// Close will be called by Editor Framework before closing the editor so controls can cleanup resources
		void IaaControl.Close()
		{
			// Once this is null, _UpdateSecurityIcon does nothing.
			m_ParentForm = null;
		}
		//======================================Interfacing with Editor Framework============================================
		// constructor
		public aaSecurityClassificationGroupIcon()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// One owner-drawn item is created for each astrText entry. Measure and draw handlers
			// are shared, and each item tells itself apart by its index.
			MenuItem[] MenuItemList = new MenuItem[ astrText.Length ];
			EventHandler miHandler = new EventHandler( MenuOnClick );
			MeasureItemEventHandler miMeasure = new MeasureItemEventHandler( MenuOnMeasureItem );
			DrawItemEventHandler miDraw = new DrawItemEventHandler( MenuOnDrawItem );

			for( int i = 0; i < MenuItemList.Length; i++)
			{
				MenuItemList[i] = new MenuItem( astrText[i] );
				MenuItemList[i].OwnerDraw = true;

				MenuItemList[i].Click += miHandler;
				MenuItemList[i].MeasureItem += miMeasure;
				MenuItemList[i].DrawItem += miDraw;
			}

			scMenu.MenuItems.AddRange( MenuItemList );

			// This style must be enabled before BackColor is set to Transparent, otherwise Windows
			// Forms rejects the transparent color.
			SetStyle( ControlStyles.SupportsTransparentBackColor, true );
			BackColor = Color.Transparent;
        }

		/// <summary>
		/// This order must match image indices 1..7 in both image lists, because of the +1 offset
		/// in MenuOnDrawItem.
		/// </summary>
		private static string[] astrText = new string[]{
														"Free Access", 
														"Operate", 
														"Secured Write", 
														"Verified Write", 
														"Tune", 
														"Configure",
														"Read Only"
													  };

		private static string[] astrIconName = new string[]{
																"mxsecurityfreeaccess",
																"mxsecurityoperate",
																"mxsecuritysecuredwrite",
																"mxsecurityverifiedwrite",
																"mxsecuritytune",
																"mxsecurityconfigure",
																"mxsecurityreadonly"
														   };
		/// <summary>
		/// With 16-pixel small icons this is 21, which makes STRIPE_WIDTH 26.
		/// </summary>
		private static int iconSize = System.Windows.Forms.SystemInformation.SmallIconSize.Width+5;

		private static int BITMAP_SIZE = 20;
		
		/// <summary>
		/// Static initializers run in textual order, so iconSize must stay declared above this
		/// line. If it came later, it would still be 0 here.
		/// </summary>
		private static int STRIPE_WIDTH = iconSize + 5;

		private void MenuOnClick( Object obj, System.EventArgs ea )
		{
			miSelection = (MenuItem)obj;

			if( miSelection != null )
			{
				if( this.Parent != null )
				{
					// cascade thru this group icon's parent control collection and set the security state
					// of all security classification icon controls that are to have the security state of
					// this group icon.
					int iNewState = miSelection.Index + 1;
					// While this flag is set, GroupSecurityStatusChanged ignores calls from the
					// grouped icons. The group icon is then refreshed once, at the end, rather
					// than once for every icon changed.
					m_bSettingSecurityState = true;

					try
					{
						_CascadeSetSecurityState( this.Parent.Controls, iNewState);
					}
					catch( Exception e )
					{
						if( m_ParentForm != null )
						{
							m_ParentForm.LogException( e );
						}
					}
					// _CascadeSetSecurityState catches its own exceptions, so execution always
					// reaches this reset.
					m_bSettingSecurityState = false;
				}

				_UpdateSecurityIcon();
			}
		}

		private void MenuOnMeasureItem( Object obj, MeasureItemEventArgs miea )
		{
			MenuItem mi = (MenuItem)obj;
			System.Drawing.StringFormat fmt = new StringFormat();
			fmt.LineAlignment = StringAlignment.Center;
			fmt.Alignment = StringAlignment.Near;

			SizeF sz = miea.Graphics.MeasureString( mi.Text, System.Windows.Forms.SystemInformation.MenuFont,
				1000, fmt);

			// The extra 25 pixels make room for the 25-pixel icon column. Text starts 26 pixels
			// in.
			miea.ItemWidth = (int)Math.Ceiling( sz.Width ) + 25;
			miea.ItemHeight = (int)Math.Ceiling( sz.Height ) + 8;
			// DrawIcon uses the height of the most recently measured item to centre the bitmap
			// vertically.
			m_itemHeight = miea.ItemHeight;
		}
		
		private void MenuOnDrawItem( Object obj, DrawItemEventArgs diea )
		{
			MenuItem mi = (MenuItem)obj;
			Graphics g = diea.Graphics;
			bool bSelectedState = ((diea.State & DrawItemState.Selected) > 0);

			Brush b;

			Rectangle r = diea.Bounds;
			Rectangle iconRect = diea.Bounds;
			iconRect.Width = 25;
			r.X += 26;

			StringFormat fmt = new StringFormat();
			fmt.LineAlignment = StringAlignment.Center;
			fmt.Alignment = StringAlignment.Near;

			diea.DrawBackground();

			try
			{
				// Menu position i draws image i+1 because image 0 in the list is the undefined
				// icon. "Free Access" at menu position 0 therefore shows image 1, the freeaccess
				// icon.
				DrawIcon( g, m_SecurityImageList.Images[ diea.Index+1 ], iconRect, bSelectedState );
			}
			catch( Exception e )
			{
				if( m_ParentForm != null )
				{
					m_ParentForm.LogException( e );
				}
			}
		

			if( (diea.State & DrawItemState.Selected) != 0 )
			{
				b = SystemBrushes.HighlightText;
			}
			else
			{
				b = SystemBrushes.FromSystemColor(SystemColors.MenuText);
			}
			g.DrawString( mi.Text, System.Windows.Forms.SystemInformation.MenuFont, b, r, fmt );
		}

		public void DrawIcon( System.Drawing.Graphics g, 
											 System.Drawing.Image icon, 
											 System.Drawing.Rectangle bounds, 
											 bool selected )
		{
			// Centres the 20-pixel bitmap within the item. For a 26-pixel item with a 26-pixel
			// stripe, both top and left are offset by 3.
			int top = bounds.Top + (m_itemHeight-BITMAP_SIZE)/2;;
			int left = bounds.Left+(STRIPE_WIDTH-BITMAP_SIZE)/2;

			if( selected )
			{
				// Draw a black shadow of the image one pixel to the right, then draw the image
				// itself one pixel up, which gives a raised look for the selected item.
				ControlPaint.DrawImageDisabled( g, icon, left + 1, top, Color.Black );
				g.DrawImage( icon, left, top -1);
			}
			else
			{
				g.DrawImage( icon, left + 1, top );
			}
		}

		private Image CheckTransparency( Image img )
		{
			// Only images without alpha are changed. The top-left pixel is treated as the
			// background color, and the cast requires the image to be a Bitmap.
			if( !Image.IsAlphaPixelFormat( img.PixelFormat ) )
			{
				Bitmap bitmap = (Bitmap) img;

				bitmap.MakeTransparent( bitmap.GetPixel( 0, 0 ) );

				img = bitmap;
			}

			return img;
		}

		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				// A new delegate for the same target and method compares equal, so this removes
				// the handler added in InitializeComponent.
				this.Click -= new System.EventHandler(this.aaSecurityClassificationGroupIcon_Click);
				this.EnabledChanged -= new System.EventHandler(this.aaSecurityClassificationGroupIcon_EnabledChanged);

				if (components != null)
				{
					components.Dispose();
				}

				if( m_SecurityImageList != null )
				{
					m_SecurityImageList.Images.Clear();
					m_SecurityImageList.Dispose();
					m_SecurityImageList = null;
				}

				if( m_SecurityReadOnlyImageList != null )
				{
					m_SecurityReadOnlyImageList.Images.Clear();
					m_SecurityReadOnlyImageList.Dispose();
					m_SecurityReadOnlyImageList = null;
				}
			}
			base.Dispose(disposing);
			// Clearing the events after disposal drops references to subscribers.
			Initialized = null;
			DataChanged = null;
			Applied = null;
		}

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(aaSecurityClassificationGroupIcon));

			this.scMenu = new System.Windows.Forms.ContextMenu();

			this.Cursor = System.Windows.Forms.Cursors.Hand;
			this.Image = ((System.Drawing.Bitmap)(resources.GetObject("$this.Image")));
			this.Size = new System.Drawing.Size(20, 20);
		
			// set up the event handlers for click and enabled changed events on this control
			this.Click += new System.EventHandler(this.aaSecurityClassificationGroupIcon_Click);
			this.EnabledChanged += new System.EventHandler(this.aaSecurityClassificationGroupIcon_EnabledChanged);
		}

		private void aaSecurityClassificationGroupIcon_Click(object sender, System.EventArgs e)
		{
			this.Select();
			// MousePosition is in screen coordinates. Converting it to client coordinates makes
			// the menu open at the cursor.
			System.Drawing.Point ContextMenuLocation = this.PointToClient( System.Windows.Forms.Control.MousePosition );
			scMenu.Show( this, ContextMenuLocation );
		}


		// _CascadeSetSecurityState will find all the SecurityClassificationIcon controls
		// in the given control collection and set their security state.
		protected void _CascadeSetSecurityState( Control.ControlCollection CurrentControl, int State )
		{
			try
			{
				foreach( Control SubControl in CurrentControl )
				{
					// Non-icon controls are searched as well, so icons inside panels or group
					// boxes get the new state too.
					aaSecurityClassificationIcon SecurityIcon = SubControl as aaSecurityClassificationIcon;
					if( SecurityIcon != null )
					{
						// set the subcontrol's security state to the state that this control is being set to have
						try
						{
							SecurityIcon.SetSecurityState( State );
						}
						catch( Exception e )
						{
							if( m_ParentForm != null )
							{
								m_ParentForm.LogException( e );
							}
						}
					}
					// now cascade thru the security icon's subcontrols to find any security icons that it may
					// have thus setting it's state too.
					if( SubControl.Controls.Count > 0 )
					{
						_CascadeSetSecurityState( SubControl.Controls, State );
					}
				}
			}
			catch( Exception e )
			{
				if( m_ParentForm != null )
				{
					m_ParentForm.LogException( e );
				}
			}
		}

		// _CascadeInitializeGroupSecurity will find all the SecurityClassificationIcon controls
		// in the given control collection and initialize their group security to be this group icon.
		protected void _CascadeInitializeGroupSecurity( Control.ControlCollection CurrentControl )
		{
			foreach( Control SubControl in CurrentControl )
			{
				aaSecurityClassificationIcon SecurityIcon = SubControl as aaSecurityClassificationIcon;
				if( SecurityIcon != null )
				{
					// set the subcontrol's group security to this control.  This will allow new icons
					// to show their current selection when the group icon indicates they are to be updated.
					try
					{
						// After this, each grouped icon reports its changes back through
						// GroupSecurityStatusChanged.
						SecurityIcon.SetGroupSecurityOwner( this );
					}
					catch( Exception e )
					{
						if( m_ParentForm != null )
						{
							m_ParentForm.LogException( e );
						}
					}
				}
				// now cascade thru the security icon's subcontrols to find any security icons that it may
				// have thus setting it's state too.
				if( SubControl.Controls.Count > 0 )
				{
					_CascadeInitializeGroupSecurity( SubControl.Controls );
				}
			}
		}

		// GroupSecurityStatusChanged can be called by any of the SecurityClassificationControls that are grouped with this group icon so
		// that this group icon can update it's security state.
		public void GroupSecurityStatusChanged()
		{
			// Updates are ignored until the editor reports it is ready, and also during this
			// icon's own cascade in MenuOnClick.
			if( m_ParentForm.EditorReady )
			{
				if( !m_bSettingSecurityState )
				{
					_UpdateSecurityIcon();
				}
			}
		}

		// _CascadeGetSecurityState cascades thru the given control and determines all the aggregate security of all the security controls.
		// This function will add the aggregate value for each security icon found to the existing aggregate value
		// passed into the function and return the resultant aggregate.
		protected int _CascadeGetSecurityState( Control.ControlCollection CurrentControl )
		{
			int SecurityState = 0;
			foreach( Control SubControl in CurrentControl )
			{
				aaSecurityClassificationIcon SubSecurityIcon = SubControl as aaSecurityClassificationIcon;
				if( SubSecurityIcon != null )
				{
					try
					{
						// Each enabled icon with state n from 1 to 7 sets bit 1 << n, giving 2 to
						// 128 in the low 16 bits. Other states add no low bit. Bit 65536 marks
						// that at least one icon is enabled, and bit 131072 that at least one is
						// disabled.
						int iIconState = SubSecurityIcon.GetSecurityState();
						switch( iIconState )
						{
							case 1:
								if( SubControl.Enabled )
								{
									SecurityState |= 2;
								}
								break;
							case 2:
								if( SubControl.Enabled )
								{
									SecurityState |= 4;
								}
								break;
							case 3:
								if( SubControl.Enabled )
								{
									SecurityState |= 8;
								}
								break;
							case 4:
								if( SubControl.Enabled )
								{
									SecurityState |= 16;
								}
								break;
							case 5:
								if( SubControl.Enabled )
								{
									SecurityState |= 32;
								}
								break;
							case 6:
								if( SubControl.Enabled )
								{
									SecurityState |= 64;
								}
								break;
							case 7:
								if( SubControl.Enabled )
								{
									SecurityState |= 128;
								}
								break;
							default:
								break;
						}
						// if control is disabled then it is considered a view only icon if it is one at all.
						if( SubControl.Enabled )
						{
							SecurityState |= 65536;
						}
						else
						{
							SecurityState |= 131072;
						}
					}
					catch( Exception e )
					{
						if( m_ParentForm != null )
						{
							m_ParentForm.LogException( e );
						}
					}
				}
			
				// now cascade thru the security icon's subcontrols to find any security icons that it may
				// have thus setting it's state too.
				if( SubControl.Controls.Count > 0 )
				{
					// Results from nested containers are OR'ed in, so an icon at any depth under
					// the parent counts the same as a direct sibling.
					SecurityState |= _CascadeGetSecurityState( SubControl.Controls );
				}
			}
			return( SecurityState );
		}

		// _UpdateSecurityIcon updates the security icon of this control by examining the security state of the security classification icon controls
		// that it has been assigned to.
		protected void _UpdateSecurityIcon()
		{
			if( m_ParentForm != null )
			{
				int SecurityState = 0;

				if( this.Parent != null )
				{
					// cascade thru all other controls in this control's parent to find all the SecurityClassificationIcon
					// controls and determine what their group security state should be.
					// group security state is determined by OR'ing all the bit values associated with each security icon
					// thus allowing multple security icons to be set in the group state.
					try
					{
						SecurityState = _CascadeGetSecurityState( this.Parent.Controls );
					}
					catch( Exception e )
					{
						if( m_ParentForm != null )
						{
							m_ParentForm.LogException( e );
						}
					}
				}

                // Exactly one low bit means every enabled icon agrees. Two icons at state 2 give
                // 4, so the classification is 2. Icons at states 2 and 5 give 4 | 32 = 36, and 36
                // falls through to 8.
                if ((SecurityState & 65535) == 1)
                {
                    m_CurrentSecurityClassification = 0;
                }
                else if ((SecurityState & 65535) == 2)
                {
                    m_CurrentSecurityClassification = 1;
                }
                else if ((SecurityState & 65535) == 4)
                {
                    m_CurrentSecurityClassification = 2;
                }
                else if ((SecurityState & 65535) == 8)
                {
                    m_CurrentSecurityClassification = 3;
                }
                else if ((SecurityState & 65535) == 16)
                {
                    m_CurrentSecurityClassification = 4;
                }
                else if ((SecurityState & 65535) == 32)
                {
                    m_CurrentSecurityClassification = 5;
                }
                else if ((SecurityState & 65535) == 64)
                {
                    m_CurrentSecurityClassification = 6;
                }
                else if ((SecurityState & 65535) == 128)
                {
                    m_CurrentSecurityClassification = 7;
                }
                else
                {
                    // indeterminate state
                    m_CurrentSecurityClassification = 8;
                }

                if( !m_ParentForm.ReadOnly )
                {
                    // if undefined or view only - disable self otherwise leave enabled
                    if ((SecurityState & 65535) == 0 ||
                        (SecurityState & 196608) == 131072)
					{
						// Changing Enabled raises EnabledChanged, which calls this method again.
						// That second pass assigns the same value, so no further event is raised
						// and the recursion stops.
						this.Enabled = false;
						if( m_SecurityReadOnlyImageList != null )
							Image = m_SecurityReadOnlyImageList.Images[ m_CurrentSecurityClassification ];
					}
					else
					{
						this.Enabled = true;
						if( m_SecurityImageList != null )
							Image = m_SecurityImageList.Images[ m_CurrentSecurityClassification ];
					}
				}
				else
				{
                    // In read-only mode Enabled is left untouched, so a control already disabled
                    // by SetReadOnly stays disabled.
                    if( m_SecurityReadOnlyImageList != null )
						Image = m_SecurityReadOnlyImageList.Images[ m_CurrentSecurityClassification ];
				}
            }
		}

		private void aaSecurityClassificationGroupIcon_EnabledChanged(object sender, System.EventArgs e)
		{
			_UpdateSecurityIcon();
		}
	}
}
