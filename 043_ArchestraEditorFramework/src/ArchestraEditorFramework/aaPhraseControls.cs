/*
 * Gives the framework's label, button, group box and tab page their localized text and an
 * attribute tool tip when the editor form initializes them through IaaControl. Each control keeps
 * the form from Initialize until Close. It hands the text and tool tip work to aaPhraseBinding
 * before raising Initialized. None of them subscribes to attribute data: DataChange and Apply just
 * raise DataChanged and Applied for the editor's own handlers, and only the button reacts to
 * SetReadOnly.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ArchestraEditorFramework
{
	/// <summary>
	/// The part of the framework's label, button, group box and tab page that binds them: the text
	/// comes from the phrase (the designer's text stays when the dictionary has none) and the tool
	/// tip names the attribute.
	/// </summary>
	internal static class aaPhraseBinding
	{
		/// <summary>
		/// Returns at once without a form. The tool tip and the text are set independently: an
		/// attribute without a phrase still gets its tool tip, and a phrase without an attribute
		/// still sets the text.
		/// </summary>
		internal static void Initialize(Control control, aaBaseEditorForm parentForm, string attribute, string phraseId, string dictionary)
		{
			if (parentForm == null)
			{
				return;
			}
			if (!string.IsNullOrEmpty(attribute))
			{
				parentForm.SetToolTip(control, attribute);
			}
			if (!string.IsNullOrEmpty(phraseId))
			{
				// An empty control Dictionary falls back to the form's Dictionary.
				// Convert.ToString turns a null result into "", so a phrase the dictionary lacks
				// keeps the designer's text instead of blanking it.
				string text = Convert.ToString(parentForm.GetLocalizedText(phraseId, string.IsNullOrEmpty(dictionary) ? parentForm.Dictionary : dictionary));
				if (!string.IsNullOrEmpty(text))
				{
					control.Text = text;
				}
			}
		}
	}

	/// <summary>
	/// Label whose text and tool tip come from aaPhraseBinding. It subscribes to no data, and
	/// DataChange, Apply and SetReadOnly change nothing on it.
	/// </summary>
	public class aaLabel : Label, IaaControl
	{
		protected aaBaseEditorForm m_ParentForm;
		protected string m_Attribute;
		protected string m_Dictionary;
		protected string m_PhraseID;
		protected E_AACONTROLSTYLE m_eControlStyle = E_AACONTROLSTYLE.AACONTROLSTYLE_DEFAULT;

		[Category("Archestra")] public event InitializedEventHandler Initialized;
		[Category("Archestra")] public event DataChangedEventHandler DataChanged;
		[Category("Archestra")] public event AppliedEventHandler Applied;

		[Category("Archestra"), DefaultValue("")]
		public string Attribute { get { return m_Attribute; } set { m_Attribute = value; } }
		[Category("Archestra"), DefaultValue("")]
		public string Dictionary { get { return m_Dictionary; } set { m_Dictionary = value; } }
		[Category("Archestra"), DefaultValue("")]
		public string PhraseID { get { return m_PhraseID; } set { m_PhraseID = value; } }
		[Category("Archestra"), DefaultValue(E_AACONTROLSTYLE.AACONTROLSTYLE_DEFAULT)]
		public E_AACONTROLSTYLE ControlStyle { get { return m_eControlStyle; } set { m_eControlStyle = value; } }

		void IaaControl.Initialize(aaBaseEditorForm ParentForm)
		{
			m_ParentForm = ParentForm;
			// The text is localized before Initialized is raised, so handlers of that event
			// already see the phrase text.
			aaPhraseBinding.Initialize(this, m_ParentForm, m_Attribute, m_PhraseID, m_Dictionary);
			if (Initialized != null) Initialized(this, EventArgs.Empty);
		}

		void IaaControl.DataChange(object Item, object SubItem, object Val)
		{
			// Only relays the call to DataChanged handlers; the label's text is not touched.
			if (DataChanged != null) DataChanged(this, new DataChangeEventArgs(Item, SubItem, Val));
		}

		void IaaControl.Apply()
		{
			// Apply writes nothing; it only raises Applied for the editor's handlers.
			if (Applied != null) Applied(this, EventArgs.Empty);
		}

		void IaaControl.EditorLoaded() { }
		/// <summary>
		/// Returns whatever the ControlStyle property holds, which is AACONTROLSTYLE_DEFAULT unless
		/// the designer changed it.
		/// </summary>
		E_AACONTROLSTYLE IaaControl.GetControlStyle() { return m_eControlStyle; }
		string IaaControl.GetName() { return Name; }
		void IaaControl.SetReadOnly() { }

		void IaaControl.Close()
		{
			// Removes any tool tip Initialize set, then drops the form, so the control holds no
			// reference to a closed editor.
			if (m_ParentForm != null) m_ParentForm.SetToolTip(this, null);
			m_ParentForm = null;
		}
	}

	/// <summary>
	/// Button with the same phrase and tool tip binding as aaLabel. Unlike the label, group box and
	/// tab page, it disables itself in a read-only editor.
	/// </summary>
	public class aaButton : Button, IaaControl
	{
		protected aaBaseEditorForm m_ParentForm;
		protected string m_Attribute;
		protected string m_Dictionary;
		protected string m_PhraseID;
		protected E_AACONTROLSTYLE m_eControlStyle = E_AACONTROLSTYLE.AACONTROLSTYLE_DEFAULT;

		[Category("Archestra")] public event InitializedEventHandler Initialized;
		[Category("Archestra")] public event DataChangedEventHandler DataChanged;
		[Category("Archestra")] public event AppliedEventHandler Applied;

		[Category("Archestra"), DefaultValue("")]
		public string Attribute { get { return m_Attribute; } set { m_Attribute = value; } }
		[Category("Archestra"), DefaultValue("")]
		public string Dictionary { get { return m_Dictionary; } set { m_Dictionary = value; } }
		[Category("Archestra"), DefaultValue("")]
		public string PhraseID { get { return m_PhraseID; } set { m_PhraseID = value; } }
		[Category("Archestra"), DefaultValue(E_AACONTROLSTYLE.AACONTROLSTYLE_DEFAULT)]
		public E_AACONTROLSTYLE ControlStyle { get { return m_eControlStyle; } set { m_eControlStyle = value; } }

		void IaaControl.Initialize(aaBaseEditorForm ParentForm)
		{
			m_ParentForm = ParentForm;
			aaPhraseBinding.Initialize(this, m_ParentForm, m_Attribute, m_PhraseID, m_Dictionary);
			if (Initialized != null) Initialized(this, EventArgs.Empty);
		}

		void IaaControl.DataChange(object Item, object SubItem, object Val)
		{
			if (DataChanged != null) DataChanged(this, new DataChangeEventArgs(Item, SubItem, Val));
		}

		void IaaControl.Apply()
		{
			if (Applied != null) Applied(this, EventArgs.Empty);
		}

		void IaaControl.EditorLoaded() { }
		E_AACONTROLSTYLE IaaControl.GetControlStyle() { return m_eControlStyle; }
		string IaaControl.GetName() { return Name; }

		/// <summary>A read-only editor can't run the button's command.</summary>
		void IaaControl.SetReadOnly() { Enabled = false; }

		void IaaControl.Close()
		{
			if (m_ParentForm != null) m_ParentForm.SetToolTip(this, null);
			m_ParentForm = null;
		}
	}

	/// <summary>
	/// Group box with the same phrase and tool tip binding; SetReadOnly leaves it enabled.
	/// </summary>
	public class aaGroupBox : GroupBox, IaaControl
	{
		protected aaBaseEditorForm m_ParentForm;
		protected string m_Attribute;
		protected string m_Dictionary;
		protected string m_PhraseID;
		protected E_AACONTROLSTYLE m_eControlStyle = E_AACONTROLSTYLE.AACONTROLSTYLE_DEFAULT;

		[Category("Archestra")] public event InitializedEventHandler Initialized;
		[Category("Archestra")] public event DataChangedEventHandler DataChanged;
		[Category("Archestra")] public event AppliedEventHandler Applied;

		[Category("Archestra"), DefaultValue("")]
		public string Attribute { get { return m_Attribute; } set { m_Attribute = value; } }
		[Category("Archestra"), DefaultValue("")]
		public string Dictionary { get { return m_Dictionary; } set { m_Dictionary = value; } }
		[Category("Archestra"), DefaultValue("")]
		public string PhraseID { get { return m_PhraseID; } set { m_PhraseID = value; } }
		[Category("Archestra"), DefaultValue(E_AACONTROLSTYLE.AACONTROLSTYLE_DEFAULT)]
		public E_AACONTROLSTYLE ControlStyle { get { return m_eControlStyle; } set { m_eControlStyle = value; } }

		void IaaControl.Initialize(aaBaseEditorForm ParentForm)
		{
			m_ParentForm = ParentForm;
			aaPhraseBinding.Initialize(this, m_ParentForm, m_Attribute, m_PhraseID, m_Dictionary);
			if (Initialized != null) Initialized(this, EventArgs.Empty);
		}

		void IaaControl.DataChange(object Item, object SubItem, object Val)
		{
			if (DataChanged != null) DataChanged(this, new DataChangeEventArgs(Item, SubItem, Val));
		}

		void IaaControl.Apply()
		{
			if (Applied != null) Applied(this, EventArgs.Empty);
		}

		void IaaControl.EditorLoaded() { }
		E_AACONTROLSTYLE IaaControl.GetControlStyle() { return m_eControlStyle; }
		string IaaControl.GetName() { return Name; }
		void IaaControl.SetReadOnly() { }

		void IaaControl.Close()
		{
			if (m_ParentForm != null) m_ParentForm.SetToolTip(this, null);
			m_ParentForm = null;
		}
	}

	/// <summary>
	/// Tab page that takes only a phrase. It has no Attribute property, so it gets no tool tip and
	/// its Close has no tool tip to clear.
	/// </summary>
	public class aaTabPage : TabPage, IaaControl
	{
		protected aaBaseEditorForm m_ParentForm;
		protected string m_Dictionary;
		protected string m_PhraseID;
		protected E_AACONTROLSTYLE m_eControlStyle = E_AACONTROLSTYLE.AACONTROLSTYLE_DEFAULT;

		[Category("Archestra")] public event InitializedEventHandler Initialized;
		[Category("Archestra")] public event DataChangedEventHandler DataChanged;
		[Category("Archestra")] public event AppliedEventHandler Applied;

		[Category("Archestra"), DefaultValue("")]
		public string Dictionary { get { return m_Dictionary; } set { m_Dictionary = value; } }
		[Category("Archestra"), DefaultValue("")]
		public string PhraseID { get { return m_PhraseID; } set { m_PhraseID = value; } }
		[Category("Archestra"), DefaultValue(E_AACONTROLSTYLE.AACONTROLSTYLE_DEFAULT)]
		public E_AACONTROLSTYLE ControlStyle { get { return m_eControlStyle; } set { m_eControlStyle = value; } }

		void IaaControl.Initialize(aaBaseEditorForm ParentForm)
		{
			m_ParentForm = ParentForm;
			// A null attribute makes aaPhraseBinding skip the tool tip and set only the tab's
			// text.
			aaPhraseBinding.Initialize(this, m_ParentForm, null, m_PhraseID, m_Dictionary);
			if (Initialized != null) Initialized(this, EventArgs.Empty);
		}

		void IaaControl.DataChange(object Item, object SubItem, object Val)
		{
			if (DataChanged != null) DataChanged(this, new DataChangeEventArgs(Item, SubItem, Val));
		}

		void IaaControl.Apply()
		{
			if (Applied != null) Applied(this, EventArgs.Empty);
		}

		void IaaControl.EditorLoaded() { }
		E_AACONTROLSTYLE IaaControl.GetControlStyle() { return m_eControlStyle; }
		string IaaControl.GetName() { return Name; }
		void IaaControl.SetReadOnly() { }
		/// <summary>
		/// Only drops the form; unlike the other controls there is no tool tip to remove.
		/// </summary>
		void IaaControl.Close() { m_ParentForm = null; }
	}
}
