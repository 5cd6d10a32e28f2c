/*
 * Drop-down list bound to one editor attribute: it fills its items from the attribute's
 * enumstringarray property and writes the chosen text back as the attribute's value. Initialize or
 * the Attribute setter subscribe it on the parent editor form. The form then calls DataChange with
 * enumstringarray to rebuild the list, value to select an item, or valuereadonly to lock the
 * control. A user selection flows through OnSelectedIndexChanged to SaveData, and the
 * m_bDataChange and m_bSetData flags stop updates from the form being written straight back.
 */
namespace Archestra.Editors.CustomControls {
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
    using Archestra.Editors;
    using Archestra.Editors.CustomControls;
	using ArchestraEditorFramework;

	public class aaEngineTypeComboBox : System.Windows.Forms.ComboBox, ArchestraEditorFramework.IaaControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#region Event Handling

		[Category("Archestra")]
		public event InitializedEventHandler Initialized;
		[Category("Archestra")]
		public event DataChangedEventHandler DataChanged;
		[Category("Archestra")]
		public event AppliedEventHandler Applied;
		
		protected virtual void OnInitialized(EventArgs e)
		{
			if (Initialized != null)
				Initialized(this, e);
		}

		protected virtual void OnDataChanged(DataChangeEventArgs e)
		{
			if (DataChanged != null)
				DataChanged(this, e);
		}

		protected virtual void OnApplied(EventArgs e)
		{
			if (Applied != null)
				Applied(this, e);
		}

		void IaaControl.Initialize(aaBaseEditorForm ParentForm)
		{
			m_ParentForm = ParentForm;
			// Subscription needs both a parent form and a non-empty attribute; without them the
			// control stays unbound but Initialized is still raised.
			if (m_ParentForm!=null && m_Attribute!=null && m_Attribute!="")
			{
                IaaControl ctlThis = this as IaaControl;
				m_ParentForm.SubscribeData(ctlThis, m_Attribute, m_Property, m_PropertyReadOnly, "value");
				m_ParentForm.SetToolTip(this, m_Attribute);
			}
			EventArgs e = new EventArgs();
			OnInitialized(e);
		}
		
