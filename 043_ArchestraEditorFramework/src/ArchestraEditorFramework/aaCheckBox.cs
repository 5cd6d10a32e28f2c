/*
 * A check box bound to a single attribute of its parent editor form. Initialize subscribes to the
 * attribute's "value" and "valuereadonly" sub-items and may replace Text with a localized phrase.
 * DataChange pushes values from the form into Checked or into the enabled state. A user toggle
 * runs OnCheckedChanged, then SaveData, which writes the value back with SetData and marks the
 * form dirty. The m_bDataChange and m_bSetData flags keep updates that come from the form from
 * being saved back to it, and Apply saves again only when an earlier save did not finish.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ArchestraEditorFramework
{
	/// <summary>
	/// Summary description for aaCheckBox.
	/// </summary>
	public class aaCheckBox : System.Windows.Forms.CheckBox, IaaControl
	{
		/// <summary>
		/// Sub-item names that DataChange compares against the lower-cased incoming sub-item; both
		/// are subscribed for the bound attribute.
		/// </summary>
		protected const string m_Property = "value";
		protected const string m_PropertyReadOnly = "valuereadonly";
		
		#region variables and events
		/// <summary>
		/// The enabled state last requested through the Enabled setter, seeded from base.Enabled in
		/// the constructor. DataChange applies the read-only flag only while this is true, so a box
		/// the editor disabled stays disabled whatever the flag says.
		/// </summary>
		protected bool m_bEditorEnabled = false;

		protected bool m_bCASEnabled = true;
		
		protected aaBaseEditorForm m_ParentForm = null;
		
		// Name of the attribute associated with the label.
		protected string m_Attribute = null;
		protected string m_Dictionary = null;
		protected string m_PhraseID = null;

		protected E_AACONTROLSTYLE m_eControlStyle = E_AACONTROLSTYLE.AACONTROLSTYLE_ACCESSLEVEL_MASK;
		
		// Indicates whether to allow MarkDirty on DataChange
		protected bool m_bMarkDirty = true;
		
		/// <summary>
		/// True while SaveData is writing, so a change echoed back during SetData is not saved a
		/// second time.
		/// </summary>
		protected bool m_bSetData = false;
		
		/// <summary>
		/// Set just before SetData and cleared after it returns. If SetData throws, it stays true
		/// and the next Apply retries the save; assigning a new Attribute clears it.
		/// </summary>
		protected bool m_bDirty = false;
		
		/// <summary>
		/// True while DataChange assigns Checked. That assignment raises OnCheckedChanged and then
		/// SaveData, which sees this flag and skips, so values coming from the form are not written
		/// back as user edits.
		/// </summary>
		protected bool m_bDataChange = false;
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
		protected virtual void OnInitialized(System.EventArgs e) 
		{
			if (Initialized != null)
			{
				Initialized(this, e);			
			}
		}
		
		protected virtual void OnDataChanged(DataChangeEventArgs e)
		{
			if (DataChanged != null)
			{
				DataChanged(this, e);			
			}
		}

		protected virtual void OnApplied(System.EventArgs e)
		{
			if (Applied != null)
			{
				Applied(this, e);			
			}
		}
		#endregion
		
		#region IaaControl Members
		/// <summary>
		/// Subscribes only when there is a parent and a non-empty Attribute. An Attribute set
		/// before a parent exists is only stored, so this is where its subscription is made.
		/// Initialized is posted even when ParentForm is null.
		/// </summary>
		void IaaControl.Initialize(aaBaseEditorForm ParentForm) 
		{
			m_ParentForm = ParentForm;

			if (m_ParentForm != null)
			{
				if (m_Attribute != null && m_Attribute != "")
				{
					IaaControl thisInterface = this;
					m_ParentForm.SubscribeData(thisInterface, m_Attribute, new string[]{m_Property, m_PropertyReadOnly});
					m_ParentForm.SetToolTip(this, m_Attribute);
				}

				if (m_PhraseID != null && m_PhraseID != "")
				{
					string strDictionary;
					// An empty Dictionary falls back to the form's own dictionary.
					if (m_Dictionary == null || m_Dictionary == "")
					{
						strDictionary = m_ParentForm.Dictionary;
					}
					else
					{
						strDictionary = m_Dictionary;
					}

					string strText = Convert.ToString(m_ParentForm.GetLocalizedText(m_PhraseID, strDictionary));
					// A null or empty lookup leaves the designer's Text in place.
					if (strText != null && strText != "")
					{
						Text = strText;
					}
				}
			}

			// Post an initialized event.
			EventArgs e = new EventArgs();
			OnInitialized(e);
		}

		void IaaControl.DataChange(object Item, object SubItem, object Val) 
		{
			// Signify that DataChange has been called.
			m_bDataChange = true;
			
			try
			{
				string strSubItem;
			
				// A null SubItem is treated as the value sub-item. Lower-casing lets "Value" or
				// "VALUE" match as well.
				if (SubItem == null)
				{
					strSubItem = m_Property;
				}
				else
				{
					strSubItem = Convert.ToString(SubItem).ToLower();
				}

				if (strSubItem == m_Property)
				{
					if (Val != null)
					{
						// Convert.ToBoolean accepts booleans, numbers (non-zero is true) and
						// "True"/"false" strings. Anything else throws, is logged below and leaves
						// Checked unchanged; a null value unchecks the box.
						Checked = Convert.ToBoolean(Val);
					}
					else
					{
						Checked = false;
					}
				}
				else if (strSubItem == m_PropertyReadOnly)
				{
					if (m_ParentForm != null)
					{
						// The read-only flag is ignored on a read-only form or when the editor has
						// disabled the box. A null flag counts as read-only and disables it.
						if (!m_ParentForm.ReadOnly)
						{
							if (m_bEditorEnabled)
							{
								if (Val != null)
								{
									if (Convert.ToBoolean(Val))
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

			// Signify that DataChange No Longer Being Called
			m_bDataChange = false;

			// post DataChange Event
			try
			{
				// Posted from its own try block, so DataChanged still fires when applying the
				// value failed.
				DataChangeEventArgs e = new DataChangeEventArgs(Item, SubItem, Val);
				OnDataChanged(e);
			}
			catch (Exception Ex)
			{
				if (m_ParentForm != null)
				{
					m_ParentForm.LogException(Ex);
				}
			}
		}

		void IaaControl.Apply() 
		{
			// apply the mark dirty, if there is any.
			try
			{
				// Do nothing if disabled.
				if (Enabled == false)
				{
					return;
				}

				// Save the Data if there is a mark dirty
				if (m_bDirty)
				{
					// Passes false so a retried save does not mark the form dirty again.
					SaveData(false);
				}
			}
			catch (Exception Ex)
			{
				if (m_ParentForm != null)
				{
					m_ParentForm.LogException(Ex);
				}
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
			base.Enabled = false;
		}

		void IaaControl.Close()
		{
			// Remove the tool tip
			if (m_ParentForm != null)
			{
				m_ParentForm.SetToolTip(this, null);
			}

			m_ParentForm = null;
		}
		#endregion

		#region properties

		[Category( "Archestra" )]
		[DefaultValue( "" )]
		public string Attribute 
		{
			get 
			{
				return m_Attribute;
			}
			set 
			{
				IaaControl thisInterface = this;

				// remove the registration to the old attribute.
				try
				{
					// The old attribute's two sub-items are dropped one at a time before the new
					// attribute is subscribed.
					if (m_Attribute != null && m_Attribute != "" && m_ParentForm != null)
					{
						m_ParentForm.UnsubscribeData(thisInterface, m_Attribute, m_Property);
						m_ParentForm.UnsubscribeData(thisInterface, m_Attribute, m_PropertyReadOnly);
					}

					if (m_ParentForm != null)
					{
						m_ParentForm.SetToolTip(this, null);
					}
				
					m_Attribute = value;
					m_bDirty = false;
				
					if (m_Attribute != null && m_Attribute != "" && m_ParentForm != null)
					{
						m_ParentForm.SubscribeData(thisInterface, m_Attribute, new string[]{m_Property});
						m_ParentForm.SubscribeData(thisInterface, m_Attribute, new string[]{m_PropertyReadOnly});
						m_ParentForm.SetToolTip(this, m_Attribute);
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
		}

		[Category( "Archestra" )]
		[DefaultValue( "" )]
		public string Dictionary 
		{
			get 
			{
				return m_Dictionary;
			}
			set 
			{
				m_Dictionary = value;
			}
		}

		[Category( "Archestra" )]
		[DefaultValue( "" )]
		public string PhraseID 
		{
			get 
			{
				return m_PhraseID;
			}
			set 
			{
				m_PhraseID = value;
			}
		}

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

		[Category( "Archestra" )]
		[DefaultValue( true )]
		public bool MarkDirty 
		{
			get 
			{
				return m_bMarkDirty;
			}
			set
			{
				m_bMarkDirty = value;
			}
		}

		/// <summary>
		/// Sets the state through CheckState, so CheckStateChanged is raised with CheckedChanged on
		/// every runtime (Mono's CheckBox.Checked raises only CheckedChanged).
		/// </summary>
		public new bool Checked
		{
			get
			{
				return base.Checked;
			}
			set
			{
				CheckState = value ? CheckState.Checked : CheckState.Unchecked;
			}
		}

		/// <summary>
		/// Hides Control.Enabled. Only calls made through an aaCheckBox reference go through this
		/// read-only check.
		/// </summary>
		public new bool Enabled
		{
			get 
			{
				return base.Enabled;
			}
			set
			{
				// On a read-only form the setter is ignored entirely, so neither m_bEditorEnabled
				// nor the UI state changes.
				if (m_ParentForm != null)
				{
					if (m_ParentForm.ReadOnly)
					{
						return;
					}
				}
				
				// Set m_bEditorEnabled to the desired state.
				m_bEditorEnabled = value;

				// change the UI state.
				base.Enabled = value;
			}
		}
		#endregion

		#region constructors/destructors
		public aaCheckBox()
		{
			InitializeComponent();
			
			// Set the Control to support a transparent back color.
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			
			// Set the color to transparent.
			BackColor = Color.Transparent;
			
			// note the enabled state initially. this is because
			// the forms designer will always enable everything.
			m_bEditorEnabled = base.Enabled;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}

			// let the base dispose.
			base.Dispose(disposing);
			
			// References and event lists are cleared after base disposal, so later IaaControl
			// calls find no parent and raise nothing.
			m_Attribute = null;
			m_Dictionary = null;
			m_PhraseID = null;
			m_ParentForm = null;
			
			Initialized = null;
			DataChanged = null;
			Applied = null;
		}

		#endregion

		#region area where codes need to go
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e) 
		{
			base.OnPaint(e);
		}
		#endregion
		
		#region operators - always put at the end of the file
		protected void SaveData(bool bMarkDirty)
		{
			// Saves only when bound, with the editor ready, and not during a save or a DataChange
			// already in progress.
			if (m_Attribute != null && m_Attribute != "" && m_ParentForm != null && m_ParentForm.EditorReady && !m_bSetData && !m_bDataChange)
			{
				m_bSetData = true;
				
				try
				{
					m_bDirty = true;
				
					m_ParentForm.SetData(m_Attribute, m_Property, Checked);
					// Marks the form dirty only for user edits (bMarkDirty) and only when the
					// MarkDirty property allows it.
					if (bMarkDirty && m_bMarkDirty)
					{
						m_ParentForm.MarkDirty();
					}
				 
					m_bDirty = false;
				}
				catch (Exception Ex)
				{
					if (m_ParentForm != null)
					{
						m_ParentForm.LogException(Ex);
					}
				}
				
				m_bSetData = false;
			}
		}
		#endregion

		#region event handlers
		protected override void OnCheckedChanged(EventArgs e)
		{
			// Enabled resolves to base.Enabled. A toggle while disabled is not saved, and
			// CheckedChanged handlers run after the save.
			if (Enabled)
			{
				// save the data
				SaveData(true);
			}

			base.OnCheckedChanged (e);
		}

		#endregion

		#region Windows Form Designer generated code
		private System.ComponentModel.Container components = null;

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			BackColor = System.Drawing.Color.Transparent;
			FlatStyle = System.Windows.Forms.FlatStyle.System;
		}
		#endregion
	}
}
