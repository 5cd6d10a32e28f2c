/*
 * Shows one of nine security-classification icons for an attribute bound through a parent editor
 * form, and lets the user pick a new classification from an owner-drawn context menu. Initialize
 * stores the form, subscribes to the attribute's classification and read-only sub-properties,
 * loads two parallel image lists (normal and disabled) from embedded resources, and shows the
 * current icon. DataChange maps incoming classification names onto an index into those lists and
 * applies read-only updates. DataChange, the Enabled setter and OnEnabledChanged each pick the
 * image from the list that matches Enabled and notify an optional group owner. Menu selections are
 * written back through the form's SetData, and m_bDataChange marks the span in which an incoming
 * change is being handled.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using ArchestraEditorFramework;
using IAAEditorForm;


namespace ArchestraEditorFramework
{
	/// <summary>
	/// Summary description for aaSecurityClassificationIcon.
	/// </summary>
	public class aaSecurityClassificationIcon : System.Windows.Forms.PictureBox, IaaControl
	{

		/// <summary>
		/// Sub-property name compared with the lowercased SubItem in DataChange, and the
		/// sub-property written by SetData when the user picks a classification.
		/// </summary>
		protected const string m_Property = "securityclassification";
		protected const string m_PropertyReadOnly = "securityclassificationreadonly";
		/// <summary>
		/// Bound attribute name; while it is null or empty nothing is subscribed and menu choices
		/// are not written to the form.
		/// </summary>
		protected string m_Attribute;
		protected aaBaseEditorForm m_ParentForm;
		/// <summary>
		/// Enabled value last requested through the Enabled setter; DataChange applies read-only
		/// updates only while this is true, so data cannot re-enable a control the editor turned
		/// off.
		/// </summary>
		protected bool m_bEditorEnabled;
		/// <summary>
		/// True only while IaaControl.DataChange runs; OnEnabledChanged skips its refresh and
		/// SetSecurityState refuses to write during that span.
		/// </summary>
		protected bool m_bDataChange;
		protected bool m_bDirty;
		/// <summary>
		/// Mirrors the last read-only value applied in DataChange: false after a true or null
		/// read-only value, true after false.
		/// </summary>
		protected bool m_bCASEnabled = true;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ContextMenu scMenu;
		/// <summary>
		/// Default style, returned by GetControlStyle and matching the DefaultValue declared on
		/// ControlStyle.
		/// </summary>
		protected E_AACONTROLSTYLE m_eControlStyle = E_AACONTROLSTYLE.eAACONTROLSTYLE_Configure | E_AACONTROLSTYLE.eAACONTROLSTYLE_Visible;

		[Category("Archestra")]
		public event InitializedEventHandler Initialized;
		[Category("Archestra")]
		public event DataChangedEventHandler DataChanged;
		[Category("Archestra")]
		public event AppliedEventHandler Applied;

		/// <summary>
		/// Each raise helper checks for subscribers first, and being virtual lets a derived control
		/// intercept the event.
		/// </summary>
		protected virtual void OnInitialized(System.EventArgs e)
		{
			if (Initialized != null)
				Initialized(this, e);
		}

		protected virtual void OnDataChanged(DataChangeEventArgs e)
		{
			if (DataChanged != null)
				DataChanged(this, e);
		}

		protected virtual void OnApplied(System.EventArgs e)
		{
			if (Applied != null)
				Applied(this, e);
		}

		#region IaaControl Members

		void IaaControl.Initialize(aaBaseEditorForm ParentForm)
		{
			m_ParentForm = ParentForm;
			if (m_ParentForm != null)
			{
				// Subscription happens only for a non-empty attribute, but the image lists are
				// still loaded and Initialized still fires below.
				if ((m_Attribute != null) && (m_Attribute != ""))
				{
					m_ParentForm.SubscribeData(this, m_Attribute, m_Property, m_PropertyReadOnly);
					m_ParentForm.SetToolTip(this, m_Attribute);
				}
				// Load Image
				Type oType = typeof(aaBaseEditorForm);
				if (oType != null)
				{
					// Images are read from the assembly that defines aaBaseEditorForm, so the
					// resource names must exist in that assembly.
					Assembly FLibAssembly = Assembly.GetAssembly(oType);
					if (FLibAssembly != null)
					{
						// Create image list for Security Classification Images and Display
						Stream ResStr = null;
						int iStep = 0;

						if (m_SecurityImageList == null)
						{
							m_SecurityImageList = new ImageList();
						}
						if (m_SecurityImageList != null)
						{
							// 20 by 20 matches BITMAP_SIZE and the control size set in
							// InitializeComponent.
							m_SecurityImageList.ImageSize = new Size(20, 20);
							m_SecurityImageList.ColorDepth = ColorDepth.Depth8Bit;

							iStep = 0;
							try
							{
								// Load order fixes the index scheme: 0 is undefined, 1 to 7 follow
								// astrIconName in order, and 8 is indeterminate.
								// m_CurrentSecurityClassification indexes this list directly.
								ResStr = FLibAssembly.GetManifestResourceStream("UserDefinedEditor.mxsecurityundefined.gif");
								m_SecurityImageList.Images.Add(new Bitmap(ResStr));
								ResStr.Close();  iStep++;
								ResStr = FLibAssembly.GetManifestResourceStream("UserDefinedEditor.mxsecurityfreeaccess.gif");
								m_SecurityImageList.Images.Add(new Bitmap(ResStr));
								ResStr.Close();  iStep++;
								ResStr = FLibAssembly.GetManifestResourceStream("UserDefinedEditor.mxsecurityoperate.gif");
								m_SecurityImageList.Images.Add(new Bitmap(ResStr));
								ResStr.Close();  iStep++;
								ResStr = FLibAssembly.GetManifestResourceStream("UserDefinedEditor.mxsecuritysecuredwrite.gif");
								m_SecurityImageList.Images.Add(new Bitmap(ResStr));
								ResStr.Close();  iStep++;
								ResStr = FLibAssembly.GetManifestResourceStream("UserDefinedEditor.mxsecurityverifiedwrite.gif");
								m_SecurityImageList.Images.Add(new Bitmap(ResStr));
								ResStr.Close();  iStep++;
								ResStr = FLibAssembly.GetManifestResourceStream("UserDefinedEditor.mxsecuritytune.gif");
								m_SecurityImageList.Images.Add(new Bitmap(ResStr));
								ResStr.Close();  iStep++;
								ResStr = FLibAssembly.GetManifestResourceStream("UserDefinedEditor.mxsecurityconfigure.gif");
								m_SecurityImageList.Images.Add(new Bitmap(ResStr));
								ResStr.Close();  iStep++;
								ResStr = FLibAssembly.GetManifestResourceStream("UserDefinedEditor.mxsecurityreadonly.gif");
								m_SecurityImageList.Images.Add(new Bitmap(ResStr));
								ResStr.Close();  iStep++;
								ResStr = FLibAssembly.GetManifestResourceStream("UserDefinedEditor.mxsecurityindeterminate.gif");
								m_SecurityImageList.Images.Add(new Bitmap(ResStr));
								ResStr.Close();  iStep++;
							}
							catch (Exception)
							{
								// A missing resource makes the Bitmap constructor throw; the list
								// then keeps only the images added before the failure, and the
								// loop of adds stops there.
								Logger.LogError("SecurityImageList caught exception");
							}
						}

						// Treatment for the ReadOnly Image
						if (m_SecurityReadOnlyImageList == null)
						{
							m_SecurityReadOnlyImageList = new ImageList();
						}
						if (m_SecurityReadOnlyImageList != null)
						{
							m_SecurityReadOnlyImageList.ImageSize = new Size(20, 20);
							m_SecurityReadOnlyImageList.ColorDepth = ColorDepth.Depth8Bit;

							iStep = 0;
							try
							{
								// Same order as the normal list, with disabled variants for
								// indices 1 to 8; index 0 reuses the normal undefined image.
								ResStr = FLibAssembly.GetManifestResourceStream("UserDefinedEditor.mxsecurityundefined.gif");
								m_SecurityReadOnlyImageList.Images.Add(new Bitmap(ResStr));
								ResStr.Close();  iStep++;
								ResStr = FLibAssembly.GetManifestResourceStream("UserDefinedEditor.mxsecurityfreeaccess_dis.gif");
								m_SecurityReadOnlyImageList.Images.Add(new Bitmap(ResStr));
								ResStr.Close();  iStep++;
								ResStr = FLibAssembly.GetManifestResourceStream("UserDefinedEditor.mxsecurityoperate_dis.gif");
								m_SecurityReadOnlyImageList.Images.Add(new Bitmap(ResStr));
								ResStr.Close();  iStep++;
								ResStr = FLibAssembly.GetManifestResourceStream("UserDefinedEditor.mxsecuritysecuredwrite_dis.gif");
								m_SecurityReadOnlyImageList.Images.Add(new Bitmap(ResStr));
								ResStr.Close();  iStep++;
								ResStr = FLibAssembly.GetManifestResourceStream("UserDefinedEditor.mxsecurityverifiedwrite_dis.gif");
								m_SecurityReadOnlyImageList.Images.Add(new Bitmap(ResStr));
								ResStr.Close();  iStep++;
								ResStr = FLibAssembly.GetManifestResourceStream("UserDefinedEditor.mxsecuritytune_dis.gif");
								m_SecurityReadOnlyImageList.Images.Add(new Bitmap(ResStr));
								ResStr.Close();  iStep++;
								ResStr = FLibAssembly.GetManifestResourceStream("UserDefinedEditor.mxsecurityconfigure_dis.gif");
								m_SecurityReadOnlyImageList.Images.Add(new Bitmap(ResStr));
								ResStr.Close();  iStep++;
								ResStr = FLibAssembly.GetManifestResourceStream("UserDefinedEditor.mxsecurityreadonly_dis.gif");
								m_SecurityReadOnlyImageList.Images.Add(new Bitmap(ResStr));
								ResStr.Close();  iStep++;
								ResStr = FLibAssembly.GetManifestResourceStream("UserDefinedEditor.mxsecurityindeterminate_dis.gif");
								m_SecurityReadOnlyImageList.Images.Add(new Bitmap(ResStr));
								ResStr.Close();  iStep++;
							}
							catch (Exception)
							{
								Logger.LogError("ROSecurityImageList caught exception");
							}
						}
					}
				}
				// The image comes from the list matching the current Enabled state, at the index
				// held so far (0 unless a DataChange already ran).
				if (Enabled)
				{
					if (m_SecurityImageList != null)
						Image = m_SecurityImageList.Images[m_CurrentSecurityClassification];
				}
				else
				{
					if (m_SecurityReadOnlyImageList != null)
						Image = m_SecurityReadOnlyImageList.Images[m_CurrentSecurityClassification];
				}
			}

			// Initialized fires even when ParentForm is null.
			System.EventArgs eventArgs = new System.EventArgs();
			OnInitialized(eventArgs);
		}

		void IaaControl.DataChange(object sItem, object SubItem, object Val)
		{
			m_bDataChange = true;
			try
			{
				string strProp;
				// A null SubItem becomes "value", which matches neither property, so only
				// DataChanged is raised.
				if (SubItem == null)
					strProp = "value";
				else
					strProp = Convert.ToString(SubItem).ToLower();

				// Example: Val "MxSecurityTune" lowercases to "mxsecuritytune", matches
				// astrIconName[4] and gives index 5. An unknown or null value leaves index 0, the
				// undefined image.
				if (strProp == m_Property)
				{
					m_CurrentSecurityClassification = 0;
					if (Val != null)
					{
						string strIconName = Convert.ToString(Val).ToLower();
						for (int i = 0; i < astrIconName.Length; i++)
						{
							if (strIconName == astrIconName[i])
							{
								m_CurrentSecurityClassification = i + 1;
								break;
							}
						}
					}
					if (Enabled)
					{
						if (m_SecurityImageList != null)
							Image = m_SecurityImageList.Images[m_CurrentSecurityClassification];
					}
					else
					{
						if (m_SecurityReadOnlyImageList != null)
							Image = m_SecurityReadOnlyImageList.Images[m_CurrentSecurityClassification];
					}

					// The group owner is told after the image changes so it can recompute the
					// status it shows for its members.
					if (m_SecurityGroupOwner != null)
					{
						try 
						{
							m_SecurityGroupOwner.GroupSecurityStatusChanged();
						}
						catch (Exception ex)
						{
							if (m_ParentForm != null) m_ParentForm.LogException(ex);
						}
					}

				}
				else if (strProp == m_PropertyReadOnly)
				{
					// Read-only changes from the attribute are applied only when the form is
					// writable and the editor last enabled this control. A true or null value
					// disables it.
					if ((!m_ParentForm.ReadOnly) && (m_bEditorEnabled == true))
					{
						if (Val != null)
						{
							bool bSecurityClassReadOnly = Convert.ToBoolean(Val);
							if (bSecurityClassReadOnly)
							{
								m_bCASEnabled = false;
								base.Enabled = false;
							}
							else
							{
								m_bCASEnabled = true;
								base.Enabled = true;
							}
						}
						else
						{
							m_bCASEnabled = false;
							base.Enabled = false;
						}
					}
					// The image is refreshed even when the guard above skipped the enable change,
					// so a read-only update always redraws.
					if (Enabled)
					{
						if (m_SecurityImageList != null)
							Image = m_SecurityImageList.Images[m_CurrentSecurityClassification];
					}
					else
					{
						if (m_SecurityReadOnlyImageList != null)
							Image = m_SecurityReadOnlyImageList.Images[m_CurrentSecurityClassification];
					}
					if (m_SecurityGroupOwner != null)
					{
						try 
						{
							m_SecurityGroupOwner.GroupSecurityStatusChanged();
						}
						catch (Exception ex)
						{
							if (m_ParentForm != null) m_ParentForm.LogException(ex);
						}
					}
				}
			}
			catch (Exception ex)
			{ 
				// Any failure is logged rather than thrown; m_bDataChange is still reset and
				// DataChanged still fires below.
				if (m_ParentForm != null) m_ParentForm.LogException(ex);
			}
			m_bDataChange = false;
			DataChangeEventArgs e = new DataChangeEventArgs(sItem, SubItem, Val);
			OnDataChanged(e);
		}

		void IaaControl.Apply()
		{
			// Disabled controls raise no Applied event; handler exceptions are logged, not thrown
			// to the caller.
			if (!Enabled) return;
			if (m_ParentForm.EditorReady)
				if (m_bDirty == true)
					m_bDirty = false;
			try
			{
				System.EventArgs eventArgs = new System.EventArgs();
				OnApplied(eventArgs);
			}
			catch (Exception ex)
			{
				if (m_ParentForm != null) m_ParentForm.LogException(ex);
			}
		}

		void IaaControl.EditorLoaded()
		{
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
			// Writes base.Enabled directly, so m_bEditorEnabled keeps its value; OnEnabledChanged
			// still switches the image to the disabled list.
			base.Enabled = false;
		}

		void IaaControl.Close()
		{
			if (m_ParentForm != null)
			{
				// After Close the form reference is null, so later menu picks and SetSecurityState
				// write nothing and exceptions are not logged.
				m_ParentForm.SetToolTip(this, null);			// unsubscribe
			}
			m_ParentForm = null;
		}

		#endregion

		[Category("Archestra"), DefaultValue("")]
		public string Attribute
		{
			get { return m_Attribute; }
			set
			{
				// Old subscriptions are removed before the name changes, then the new pair is
				// subscribed one sub-property per call. Set before Initialize, the name is only
				// stored and Initialize subscribes it later.
				IaaControl ThisCtrl = this;
				if ((m_Attribute != null) && (m_Attribute != "") && (m_ParentForm != null))
				{
					m_ParentForm.UnsubscribeData(ThisCtrl, m_Attribute, m_Property);
					m_ParentForm.UnsubscribeData(ThisCtrl, m_Attribute, m_PropertyReadOnly);
				}

				if (m_ParentForm != null)
					m_ParentForm.SetToolTip(this, null);		// unsubscribe

				m_Attribute = value;
				m_bDirty = false;

				if ((m_Attribute != null) && (m_Attribute != "") && (m_ParentForm != null))
				{
					m_ParentForm.SubscribeData(ThisCtrl, m_Attribute, m_Property);
					m_ParentForm.SubscribeData(ThisCtrl, m_Attribute, m_PropertyReadOnly);
					m_ParentForm.SetToolTip(this, m_Attribute);
				}
			}
		}

		[Category("Archestra"), DefaultValue(E_AACONTROLSTYLE.eAACONTROLSTYLE_Configure | E_AACONTROLSTYLE.eAACONTROLSTYLE_Visible)]
		public E_AACONTROLSTYLE ControlStyle
		{
			get { return m_eControlStyle; }
			set { m_eControlStyle = value; }
		}

		/// <summary>
		/// Hides the base property so editor-driven changes record m_bEditorEnabled; on a read-only
		/// form the call is ignored entirely.
		/// </summary>
		public new bool Enabled
		{
			get { return base.Enabled; }
			set
			{
				if ((m_ParentForm != null) && m_ParentForm.ReadOnly) return;
				m_bEditorEnabled = value;
				// Setting base.Enabled also runs OnEnabledChanged, which refreshes the image and
				// notifies the owner outside DataChange.
				base.Enabled = value;
				if (Enabled)
				{
					if (m_SecurityImageList != null)
						Image = m_SecurityImageList.Images[m_CurrentSecurityClassification];
				}
				else
				{
					if (m_SecurityReadOnlyImageList != null)
						Image = m_SecurityReadOnlyImageList.Images[m_CurrentSecurityClassification];
				}
				if (m_SecurityGroupOwner != null)
				{
					try 
					{
						m_SecurityGroupOwner.GroupSecurityStatusChanged();
					}
					catch (Exception ex)
					{
						if (m_ParentForm != null) m_ParentForm.LogException(ex);
					}
				}

			}
		}

		#region inherited functional code

		/// <summary>
		/// Parallel arrays: menu item i shows astrText[i], writes astrIconName[i], and stands for
		/// image index i + 1.
		/// </summary>
		private static string[] astrText = { "Free Access", "Operate", "Secured Write", "Verified Write", "Tune", "Configure", "Read Only" };
		private static string[] astrIconName = { "mxsecurityfreeaccess", "mxsecurityoperate", "mxsecuritysecuredwrite", "mxsecurityverifiedwrite", "mxsecuritytune", "mxsecurityconfigure", "mxsecurityreadonly" };
		/// <summary>
		/// With 16-pixel small icons this gives 21, so STRIPE_WIDTH is 26.
		/// </summary>
		private static int iconSize = SystemInformation.SmallIconSize.Width + 5;
		private static int BITMAP_SIZE = 20;
		private static int STRIPE_WIDTH = iconSize + 5;

		public aaSecurityClassificationIcon()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Seven owner-drawn items, one per astrText entry, share one handler of each kind;
			// each handler tells the items apart by sender or index.
			MenuItem[] mi = new MenuItem[astrText.Length];
			EventHandler eh = new EventHandler(MenuOnClick);
			MeasureItemEventHandler miea = new MeasureItemEventHandler(MenuOnMeasureItem);
			DrawItemEventHandler diea = new DrawItemEventHandler(MenuOnDrawItem);

			for (int i = 0; i < mi.Length; i++)
			{
				mi[i] = new MenuItem(astrText[i]);
				mi[i].OwnerDraw = true;
				mi[i].Click += eh;
				mi[i].MeasureItem += miea;
				mi[i].DrawItem += diea;
			}
			this.scMenu.MenuItems.AddRange(mi);

			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			BackColor = System.Drawing.Color.Transparent;
			m_CurrentSecurityClassification = 0;
			// Seeds the editor-requested state from the base Enabled value at construction.
			m_bEditorEnabled = Enabled;
		}



		MenuItem miSelection;
		/// <summary>
		/// Index into both image lists; DataChange and the menu produce 0 to 7.
		/// </summary>
		int m_CurrentSecurityClassification = 0;
		/// <summary>
		/// Height from the last MeasureItem call, used by DrawIcon to centre the bitmap vertically.
		/// </summary>
		int m_itemHeight;
		private ImageList m_SecurityImageList;
		private ImageList m_SecurityReadOnlyImageList;

		private void MenuOnClick(object obj, EventArgs ea)
		{
			miSelection = (MenuItem)obj;
			// Menu item i names astrIconName[i], which is state (image index) i + 1, as in
			// DataChange.
			m_CurrentSecurityClassification = miSelection.Index + 1;

			// The local index changes even when nothing is bound and no data is written.
			if (m_Attribute != null && m_Attribute != "" && m_ParentForm != null)
				m_ParentForm.SetData(m_Attribute, m_Property, astrIconName[miSelection.Index]);
		}

		void MenuOnMeasureItem(Object obj, MeasureItemEventArgs miea)
		{
			MenuItem mi = (MenuItem)obj;
			StringFormat strFmt = new StringFormat();

			strFmt.LineAlignment = StringAlignment.Center;
			strFmt.Alignment = StringAlignment.Near;

			SizeF sizef = miea.Graphics.MeasureString(mi.Text, SystemInformation.MenuFont,
				1000, strFmt);

			// 25 extra pixels leave room for the icon column; MenuOnDrawItem uses a 25-wide icon
			// rectangle and starts text 26 pixels in.
			miea.ItemWidth = (int)Math.Ceiling(sizef.Width) + 25;
			miea.ItemHeight = (int)Math.Ceiling(sizef.Height) + 8;
			m_itemHeight = miea.ItemHeight;
		}

		void MenuOnDrawItem(Object obj, DrawItemEventArgs diea)
		{
			MenuItem mi = (MenuItem)obj;
			Graphics grfx = diea.Graphics;
			Brush brush;
			Rectangle rectBitmap = diea.Bounds;
			Rectangle rectText = diea.Bounds;
			rectBitmap.Width = 25;
			rectText.X += 26;

			StringFormat strFmt = new StringFormat();

			strFmt.LineAlignment = StringAlignment.Center;
			strFmt.Alignment = StringAlignment.Near;

			diea.DrawBackground();

			try
			{
				// Menu item i draws image i + 1, skipping the undefined image at 0. If the list is
				// missing or short, the exception is logged and the text is still drawn.
				DrawIcon(grfx, m_SecurityImageList.Images[diea.Index + 1], rectBitmap, ((diea.State & DrawItemState.Selected) > 0));
			}
			catch (Exception ex)
			{
				if (m_ParentForm != null) m_ParentForm.LogException(ex);
			}

			if ((diea.State & DrawItemState.Selected) != 0)
				brush = SystemBrushes.HighlightText;
			else
				brush = SystemBrushes.FromSystemColor(SystemColors.MenuText);

			grfx.DrawString(mi.Text, SystemInformation.MenuFont, brush,
				rectText, strFmt);
		}

		public void DrawIcon(Graphics g, Image icon, Rectangle bounds, bool selected)
		{
			// Example: item height 24 and BITMAP_SIZE 20 put the icon 2 pixels down; STRIPE_WIDTH
			// 26 puts it 3 pixels right.
			int top = bounds.Top + ((m_itemHeight - BITMAP_SIZE) / 2);
			int left = bounds.Left + ((STRIPE_WIDTH - BITMAP_SIZE) / 2);
			// A selected item shows a disabled-style shadow at the normal position, with the image
			// drawn one pixel up and left over it. An unselected item draws only the image, at the
			// shadow's position.
			if (selected)
			{
				ControlPaint.DrawImageDisabled(g, icon, left + 1, top, Color.Black);
				g.DrawImage(icon, left, top - 1);
			}
			else
			{
				g.DrawImage(icon, left + 1, top);
			}
		}

		private Image CheckTransparency(Image img)
		{
			// Bitmaps without an alpha channel get the colour of their top-left pixel made
			// transparent, in place on the passed bitmap; the cast means a non-Bitmap image
			// throws.
			if (!(Image.IsAlphaPixelFormat(img.PixelFormat)))
			{
				Bitmap orgImage = (Bitmap)img;
				orgImage.MakeTransparent(orgImage.GetPixel(0, 0));
				img = orgImage;
			}
			return img;
		}

		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Detaches the Click handler attached in InitializeComponent.
				this.Click -= new System.EventHandler(this.aaSecurityClassificationIcon_Click);
				if (components != null)
				{
					components.Dispose();
				}
				// Images are cleared before the list is disposed, and the fields are nulled so
				// later refresh code finds no list.
				if (m_SecurityImageList != null)
				{
					m_SecurityImageList.Images.Clear();
					m_SecurityImageList.Dispose();
					m_SecurityImageList = null;
				}
				if (m_SecurityReadOnlyImageList != null)
				{
					m_SecurityReadOnlyImageList.Images.Clear();
					m_SecurityReadOnlyImageList.Dispose();
					m_SecurityReadOnlyImageList = null;
				}
			}
			base.Dispose(disposing);
			// Event subscribers are dropped after base disposal so handlers are not kept
			// referenced by the disposed control.
			Initialized = null;
			DataChanged = null;
			Applied = null;
			components = null;
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(aaSecurityClassificationIcon));
			this.scMenu = new System.Windows.Forms.ContextMenu();

			this.Cursor = System.Windows.Forms.Cursors.Hand;
		
			this.Image = ((System.Drawing.Bitmap)(resources.GetObject("$this.Image")));
			this.Size = new System.Drawing.Size(20, 20);
		
			this.Click += new System.EventHandler(this.aaSecurityClassificationIcon_Click);
		
		}

		#endregion
        /// <summary>
        /// Gets state
        /// mxSecurityUndefined = 0,
        /// mxSecurityFreeAccess= 1,
        /// mxSecurityOperate = 2, 
        /// mxSecuritySecuredWrite = 3,
        /// mxSecurityVerifiedWrite = 4,
        /// mxSecurityTune = 5,
        /// mxSecurityConfigure = 6,
        /// </summary>
        public int GetSecurityState()
        {
            // Returns the raw image index: 0 for undefined or unmatched, then 1 to 7 in
            // astrIconName order, so 7 is the read-only name.
            return m_CurrentSecurityClassification;
        }
        /// <summary>
        /// Sets the group owner of the control
        /// </summary>
        public void SetGroupSecurityOwner(aaSecurityClassificationGroupIcon SecurityGroupOwner)
        {
            // Every image or enable change in this control then calls GroupSecurityStatusChanged
            // on this owner.
            m_SecurityGroupOwner = SecurityGroupOwner;
        }
        /// <summary>
        /// Sets The State of the Control
        /// </summary>
        public void SetSecurityState(int State)
        {
            // Don't try to write state, if control is disabled ...
            if (!Enabled)
                return;
            // Writes only when bound, the editor is ready and no incoming change is being handled,
            // so an incoming value is not echoed back; otherwise the stored index is left as it
            // was.
            if (m_Attribute != null && m_Attribute != "" && m_ParentForm != null && m_ParentForm.EditorReady == true && m_bDataChange == false)
            {
                m_CurrentSecurityClassification = State;
                // State is numbered as GetSecurityState gives it, so it must be 1 to 7 and names
                // astrIconName[State - 1]. Any other value throws.
                m_ParentForm.SetData(m_Attribute, m_Property, astrIconName[m_CurrentSecurityClassification - 1]);
            }
        }
 
        /// <summary>
        /// Optional owner; null means no group notifications.
        /// </summary>
        protected aaSecurityClassificationGroupIcon m_SecurityGroupOwner = null;

        private void aaSecurityClassificationIcon_Click(object sender, System.EventArgs e)
        {
            // The menu opens only when enabled and a classification other than undefined is held,
            // so an unclassified control cannot be set by clicking.
            if (Enabled && m_CurrentSecurityClassification != 0)
            {
                this.Select();
                // The cursor position is converted to client coordinates so the menu opens where
                // the user clicked.
                Point pnt = this.PointToClient(Control.MousePosition);

                this.scMenu.Show(this, pnt);
            }
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            try
            {
                // A failing base handler is logged so the image refresh below still runs.
                base.OnEnabledChanged(e);
            }
            catch (Exception ex)
            {
                if (m_ParentForm != null) m_ParentForm.LogException(ex);
            }
            // Inside DataChange the refresh is skipped, because DataChange picks the image and
            // notifies the owner itself.
            if (!m_bDataChange)
            {
                if (Enabled)
                {
                    if (m_SecurityImageList != null)
                        Image = m_SecurityImageList.Images[m_CurrentSecurityClassification];
                }
                else
                {
                    if (m_SecurityReadOnlyImageList != null)
                        Image = m_SecurityReadOnlyImageList.Images[m_CurrentSecurityClassification];
                }
                if (m_SecurityGroupOwner != null)
                {
                    try
                    {
                        m_SecurityGroupOwner.GroupSecurityStatusChanged();
                    }
                    catch (Exception ex)
                    {
                        if (m_ParentForm != null) m_ParentForm.LogException(ex);
                    }
                }
            }
        }
	}
}
