using System;

namespace ArchestraEditorFramework
{
	/// <summary>
	/// A control the editor form drives. The form calls Initialize (the control subscribes to its
	/// attribute's properties), DataChange for every value of a subscription, SetReadOnly on a
	/// read-only editor, EditorLoaded once all data is in, Apply on save and Close on close.
	/// </summary>
	public interface IaaControl
	{
		void Initialize(aaBaseEditorForm ParentForm);
		void DataChange(object Item, object SubItem, object Val);
		void Apply();
		void EditorLoaded();
		E_AACONTROLSTYLE GetControlStyle();
		string GetName();
		void SetReadOnly();
		void Close();
	}

	/// <summary>A property value arriving at a control: Item is the attribute, SubItem the property.</summary>
	public class DataChangeEventArgs : EventArgs
	{
		private readonly object m_Item;
		private readonly object m_SubItem;
		private readonly object m_Value;

		public DataChangeEventArgs(object Item, object SubItem, object Value)
		{
			m_Item = Item;
			m_SubItem = SubItem;
			m_Value = Value;
		}

		public object Item { get { return m_Item; } }
		public object SubItem { get { return m_SubItem; } }
		public object Value { get { return m_Value; } }
	}

	public delegate void InitializedEventHandler(object sender, EventArgs e);
	public delegate void DataChangedEventHandler(object sender, DataChangeEventArgs e);
	public delegate void AppliedEventHandler(object sender, EventArgs e);
	public delegate void EditorLoadedEventHandler(object sender, EventArgs e);
	public delegate void ReturnKeyPressedEventHandler(object sender, EventArgs e);
	public delegate void EscapeKeyPressedEventHandler(object sender, EventArgs e);

	/// <summary>How a control takes part in data binding and where it may be used.</summary>
	[Flags]
	public enum E_AACONTROLSTYLE
	{
		AACONTROLSTYLE_DEFAULT = 0,
		eAACONTROLSTYLE_DATABIND = 0x1,
		eAACONTROLSTYLE_DATALINKGET = 0x2,
		eAACONTROLSTYLE_DATALINKSET = 0x4,
		eAACONTROLSTYLE_Visible = 0x8,
		eAACONTROLSTYLE_Configure = 0x10,
		aaEDITOR = 0x20,
		aaSECURITYCONTROLED = 0x40,
		aaHMIONLY = 0x80,
		aaCsDESIGN = 0x100,
		aaCsRUNTIME = 0x200,
		aaCsDYNAMIC = 0x400,
		aacsFile = 0x800,
		eMonotone = 0x1000,
		E_WONDERWARE = 0x2000,
		AACONTROLSTYLE_ACCESSLEVEL_MASK = 0xF0000,
	}
}
