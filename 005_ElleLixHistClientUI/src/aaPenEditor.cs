/*
 * A user control for choosing a pen's color with a color button, a width from 1 to 10, and one of
 * five dash styles from an owner-drawn list. Clients read and write these through properties and
 * subscribe to one change event per value. A change of the button's back color or of the width
 * invalidates the style list, so its sample lines are redrawn at the current width, and then
 * raises the matching event. Width and style changes also repaint the parent, but only when a
 * handler is attached.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ElleLix.HistClient.UI
{
	/// <summary>
	/// Control for editing the color, width and dash style of a pen.
	/// </summary>
	public class aaPenEditor : UserControl
	{
		private ElleLix.HistClient.Util.aaColorButton btnColor;
		private System.Windows.Forms.Label lblColor;
		private System.Windows.Forms.Label lblWidth;
		private System.Windows.Forms.Label lblStyle;
		private System.Windows.Forms.ComboBox cboStyle;
		/// <summary>
		/// Items are boxed ints, so the width getter and DrawItem cast SelectedItem straight back
		/// with (int).
		/// </summary>
		private static readonly object[] s_widths = {1, 2, 3, 4, 5, 6, 7, 8, 9, 10};
		private System.Windows.Forms.ComboBox cboWidth;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Creates a new pen editor.
		/// </summary>
        [System.Security.Permissions.PermissionSetAttribute(System.Security.Permissions.SecurityAction.Demand, Name = "Execution"), System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Assert, ControlThread = true)]
		public aaPenEditor()
		{
			// Runs before InitializeComponent loads resources, so resource lookup uses the same
			// culture as the thread's formatting culture.
			System.Threading.Thread.CurrentThread.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentCulture;
			//
			// Required for Windows.Forms Class Composition Designer support
			//
			InitializeComponent();

			SetStyle(ControlStyles.SupportsTransparentBackColor, true);

			cboWidth.Items.AddRange(s_widths);
            
			// No client can have subscribed yet, so the change events raised by these first
			// selections reach no handler.
			cboWidth.SelectedIndex = 0;

			// The DrawItem handler casts each item back to DashStyle by its index, so every item
			// added here must be a DashStyle.
			cboStyle.Items.Add(DashStyle.Solid);
			cboStyle.Items.Add(DashStyle.Dash);
			cboStyle.Items.Add(DashStyle.DashDot);
			cboStyle.Items.Add(DashStyle.DashDotDot);
			cboStyle.Items.Add(DashStyle.Dot);

			cboStyle.SelectedIndex = 0;
        }

		/// <summary>
		/// delegate used to notify client
		/// to change the pen color
		/// </summary>
		public delegate void PenColorChangedDelegate(object sender, EventArgs args);
		/// <summary>
		/// Backing field for the explicit add and remove accessors; it stays null while nobody is
		/// subscribed.
		/// </summary>
		private PenColorChangedDelegate m_penColorChangedDelegate = null;
		/// <summary>
		/// a event that is fired when the pen
		///	color is changed.
		/// </summary>
		public event PenColorChangedDelegate PenColorChanged 
		{
			add
			{
				m_penColorChangedDelegate += value;
			}
			remove
			{
				m_penColorChangedDelegate -= value;
			}
		}


		/// <summary>
		/// delegate used to notify client
		/// to change the pen width
		/// </summary>
        public delegate void PenWidthChangedDelegate(object sender, EventArgs args);
		private PenWidthChangedDelegate m_penWidthChangedDelegate = null;
		/// <summary>
		/// a event that is fired when the pen width
		///	is changed.
		/// </summary>
		public event PenWidthChangedDelegate PenWidthChanged 
		{
			add
			{
				m_penWidthChangedDelegate += value;
			}
			remove
			{
				m_penWidthChangedDelegate -= value;
			}
		}

		/// <summary>
		/// delegate used to notify client
		/// to change the pen style
		/// </summary>
		public delegate void PenStyleChangedDelegate(object sender, EventArgs args);
		private PenStyleChangedDelegate m_penStyleChangedDelegate = null;
		/// <summary>
		/// a event that is fired when the pen style
		///	is changed.
		/// </summary>
		public event PenStyleChangedDelegate PenStyleChanged 
		{
			add
			{
				m_penStyleChangedDelegate += value;
			}
			remove
			{
				m_penStyleChangedDelegate -= value;
			}
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(aaPenEditor));
			this.btnColor = new ElleLix.HistClient.Util.aaColorButton();
			this.lblColor = new System.Windows.Forms.Label();
			this.lblWidth = new System.Windows.Forms.Label();
			this.lblStyle = new System.Windows.Forms.Label();
			this.cboStyle = new System.Windows.Forms.ComboBox();
			this.cboWidth = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// btnColor
			// 
			this.btnColor.AccessibleDescription = resources.GetString("btnColor.AccessibleDescription");
			this.btnColor.AccessibleName = resources.GetString("btnColor.AccessibleName");
			this.btnColor.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnColor.Anchor")));
			this.btnColor.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnColor.BackgroundImage")));
			this.btnColor.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnColor.Dock")));
			this.btnColor.Enabled = ((bool)(resources.GetObject("btnColor.Enabled")));
			this.btnColor.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnColor.FlatStyle")));
			this.btnColor.Font = ((System.Drawing.Font)(resources.GetObject("btnColor.Font")));
			this.btnColor.Image = ((System.Drawing.Image)(resources.GetObject("btnColor.Image")));
			this.btnColor.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnColor.ImageAlign")));
			this.btnColor.ImageIndex = ((int)(resources.GetObject("btnColor.ImageIndex")));
			this.btnColor.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnColor.ImeMode")));
			this.btnColor.Location = ((System.Drawing.Point)(resources.GetObject("btnColor.Location")));
			this.btnColor.Name = "btnColor";
			this.btnColor.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnColor.RightToLeft")));
			this.btnColor.Size = ((System.Drawing.Size)(resources.GetObject("btnColor.Size")));
			this.btnColor.TabIndex = ((int)(resources.GetObject("btnColor.TabIndex")));
			this.btnColor.Text = resources.GetString("btnColor.Text");
			this.btnColor.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnColor.TextAlign")));
			this.btnColor.Visible = ((bool)(resources.GetObject("btnColor.Visible")));
			this.btnColor.BackColorChanged += new System.EventHandler(this.btnColor_BackColorChanged);
			// 
			// lblColor
			// 
			this.lblColor.AccessibleDescription = resources.GetString("lblColor.AccessibleDescription");
			this.lblColor.AccessibleName = resources.GetString("lblColor.AccessibleName");
			this.lblColor.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblColor.Anchor")));
			this.lblColor.AutoSize = ((bool)(resources.GetObject("lblColor.AutoSize")));
			this.lblColor.BackColor = System.Drawing.Color.Transparent;
			this.lblColor.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblColor.Dock")));
			this.lblColor.Enabled = ((bool)(resources.GetObject("lblColor.Enabled")));
			this.lblColor.Font = ((System.Drawing.Font)(resources.GetObject("lblColor.Font")));
			this.lblColor.Image = ((System.Drawing.Image)(resources.GetObject("lblColor.Image")));
			this.lblColor.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblColor.ImageAlign")));
			this.lblColor.ImageIndex = ((int)(resources.GetObject("lblColor.ImageIndex")));
			this.lblColor.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblColor.ImeMode")));
			this.lblColor.Location = ((System.Drawing.Point)(resources.GetObject("lblColor.Location")));
			this.lblColor.Name = "lblColor";
			this.lblColor.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblColor.RightToLeft")));
			this.lblColor.Size = ((System.Drawing.Size)(resources.GetObject("lblColor.Size")));
			this.lblColor.TabIndex = ((int)(resources.GetObject("lblColor.TabIndex")));
			this.lblColor.Text = resources.GetString("lblColor.Text");
			this.lblColor.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblColor.TextAlign")));
			this.lblColor.Visible = ((bool)(resources.GetObject("lblColor.Visible")));
			// 
			// lblWidth
			// 
			this.lblWidth.AccessibleDescription = resources.GetString("lblWidth.AccessibleDescription");
			this.lblWidth.AccessibleName = resources.GetString("lblWidth.AccessibleName");
			this.lblWidth.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblWidth.Anchor")));
			this.lblWidth.AutoSize = ((bool)(resources.GetObject("lblWidth.AutoSize")));
			this.lblWidth.BackColor = System.Drawing.Color.Transparent;
			this.lblWidth.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblWidth.Dock")));
			this.lblWidth.Enabled = ((bool)(resources.GetObject("lblWidth.Enabled")));
			this.lblWidth.Font = ((System.Drawing.Font)(resources.GetObject("lblWidth.Font")));
			this.lblWidth.Image = ((System.Drawing.Image)(resources.GetObject("lblWidth.Image")));
			this.lblWidth.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblWidth.ImageAlign")));
			this.lblWidth.ImageIndex = ((int)(resources.GetObject("lblWidth.ImageIndex")));
			this.lblWidth.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblWidth.ImeMode")));
			this.lblWidth.Location = ((System.Drawing.Point)(resources.GetObject("lblWidth.Location")));
			this.lblWidth.Name = "lblWidth";
			this.lblWidth.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblWidth.RightToLeft")));
			this.lblWidth.Size = ((System.Drawing.Size)(resources.GetObject("lblWidth.Size")));
			this.lblWidth.TabIndex = ((int)(resources.GetObject("lblWidth.TabIndex")));
			this.lblWidth.Text = resources.GetString("lblWidth.Text");
			this.lblWidth.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblWidth.TextAlign")));
			this.lblWidth.Visible = ((bool)(resources.GetObject("lblWidth.Visible")));
			// 
			// lblStyle
			// 
			this.lblStyle.AccessibleDescription = resources.GetString("lblStyle.AccessibleDescription");
			this.lblStyle.AccessibleName = resources.GetString("lblStyle.AccessibleName");
			this.lblStyle.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblStyle.Anchor")));
			this.lblStyle.AutoSize = ((bool)(resources.GetObject("lblStyle.AutoSize")));
			this.lblStyle.BackColor = System.Drawing.Color.Transparent;
			this.lblStyle.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblStyle.Dock")));
			this.lblStyle.Enabled = ((bool)(resources.GetObject("lblStyle.Enabled")));
			this.lblStyle.Font = ((System.Drawing.Font)(resources.GetObject("lblStyle.Font")));
			this.lblStyle.Image = ((System.Drawing.Image)(resources.GetObject("lblStyle.Image")));
			this.lblStyle.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblStyle.ImageAlign")));
			this.lblStyle.ImageIndex = ((int)(resources.GetObject("lblStyle.ImageIndex")));
			this.lblStyle.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblStyle.ImeMode")));
			this.lblStyle.Location = ((System.Drawing.Point)(resources.GetObject("lblStyle.Location")));
			this.lblStyle.Name = "lblStyle";
			this.lblStyle.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblStyle.RightToLeft")));
			this.lblStyle.Size = ((System.Drawing.Size)(resources.GetObject("lblStyle.Size")));
			this.lblStyle.TabIndex = ((int)(resources.GetObject("lblStyle.TabIndex")));
			this.lblStyle.Text = resources.GetString("lblStyle.Text");
			this.lblStyle.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblStyle.TextAlign")));
			this.lblStyle.Visible = ((bool)(resources.GetObject("lblStyle.Visible")));
			// 
			// cboStyle
			// 
			this.cboStyle.AccessibleDescription = resources.GetString("cboStyle.AccessibleDescription");
			this.cboStyle.AccessibleName = resources.GetString("cboStyle.AccessibleName");
			this.cboStyle.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cboStyle.Anchor")));
			this.cboStyle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cboStyle.BackgroundImage")));
			this.cboStyle.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cboStyle.Dock")));
			this.cboStyle.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cboStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboStyle.Enabled = ((bool)(resources.GetObject("cboStyle.Enabled")));
			this.cboStyle.Font = ((System.Drawing.Font)(resources.GetObject("cboStyle.Font")));
			this.cboStyle.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cboStyle.ImeMode")));
			this.cboStyle.IntegralHeight = ((bool)(resources.GetObject("cboStyle.IntegralHeight")));
			this.cboStyle.ItemHeight = ((int)(resources.GetObject("cboStyle.ItemHeight")));
			this.cboStyle.Location = ((System.Drawing.Point)(resources.GetObject("cboStyle.Location")));
			this.cboStyle.MaxDropDownItems = ((int)(resources.GetObject("cboStyle.MaxDropDownItems")));
			this.cboStyle.MaxLength = ((int)(resources.GetObject("cboStyle.MaxLength")));
			this.cboStyle.Name = "cboStyle";
			this.cboStyle.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cboStyle.RightToLeft")));
			this.cboStyle.Size = ((System.Drawing.Size)(resources.GetObject("cboStyle.Size")));
			this.cboStyle.TabIndex = ((int)(resources.GetObject("cboStyle.TabIndex")));
			this.cboStyle.Text = resources.GetString("cboStyle.Text");
			this.cboStyle.Visible = ((bool)(resources.GetObject("cboStyle.Visible")));
			this.cboStyle.SelectedValueChanged += new System.EventHandler(this.cboStyle_SelectedValueChanged);
			this.cboStyle.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cboStyle_DrawItem);
			// 
			// cboWidth
			// 
			this.cboWidth.AccessibleDescription = resources.GetString("cboWidth.AccessibleDescription");
			this.cboWidth.AccessibleName = resources.GetString("cboWidth.AccessibleName");
			this.cboWidth.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cboWidth.Anchor")));
			this.cboWidth.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cboWidth.BackgroundImage")));
			this.cboWidth.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cboWidth.Dock")));
			this.cboWidth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboWidth.Enabled = ((bool)(resources.GetObject("cboWidth.Enabled")));
			this.cboWidth.Font = ((System.Drawing.Font)(resources.GetObject("cboWidth.Font")));
			this.cboWidth.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cboWidth.ImeMode")));
			this.cboWidth.IntegralHeight = ((bool)(resources.GetObject("cboWidth.IntegralHeight")));
			this.cboWidth.ItemHeight = ((int)(resources.GetObject("cboWidth.ItemHeight")));
			this.cboWidth.Location = ((System.Drawing.Point)(resources.GetObject("cboWidth.Location")));
			this.cboWidth.MaxDropDownItems = ((int)(resources.GetObject("cboWidth.MaxDropDownItems")));
			this.cboWidth.MaxLength = ((int)(resources.GetObject("cboWidth.MaxLength")));
			this.cboWidth.Name = "cboWidth";
			this.cboWidth.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cboWidth.RightToLeft")));
			this.cboWidth.Size = ((System.Drawing.Size)(resources.GetObject("cboWidth.Size")));
			this.cboWidth.TabIndex = ((int)(resources.GetObject("cboWidth.TabIndex")));
			this.cboWidth.Text = resources.GetString("cboWidth.Text");
			this.cboWidth.Visible = ((bool)(resources.GetObject("cboWidth.Visible")));
			this.cboWidth.SelectedValueChanged += new System.EventHandler(this.cboWidth_SelectedValueChanged);
			// 
			// aaPenEditor
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.cboWidth);
			this.Controls.Add(this.cboStyle);
			this.Controls.Add(this.lblStyle);
			this.Controls.Add(this.lblWidth);
			this.Controls.Add(this.lblColor);
			this.Controls.Add(this.btnColor);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "aaPenEditor";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.ResumeLayout(false);

		}
		#endregion

		private void cboStyle_DrawItem(object sender, DrawItemEventArgs e)
		{
			// Falls back to width 1 when no width is selected, for example after PenWidth was set
			// to zero or less.
			int nWidth = 1;

			if ( cboWidth.SelectedItem != null )
			{
				nWidth =(int) cboWidth.SelectedItem;
			}
			
			e.DrawBackground();

			// Index is -1 when the closed list has no selection; then only the background and
			// focus rectangle are drawn.
			if ( e.Index >= 0 )
			{
				using ( Pen p = new Pen(e.ForeColor , nWidth) )
				{
					p.DashStyle = (DashStyle)cboStyle.Items[e.Index];
					Rectangle r = e.Bounds;
					// Draws the sample across the full item width at its vertical middle; bounds
					// with Top 10 and Bottom 24 give y 17.
					e.Graphics.DrawLine(p , r.Left, (r.Top + r.Bottom)/2 , r.Right, (r.Top + r.Bottom)/2 );
				}
			}
			e.DrawFocusRectangle();
		}


        [System.Security.Permissions.UIPermissionAttribute(System.Security.Permissions.SecurityAction.Assert, Window = System.Security.Permissions.UIPermissionWindow.AllWindows)]
		private void cboWidth_SelectedValueChanged(object sender, EventArgs e)
		{
			// Sample lines in the style list are drawn with the selected width, so they must be
			// redrawn.
			cboStyle.Invalidate();
			if ( m_penWidthChangedDelegate != null )
			{
				m_penWidthChangedDelegate(sender , e);			
				// The parent is repainted only when a width handler exists, and only if the
				// control has a parent.
				if ( Parent != null )
				{
					Parent.Invalidate( true );
				}
			}
		}

		private void btnColor_BackColorChanged(object sender, EventArgs e)
		{
			// Invalidates the style samples before notifying any color handler.
			cboStyle.Invalidate();
			if ( m_penColorChangedDelegate != null )
			{
				m_penColorChangedDelegate( sender , e );
			}
		}

        [System.Security.Permissions.UIPermissionAttribute(System.Security.Permissions.SecurityAction.Assert, Window = System.Security.Permissions.UIPermissionWindow.AllWindows)]
		private void cboStyle_SelectedValueChanged(object sender, EventArgs e)
		{
			if ( m_penStyleChangedDelegate != null )
			{
				m_penStyleChangedDelegate( sender , e );			
				
				// Parent is not checked for null here; an exception from a missing parent is
				// swallowed by the empty catch.
				try
				{
					Parent.Invalidate( true );
				}
				catch{}
			}
		}

		/// <summary>
		/// Pen color
		/// </summary>
		public Color PenColor
		{
			get
			{
				return btnColor.BackColor;
			}
			set
			{
				btnColor.BackColor = value;
			}
		}

		/// <summary>
		/// Pen width
		/// Zero means it is not set
		/// </summary>
		public int PenWidth
		{
			get
			{
				if ( cboWidth.SelectedItem == null )
				{
					return 0;
				}
				return (int)cboWidth.SelectedItem;
			}
			set
			{
				// Zero or negative clears the selection, so the getter then returns 0.
				if ( value <= 0 )
				{
					cboWidth.SelectedItem = null;
				}
				else
				{
					cboWidth.SelectedItem = value;
				}
			}
		}

		/// <summary>
		/// Pen style
		/// Custom style means it is not set.
		/// </summary>
		public System.Drawing.Drawing2D.DashStyle PenStyle
		{
			get
			{
				if ( cboStyle.SelectedItem == null )
				{
					return DashStyle.Custom;
				}
				return (DashStyle) cboStyle.SelectedItem;
			}

			set
			{
				// Custom is not in the list, so it stands for no selection and clears it; the
				// getter maps a null selection back to Custom.
				if ( value == DashStyle.Custom )
				{
					cboStyle.SelectedItem = null;
				}
				else
				{
					cboStyle.SelectedItem = value;
				}
			}
		}

		/// <summary>
		/// Pen proerties
		/// </summary>
		public aaPenProperties PenProperties
		{
			get
			{
				return new aaPenProperties(PenColor , PenWidth , PenStyle);
			}
			set
			{
				// Each setter raises its own change event, so a handler fired by the color change
				// still sees the old width and style.
				PenColor = value.Color;
				PenWidth = value.Width;
				PenStyle = value.DashStyle;
			}
		}
	}
}
