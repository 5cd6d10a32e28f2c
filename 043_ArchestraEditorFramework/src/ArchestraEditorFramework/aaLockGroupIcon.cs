/*
 * A picture box that locks or unlocks, as a group, every aaLockIcon in its parent's control tree
 * and shows their combined state. Initialize loads two five-image lists from embedded resources, a
 * normal set and a read-only set, and registers itself as group owner on each child icon. A click
 * pushes one lock state down to all children. _UpdateLockIcon ORs the children's states into a
 * bitmask to choose m_State, which indexes both image lists, and to set the enabled state.
 * m_bSettingLockState suppresses recomputing while a cascade is running.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;

namespace ArchestraEditorFramework
{
	/// <summary>
	/// Summary description for aaLockGroupIcon.
	/// </summary>
	public class aaLockGroupIcon : System.Windows.Forms.PictureBox,IaaControl
	{
		protected aaBaseEditorForm m_ParentForm = null;
		
		#region properties
		protected E_AACONTROLSTYLE m_eControlStyle = E_AACONTROLSTYLE.AACONTROLSTYLE_ACCESSLEVEL_MASK;

		[Category( "Archestra" )]
		[DefaultValue( E_AACONTROLSTYLE.AACONTROLSTYLE_DEFAULT )]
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
		#endregion

		#region user event
		[Category( "Archestra" )]
		public event InitializedEventHandler Initialized;
		
		[Category( "Archestra" )]
		public event DataChangedEventHandler DataChanged;
		
		[Category( "Archestra" )]
		public event AppliedEventHandler Applied;
		#endregion

		#region Event Post Methods (post events to the container)
		protected void OnInitialized(System.EventArgs e) 
		{
			if (Initialized != null)
			{
				Initialized(this, e);			
			}		
		}

		protected void OnDataChanged(DataChangeEventArgs e)
		{
			if (DataChanged != null)
			{
				DataChanged(this, e);			
			}		
		}

		protected void OnApplied(System.EventArgs e)
		{
			if (Applied != null)
			{
				Applied(this, e);			
			}		
		}
		#endregion

		#region IaaControl Members
		void IaaControl.Initialize(aaBaseEditorForm ParentForm) 
		{
			// set the Forms
			m_ParentForm = ParentForm;
			
			if (m_ParentForm != null)
			{
				// Get the assembly of the User Defined Editor.
				Type editorFormType = typeof(aaBaseEditorForm);

				if (editorFormType != null)
				{
					Assembly myAssembly = Assembly.GetAssembly(editorFormType);

					// load the images.
					if (myAssembly != null)
					{
						// Position the stream  
						System.IO.Stream myStream = null;
						int iCounter = 0;
					
						// The lists are created on first use and kept for the control's lifetime.
						if (m_LockImageList == null)
						{
							m_LockImageList = new ImageList();
						}
						
						// set the size for the images.
						if (m_LockImageList != null)
						{
							// The size is set before the images are added, so each image is stored
							// at 20×20, the control's size.
							m_LockImageList.ImageSize = new Size(20, 20);
						
							try
							{
								// Undefined - Index 0
								myStream = myAssembly.GetManifestResourceStream("UserDefinedEditor.mxlockundefined.gif");
								m_LockImageList.Images.Add(new Bitmap(myStream));
								myStream.Close();
								
								iCounter++;
							
								// Check Out - Index 1
								myStream = myAssembly.GetManifestResourceStream("UserDefinedEditor.mxlocked.gif");
								m_LockImageList.Images.Add(new Bitmap(myStream));
								myStream.Close();
							
								iCounter++;
							
								// not locked - Index 2
								myStream = myAssembly.GetManifestResourceStream("UserDefinedEditor.mxunlocked.gif");
								m_LockImageList.Images.Add(new Bitmap(myStream));
								myStream.Close();
							
								iCounter++;
							
								// locked in parent - Index 3
								myStream = myAssembly.GetManifestResourceStream("UserDefinedEditor.mxlockedinparent.gif");
								m_LockImageList.Images.Add(new Bitmap(myStream));
								myStream.Close();
							
								iCounter++;

								// indeterminate - Index 4
								myStream = myAssembly.GetManifestResourceStream("UserDefinedEditor.mxlockindeterminate.gif");
								m_LockImageList.Images.Add(new Bitmap(myStream));
								myStream.Close();

								iCounter++;
							}
							catch (Exception Ex)
							{
								Logger.LogError(Ex.Message);
							}
						}

						if (m_LockReadOnlyImageList == null)
						{
							m_LockReadOnlyImageList = new ImageList();
						}
						
						// set the size for the images.
						if (m_LockReadOnlyImageList != null)
						{
							// Same order as the normal list, using the disabled variants; index 0
							// uses the same undefined image.
							m_LockReadOnlyImageList.ImageSize = new Size(20, 20);
						
							iCounter = 0;
						
							try
							{
								// Undefined - Index 0
								myStream = myAssembly.GetManifestResourceStream("UserDefinedEditor.mxlockundefined.gif");
								m_LockReadOnlyImageList.Images.Add(new Bitmap(myStream));
								myStream.Close();
								
								iCounter++;
								
								// Check Out - Index 1
								myStream = myAssembly.GetManifestResourceStream("UserDefinedEditor.mxlocked_dis.gif");
								m_LockReadOnlyImageList.Images.Add(new Bitmap(myStream));
								myStream.Close();
							
								iCounter++;
							
								// not locked - Index 2
								myStream = myAssembly.GetManifestResourceStream("UserDefinedEditor.mxunlocked_dis.gif");
								m_LockReadOnlyImageList.Images.Add(new Bitmap(myStream));
								myStream.Close();
							
								iCounter++;
							
								// locked in parent - Index 3
								myStream = myAssembly.GetManifestResourceStream("UserDefinedEditor.mxlockedinparent_dis.gif");
								m_LockReadOnlyImageList.Images.Add(new Bitmap(myStream));
								myStream.Close();
							
								iCounter++;
								
								// indeterminate - Index 4
								myStream = myAssembly.GetManifestResourceStream("UserDefinedEditor.mxlockindeterminate_dis.gif");
								m_LockReadOnlyImageList.Images.Add(new Bitmap(myStream));
								myStream.Close();
								
								iCounter++;
							}
							catch (Exception Ex)
							{
								Logger.LogError(Ex.Message);
							}
						}
					}
				}

				// Runs after the image lists are filled, so children registering here can already
				// trigger an icon update.
				try
				{
					// set up the lock icon to work with the
					// lock child icons.
					if (Parent != null)
					{
						// Searches the whole control tree under Parent, nested containers
						// included, so every aaLockIcon there reports to this group icon.
						_CascadeInitializeGroupLocking(Parent.Controls);
					}
				}
				catch (Exception Ex)
				{
					if (m_ParentForm != null)
					{
						m_ParentForm.LogException(Ex);
					}
				}
			}
			
			// Post an initialized event.
			EventArgs e = new EventArgs();
			OnInitialized(e);
		}

		void IaaControl.DataChange(object sItem, object sSubItem, object sVal) 
		{
			DataChangeEventArgs e = new DataChangeEventArgs(sItem, sSubItem, sVal);
			OnDataChanged(e);
		}

		/// <summary>
		/// Applied is posted only while the icon is enabled.
		/// </summary>
		void IaaControl.Apply() 
		{
			// Do nothing if disabled.
			if (Enabled == false)
			{
				return;
			}

			// post Applied Event
			try
			{
				EventArgs e = new EventArgs();
				OnApplied(e);
			}
			catch (Exception Ex)
			{
				if (m_ParentForm != null)
				{
					m_ParentForm.LogException(Ex);
				}
			}
		}

		void IaaControl.EditorLoaded() 
		{
			// Computes the first state and image once the editor has loaded.
			_UpdateLockIcon();
		}

		E_AACONTROLSTYLE IaaControl.GetControlStyle()
		{
			return m_eControlStyle;
		}

		string IaaControl.GetName()
		{
			return Name;
		}

		void IaaControl.SetReadOnly()
		{
			// Setting Enabled raises EnabledChanged, which recomputes the icon.
			Enabled = false;
		}

		void IaaControl.Close()
		{
			// After Close, _UpdateLockIcon and GroupLockStatusChanged return early because they
			// require a parent form.
			m_ParentForm = null;
		}
		#endregion

		#region constructors/destructors
		public aaLockGroupIcon()
		{
			InitializeComponent();

			// Set the Control to support a transparent back color.
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			
			// Set the color to transparent.
			BackColor = Color.Transparent;
		}
		#endregion

		#region area where codes need to go
		/// <summary>
		/// For images without an alpha channel, makes every pixel matching the top-left pixel's
		/// color transparent. The cast throws for images that are not bitmaps.
		/// </summary>
		private Image CheckTransparency(Image img)
		{
			if (!Image.IsAlphaPixelFormat(img.PixelFormat))
			{
				Bitmap btmp = (Bitmap)img;
				btmp.MakeTransparent(btmp.GetPixel(0,0));
				img = btmp;
			}

			return img;
		}
		
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The handlers are removed first, so an EnabledChanged during teardown cannot run an
			// update against disposed image lists.
			if (disposing)
			{
				// remove the mouse click event
				this.Click -= new System.EventHandler(this.aaLockGroupIcon_Click);
				this.EnabledChanged -= new EventHandler(aaLockGroupIcon_EnabledChanged);
				
				if(components != null)
				{
					components.Dispose();
				}

				// clear image list before disposing
				if (m_LockImageList != null)
				{
					m_LockImageList.Images.Clear();
					m_LockImageList.Dispose();
					m_LockImageList = null;
				}
				if (m_LockReadOnlyImageList != null)
				{
					m_LockReadOnlyImageList.Images.Clear();
					m_LockReadOnlyImageList.Dispose();
					m_LockReadOnlyImageList = null;
				}				
			}

			// let the base dispose.
			base.Dispose (disposing);
			
			Initialized = null;
			DataChanged = null;
			Applied = null;			
		}
		#endregion
		#region Windows Form Designer generated code

		/// <summary>
		/// True while a click cascades a lock state to the children, so GroupLockStatusChanged does
		/// not recompute once per child.
		/// </summary>
		protected bool m_bSettingLockState = false;
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.ImageList m_LockImageList;
		private System.Windows.Forms.ImageList m_LockReadOnlyImageList;

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(aaLockGroupIcon));
			this.Cursor = System.Windows.Forms.Cursors.Hand;
			this.Image = (System.Drawing.Bitmap)(resources.GetObject("$this.Image"));
			this.Size = new System.Drawing.Size(20, 20);
			this.Click += new System.EventHandler(this.aaLockGroupIcon_Click);
			this.EnabledChanged += new EventHandler(aaLockGroupIcon_EnabledChanged);
		}
		#endregion

		#region event handlers
		private void aaLockGroupIcon_Click(object sender, System.EventArgs e)
		{
			if (!Enabled)
			{
				return;
			}

			// Select this control
			Select();

			if (Parent != null)
			{
				int iState = 0;
				// Only a fully locked group (m_State 1) is unlocked with state 2. Undefined, mixed
				// or indeterminate groups are all locked with state 1.
				if (m_State == 1)
				{
					// currently shown as locked, so unlock the children
					iState = 2;
				}
				else
				{
					// lock the children
					iState = 1;
				}

				m_bSettingLockState = true;

				try
				{
					// One update runs after the whole cascade instead of one per child.
					_CascadeSetLockState(Parent.Controls, iState);
				}
				catch(Exception Ex)
				{
					if (m_ParentForm != null)
					{
						m_ParentForm.LogException(Ex);
					}
				}
				
				m_bSettingLockState = false;
			}

			// Update the lock icon based on children
			_UpdateLockIcon();
		}		

		/// <summary>
		/// Depth-first walk. Each icon has its own try block, so one failing child does not stop
		/// the rest; the outer try catches failures while walking the collection.
		/// </summary>
		protected void _CascadeSetLockState(Control.ControlCollection CurrentControl, int State)
		{
            try
            {
                foreach (Control c in CurrentControl)
                {
                    aaLockIcon l = c as aaLockIcon;
                    if (l != null)
                    {
                        try
                        {
                            l.SetLockState(State);
                        }
                        catch (Exception Ex)
                        {
                            if (m_ParentForm != null)
                            {
                                m_ParentForm.LogException(Ex);
                            }
                        }
                    }

                    // Recurses into every control with children, not only lock icons, so icons
                    // inside nested panels are reached.
                    if (c.Controls.Count > 0)
                    {
                        _CascadeSetLockState(c.Controls, State);
                    }
                }
            }
            catch (Exception Ex)
            {
                if (m_ParentForm != null)
                {
                    m_ParentForm.LogException(Ex);
                }
            }
		}
		
		/// <summary>
		/// Has no outer try; the caller in Initialize wraps it.
		/// </summary>
		protected void _CascadeInitializeGroupLocking(Control.ControlCollection CurrentControl)
		{
			foreach (Control c in CurrentControl)
			{
				aaLockIcon l = c as aaLockIcon;
				if (l != null)
				{
					try
					{
						l.SetGroupLockOwner(this);
					}
					catch (Exception Ex)
					{
						if (m_ParentForm != null)
						{
							m_ParentForm.LogException(Ex);
						}
					}
				}

				if (c.Controls.Count > 0)
				{
					_CascadeInitializeGroupLocking(c.Controls);
				}
			}
		}

		/// <summary>
		/// Recomputes only once the form reports EditorReady, and never during this icon's own
		/// cascade.
		/// </summary>
		public void GroupLockStatusChanged()
		{
			if (m_ParentForm != null)
			{
				if (m_ParentForm.EditorReady)
				{
					if (!m_bSettingLockState)
					{
						_UpdateLockIcon();
					}
				}
			}
		}

		/// <summary>
		/// Builds a bitmask over the whole tree. 0x0002 means an enabled child is locked and 0x0004
		/// means an enabled child is unlocked. 0x10000 means some child icon is enabled and 0x20000
		/// means some child icon is disabled. Children with any other state add only an enabled or
		/// disabled bit.
		/// </summary>
		protected int _CascadeGetLockState(Control.ControlCollection CurrentControl)
		{
			int returnVal = 0;

			foreach (Control c in CurrentControl)
			{
				aaLockIcon l = c as aaLockIcon;
				if (l != null)
				{
					try
					{
						int childState = l.GetLockState();
						switch (childState)
						{
							case 1:
								// locked child
								if (c.Enabled)
								{
									returnVal |= 0x0002;
								}
								break;
							case 2:
								// unlocked child
								if (c.Enabled)
								{
									returnVal |= 0x0004;
								}
								break;
						}

						if (c.Enabled)
						{
							returnVal |= 0x10000;
						}
						else
						{
							returnVal |= 0x20000;
						}
					}
					catch (Exception Ex)
					{
						if (m_ParentForm != null)
						{
							m_ParentForm.LogException(Ex);
						}
					}
				}

				if (c.Controls.Count > 0)
				{
					// Nested results are ORed in, so a bit set anywhere in the tree survives to
					// the top.
					returnVal |= _CascadeGetLockState(c.Controls);
				}
			}

			return returnVal;
		}
		
		/// <summary>
		/// Maps the mask to m_State and picks the image list and enabled state. With no parent form
		/// it does nothing; if the walk throws, state stays 0 and is handled like a group with no
		/// children.
		/// </summary>
		protected void _UpdateLockIcon()
		{
			if (m_ParentForm != null)
			{			
				int state = 0;
				
				if (Parent != null)
				{
					try
					{
						state = _CascadeGetLockState(Parent.Controls);
					}
					catch (Exception Ex)
					{
						if (m_ParentForm != null)
						{
							m_ParentForm.LogException(Ex);
						}
					}
				}

				// Only the low 16 bits choose the image. For example, an enabled locked child plus
				// an enabled unlocked child give 0x10006, whose low part is 6, so it falls to the
				// indeterminate index 4; a result of 0 also lands on 4.
				if ((state & 0xFFFF) == 0x0001)
				{
					// undefined
					m_State = 0;
				}
				else if ((state & 0xFFFF) == 0x0002)
				{
					// all locked
					m_State = 1;
				}
				else if ((state & 0xFFFF) == 0x0004)
				{
					// all unlocked
					m_State = 2;
				}
				else if ((state & 0xFFFF) == 0x0008)
				{
					// locked in parent
					m_State = 3;
				}
				else
				{
					// indeterminate
					m_State = 4;
				}

				if (!m_ParentForm.ReadOnly)
				{

					// The icon is disabled when no enabled child is locked or unlocked, or when
					// every child icon is disabled (0x20000 without 0x10000). One enabled child
					// among disabled ones gives 0x30000 and keeps it enabled.
					if (((state & 0xFFFF) == 0) || ((state & 0x30000) == 0x20000))
					{
						// Changing Enabled raises EnabledChanged and runs this method again. The
						// second pass computes the same result and leaves Enabled unchanged, so
						// the re-entry stops there.
						Enabled = false;
						if (m_LockReadOnlyImageList != null)
						{
							Image = m_LockReadOnlyImageList.Images[m_State];
						}
					}
					else
					{
						Enabled = true;
						if (m_LockImageList != null)
						{
							Image = m_LockImageList.Images[m_State];
						}
					}
				}
				else
				{
					// On a read-only form Enabled is left as it is and the read-only image is
					// always shown.
					if (m_LockReadOnlyImageList != null)
					{
						Image = m_LockReadOnlyImageList.Images[m_State];
					}
				}
			}
		}

		/// <summary>
		/// The group state 0–4 from _UpdateLockIcon, used both as the image index and by the click
		/// toggle.
		/// </summary>
		protected int m_State = 0;

		private void aaLockGroupIcon_EnabledChanged(object sender, EventArgs e)
		{
			_UpdateLockIcon();
		}
		#endregion
	}
}