		void IaaControl.DataChange(object sItem, object SubItem, object sVal)
		{
			// While this flag is set, selection changes made below reach SaveData but are not
			// written back, so loading a value from the form neither calls SetData nor marks the
			// editor dirty.
			m_bDataChange = true;

			string	strSubItem;
			try
			{
				// A null SubItem counts as value; other names are lowercased so they match the
				// lowercase property constants whatever case the caller uses.
				if (SubItem==null)
					strSubItem = "value";
				else
					strSubItem = System.Convert.ToString(SubItem).ToLower();
				if (strSubItem==m_Property)
				{
					//
					// handle in a different manner here, and make sure you string value read is
					// in the list you expect, as lists can change
					//
					if (m_Attribute!=null && m_Attribute!="" && m_ParentForm!=null)
					{
						try
						{
							// The list is rebuilt from scratch each time, which drops the current
							// selection; it is restored below from the form's stored value. If
							// sVal is not an array the list is left empty.
							this.Items.Clear();
							System.Array vals = sVal as System.Array;
							if (vals!=null)
							{
								int catVal = 0;
								object val = m_ParentForm.GetData("_Category");
								if(val != null)
								{
									catVal = System.Convert.ToInt32(val);
									val = null;
								}
								// Bounds are taken from the array, so arrays whose lower bound
								// isn't zero are read in full. With catVal 1, entries equal to
								// semiauto in any case are skipped: values Auto, SemiAuto, Manual
								// give items Auto, Manual.
								for (int n=vals.GetLowerBound(0);n<=vals.GetUpperBound(0);n++)
								{
									if(catVal == 1)
									{
										string strVal = System.Convert.ToString(vals.GetValue(n)).ToLower();
										if(strVal != "semiauto")
										{
											Items.Add(System.Convert.ToString(vals.GetValue(n)));
										}
									}
									else
									{
									    Items.Add(System.Convert.ToString(vals.GetValue(n)));
									}
								}
								object objSetTo = m_ParentForm.GetData(this.Attribute, "value");
								if (objSetTo!=null)
								{
									string strSetTo = System.Convert.ToString(objSetTo);
									if (strSetTo!=null && strSetTo!="")
									{
										// FindStringExact ignores case; if the stored value was
										// filtered out or isn't listed, nFnd is -1 and the control
										// is left with no selection.
										int nFnd = this.FindStringExact(strSetTo);
										if (nFnd>=0)
										{
											this.SelectedIndex = nFnd;																		
										}
									}
								}
							}
						}
						catch(System.Exception oError)
						{
							if (m_ParentForm!=null)
								m_ParentForm.LogException(oError);
						}
					}
				}
				else if (strSubItem=="value")
				{
					if (sVal!=null)
					{
					    string strSetTo = System.Convert.ToString(sVal);
						if (strSetTo!=null && strSetTo!="")
						{
							int nFnd = this.FindStringExact(strSetTo);
							if (nFnd>=0)
							{
								this.SelectedIndex = nFnd;
							}
						}
					}
				}
				else if (strSubItem==m_PropertyReadOnly && !m_ParentForm.ReadOnly && m_bEditorEnabled)
				{
					// Acts only when the form isn't read-only and the editor has the control
					// enabled. A true or null value disables the control and clears m_bCASEnabled,
					// which makes the public Enabled setter ignore requests until false arrives.
					if (sVal!=null)
					{
						if (System.Convert.ToBoolean(sVal))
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
			}
			catch(System.Exception oErr)
			{
				if (m_ParentForm!=null)
					m_ParentForm.LogException(oErr);
			}
			finally
			{
				m_bDataChange = false;
			}
            // DataChanged is raised after the flag is cleared and even when an error was logged,
            // so handlers see every update and their own changes can be saved.
            DataChangeEventArgs e = new DataChangeEventArgs(sItem, SubItem, sVal);
			OnDataChanged(e);
		}
		
		void IaaControl.Apply()
		{
			try
			{
				// this.Enabled reads base.Enabled, so a disabled control skips the write. m_bDirty
				// is still true here only when an earlier SaveData failed before finishing, so
				// Apply retries that write without marking the editor dirty.
				if (!this.Enabled)
					return;
				if (m_bDirty)
					SaveData(false);
			}
			catch(System.Exception oErr)
			{
				if (m_ParentForm!=null)
					m_ParentForm.LogException(oErr);
			}
			try
			{
				EventArgs e = new EventArgs();
				OnApplied(e);
			}
			catch(System.Exception oErr)
			{
				if (m_ParentForm!=null)
					m_ParentForm.LogException(oErr);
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
			return this.Name;
		}

		void IaaControl.SetReadOnly()
		{
			base.Enabled = false;
		}

		void IaaControl.Close()
		{
			// Core Diagnostics thing.
			if (m_ParentForm!=null)
				m_ParentForm.SetToolTip(this, null);
			m_ParentForm = null;
		}
		#endregion


		#region Methods

        public bool Enabled
        {
            get
            {
                return base.Enabled;

            }
            set
            {
                // Requests are ignored while the form is read-only or the attribute is marked
                // read-only (m_bCASEnabled false); otherwise the request is recorded in
                // m_bEditorEnabled and applied. Code in this class sets base.Enabled directly to
                // bypass these checks.
                if (m_ParentForm != null && m_ParentForm.ReadOnly)
                    return;
                else
                {
                    if (m_bCASEnabled)
                    {
                        m_bEditorEnabled = value;
                        base.Enabled = value;
                        
                    }
                }
            }
        }     

        #endregion

        #region Member Controls
        protected const		string		m_Property			= "enumstringarray";
		protected const		string		m_PropertyReadOnly	= "valuereadonly";
		protected E_AACONTROLSTYLE		m_eControlStyle		= E_AACONTROLSTYLE.E_WONDERWARE;
        protected bool m_bCASEnabled = true;

		protected bool					m_bEditorEnabled;
		protected string				m_Attribute;
        protected ArchestraEditorFramework.aaBaseEditorForm m_ParentForm;
		protected bool					m_bSetData;
		protected bool					m_bDataChange;
		protected bool					m_bDirty;
		#endregion

		#region Constructors

		public aaEngineTypeComboBox() 
		{
			// This call is required by the Windows.Forms Form Designer.
			InitializeComponent();

			// Add any constructor code after InitializeComponent call
            this.SetStyle(System.Windows.Forms.ControlStyles.SupportsTransparentBackColor, true);
            this.BackColor = System.Drawing.Color.Transparent;
			m_bEditorEnabled = this.Enabled;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
			this.Initialized = null;
			this.DataChanged = null;
			this.Applied = null;
			components = null;
		}

		#region Paint Callbacks

		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{
			base.OnPaint(e);
		}
		#endregion
		#endregion

		protected void SaveData(bool bMarkDirty)
		{
			// Writes happen only for a bound attribute on a ready editor, and never while another
			// SaveData or a DataChange is running, which stops an update from the form echoing
			// back. m_bDirty is cleared only after SetData succeeds.
			if (m_Attribute!=null && m_Attribute!="" && m_ParentForm!=null && m_ParentForm.EditorReady && !m_bSetData && !m_bDataChange)
			{
				m_bSetData = true;
				try
				{
					m_bDirty = true;
					m_ParentForm.SetData(m_Attribute, "value", this.Text);
					if (bMarkDirty)
						m_ParentForm.MarkDirty();
					m_bDirty = false;
				}
				catch(System.Exception oErr)
				{
					if(m_ParentForm!=null)
						m_ParentForm.LogException(oErr);
				}
				m_bSetData = false;
			}
		}

		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			// Save the Data.
			if (this.Enabled)
				SaveData(true);
			base.OnSelectedIndexChanged (e);
		}

		[Category("Archestra")]
		[DefaultValue("")]
		public string Attribute
		{
			get 
			{ 
				return m_Attribute; 
			}
			set
			{
                IaaControl ctlThis = this as IaaControl;
				if (m_Attribute!=null && m_Attribute!="" && m_ParentForm!=null)
				{
					m_ParentForm.UnsubscribeData(ctlThis, m_Attribute, m_Property);
					m_ParentForm.UnsubscribeData(ctlThis, m_Attribute, m_PropertyReadOnly);
				}

				// Core Diagnostics thing.
				if (m_ParentForm!=null)
					m_ParentForm.SetToolTip(this, null);

				m_Attribute = value;
				m_bDirty = false;

				if (m_Attribute!=null && m_Attribute!="")
				{
					if (m_ParentForm!=null)
					{
						m_ParentForm.SubscribeData(ctlThis, m_Attribute, m_Property);
						m_ParentForm.SubscribeData(ctlThis, m_Attribute, m_PropertyReadOnly);
						m_ParentForm.SetToolTip(this, m_Attribute);
					}
				}
				else
				{
					// Since m_Attribute is now empty, SaveData skips the selection change this
					// raises, so nothing is written for an unbound control.
					this.SelectedIndex = -1;
				}
				ctlThis = null;
			}
		}

		[Category("Archestra"), DefaultValue(E_AACONTROLSTYLE.E_WONDERWARE)]
		public E_AACONTROLSTYLE ControlStyle
		{
			get {return m_eControlStyle;}
			set {m_eControlStyle = value;}
		}

		/// <summary>
		/// DropDownList keeps Text equal to the selected item's text, or empty when nothing is
		/// selected, which is what SaveData writes.
		/// </summary>
		private void InitializeComponent() {
            this.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            
		}

       
    }
}
