/*
 * Binds a drop-down list to one attribute of an editor form in both directions. Initialize or
 * setting Attribute subscribes the box to the attribute's enum list, read-only flag and value. The
 * form then pushes each of these through DataChange, which refills the items, moves the selection
 * or enables and disables the box. A user's pick goes out through OnSelectedIndexChanged and
 * SaveData, which write the selected text and mark the form dirty. The flags m_bDataChange and
 * m_bSetData stop a selection made for incoming data from being written back, and stop a written
 * value from being reselected.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ArchestraEditorFramework
{
	/// <summary>
	/// Drop-down list bound to an attribute: its items are the attribute's "enumstringarray" (or
	/// the designer's items when it has none), the selection follows "value" and is written back
	/// when the user picks another item; "valuereadonly" disables it.
	/// </summary>
	public class aaComboBox : ComboBox, IaaControl
	{
		/// <summary>
		/// DataChange compares the lower-cased property name against these, so they must stay in
		/// lower case.
		/// </summary>
		protected const string m_Property = "value";
		protected const string m_PropertyEnum = "enumstringarray";
		protected const string m_PropertyReadOnly = "valuereadonly";

		protected aaBaseEditorForm m_ParentForm;
		protected string m_Attribute;
		protected E_AACONTROLSTYLE m_eControlStyle = E_AACONTROLSTYLE.eAACONTROLSTYLE_DATABIND | E_AACONTROLSTYLE.eAACONTROLSTYLE_DATALINKGET | E_AACONTROLSTYLE.eAACONTROLSTYLE_DATALINKSET;
		/// <summary>
		/// Enabled state last asked for through the Enabled setter; the read-only flag only acts on
		/// the box while this is true.
		/// </summary>
		protected bool m_bEditorEnabled;
		/// <summary>
		/// False while the attribute reports itself read-only; the Enabled setter can only turn the
		/// box on while this is true.
		/// </summary>
		protected bool m_bCASEnabled = true;
		protected bool m_bDataChange;
		protected bool m_bSetData;
		/// <summary>
		/// Set for the span of a write; if SetData or MarkDirty throws, it stays true and Apply
		/// writes again.
		/// </summary>
		protected bool m_bDirty;

		[Category("Archestra")] public event InitializedEventHandler Initialized;
		[Category("Archestra")] public event DataChangedEventHandler DataChanged;
		[Category("Archestra")] public event AppliedEventHandler Applied;

		public aaComboBox()
		{
			DropDownStyle = ComboBoxStyle.DropDownList;
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			m_bEditorEnabled = base.Enabled;
		}

		protected virtual void OnInitialized(EventArgs e)
		{
			if (Initialized != null) Initialized(this, e);
		}

		protected virtual void OnDataChanged(DataChangeEventArgs e)
		{
			if (DataChanged != null) DataChanged(this, e);
		}

		protected virtual void OnApplied(EventArgs e)
		{
			if (Applied != null) Applied(this, e);
		}

		[Category("Archestra"), DefaultValue("")]
		public string Attribute
		{
			get { return m_Attribute; }
			set
			{
				// The old attribute's subscriptions and tooltip are removed before the new ones
				// are added; with no form yet, Initialize subscribes later.
				if (!string.IsNullOrEmpty(m_Attribute) && m_ParentForm != null)
				{
					m_ParentForm.UnsubscribeData(this, m_Attribute, m_PropertyEnum);
					m_ParentForm.UnsubscribeData(this, m_Attribute, m_PropertyReadOnly);
					m_ParentForm.UnsubscribeData(this, m_Attribute, m_Property);
					m_ParentForm.SetToolTip(this, null);
				}
				m_Attribute = value;
				m_bDirty = false;
				if (!string.IsNullOrEmpty(m_Attribute) && m_ParentForm != null)
				{
					m_ParentForm.SubscribeData(this, m_Attribute, m_PropertyEnum, m_PropertyReadOnly, m_Property);
					m_ParentForm.SetToolTip(this, m_Attribute);
				}
			}
		}

		[Category("Archestra"), DefaultValue(E_AACONTROLSTYLE.eAACONTROLSTYLE_DATABIND | E_AACONTROLSTYLE.eAACONTROLSTYLE_DATALINKGET | E_AACONTROLSTYLE.eAACONTROLSTYLE_DATALINKSET)]
		public E_AACONTROLSTYLE ControlStyle
		{
			get { return m_eControlStyle; }
			set { m_eControlStyle = value; }
		}

		/// <summary>Ignored on a read-only form; the attribute's read-only flag wins over it.</summary>
		public new bool Enabled
		{
			get { return base.Enabled; }
			set
			{
				// On a read-only form the request is dropped entirely, so m_bEditorEnabled keeps
				// its old value.
				if (m_ParentForm != null && m_ParentForm.ReadOnly)
				{
					return;
				}
				m_bEditorEnabled = value;
				// Example: Enabled = true while the attribute is read-only leaves the box disabled
				// until the flag clears.
				base.Enabled = value && m_bCASEnabled;
			}
		}

		void IaaControl.Initialize(aaBaseEditorForm ParentForm)
		{
			m_ParentForm = ParentForm;
			if (m_ParentForm != null && !string.IsNullOrEmpty(m_Attribute))
			{
				m_ParentForm.SubscribeData(this, m_Attribute, m_PropertyEnum, m_PropertyReadOnly, m_Property);
				m_ParentForm.SetToolTip(this, m_Attribute);
			}
			OnInitialized(EventArgs.Empty);
		}

		void IaaControl.DataChange(object Item, object SubItem, object Val)
		{
			m_bDataChange = true;
			try
			{
				// A null sub-item stands for the value itself; other names are lower-cased, so
				// "Value" matches too.
				string prop = SubItem == null ? m_Property : Convert.ToString(SubItem).ToLower();
				if (prop == m_PropertyEnum)
				{
					Array values = Val as Array;
					if (values != null)
					{
						Items.Clear();
						foreach (object v in values)
						{
							Items.Add(Convert.ToString(v));
						}
						// Refilling drops the selection: take the current value again.
						Select(m_ParentForm != null ? m_ParentForm.GetData(m_Attribute, m_Property) : null);
					}
				}
				else if (prop == m_Property)
				{
					if (!m_bSetData)
					{
						// Skipped while SaveData writes, so the echo of this control's own write
						// does not move the selection.
						Select(Val);
					}
				}
				else if (prop == m_PropertyReadOnly)
				{
					if (m_ParentForm != null && !m_ParentForm.ReadOnly && m_bEditorEnabled)
					{
						// Null counts as read-only. Example: Val true or "True" disables the box;
						// Val false enables it.
						m_bCASEnabled = Val != null && !Convert.ToBoolean(Val);
						base.Enabled = m_bCASEnabled;
					}
				}
			}
			catch (Exception ex)
			{
				if (m_ParentForm != null) m_ParentForm.LogException(ex);
			}
			// Cleared before DataChanged is raised, so a selection a handler makes is saved like a
			// user's pick.
			m_bDataChange = false;
			try
			{
				OnDataChanged(new DataChangeEventArgs(Item, SubItem, Val));
			}
			catch (Exception ex)
			{
				if (m_ParentForm != null) m_ParentForm.LogException(ex);
			}
		}

		/// <summary>Selects the item showing the value; none when it isn't in the list.</summary>
		private void Select(object value)
		{
			// Example: items "Off","On" and value "On" give index 1; null, "" or a text not in the
			// list give -1, no selection.
			string text = value == null ? "" : Convert.ToString(value);
			int index = text == "" ? -1 : FindStringExact(text);
			if (SelectedIndex != index)
			{
				SelectedIndex = index;
			}
		}

		void IaaControl.Apply()
		{
			try
			{
				// Only an enabled box with a write left pending after a failure writes again,
				// without marking the form dirty.
				if (base.Enabled && m_bDirty)
				{
					SaveData(false);
				}
			}
			catch (Exception ex)
			{
				if (m_ParentForm != null) m_ParentForm.LogException(ex);
			}
			OnApplied(EventArgs.Empty);
		}

		void IaaControl.EditorLoaded() { }
		E_AACONTROLSTYLE IaaControl.GetControlStyle() { return m_eControlStyle; }
		string IaaControl.GetName() { return Name; }
		void IaaControl.SetReadOnly() { base.Enabled = false; }

		void IaaControl.Close()
		{
			if (m_ParentForm != null) m_ParentForm.SetToolTip(this, null);
			m_ParentForm = null;
		}

		protected void SaveData(bool bMarkDirty)
		{
			// Nothing is written before the form is ready, without an attribute, or while a write
			// or incoming data is being handled.
			if (!string.IsNullOrEmpty(m_Attribute) && m_ParentForm != null && m_ParentForm.EditorReady && !m_bSetData && !m_bDataChange)
			{
				m_bSetData = true;
				try
				{
					m_bDirty = true;
					string text = SelectedIndex < 0 ? "" : Convert.ToString(Items[SelectedIndex]);
					m_ParentForm.SetData(m_Attribute, m_Property, text);
					if (bMarkDirty) m_ParentForm.MarkDirty();
					m_bDirty = false;
					if (!m_ParentForm.IsSuccess())
					{
						// Refused: show the stored value again.
						m_bSetData = false;
						// Blocks SaveData while the stored value is reselected, so the correction
						// is not written back.
						m_bDataChange = true;
						Select(m_ParentForm.GetData(m_Attribute, m_Property));
						m_bDataChange = false;
					}
				}
				catch (Exception ex)
				{
					if (m_ParentForm != null) m_ParentForm.LogException(ex);
				}
				m_bSetData = false;
			}
		}

		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			// A disabled box does not write; the event still reaches the base class.
			if (base.Enabled)
			{
				SaveData(true);
			}
			base.OnSelectedIndexChanged(e);
		}
	}
}
