using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace ArchestraEditorFramework
{
	/// <summary>
	/// The item list of one primitive of a device-integration object: alias and item reference
	/// pairs. The aliases are "&lt;primitive&gt;.ItemList"; an alias's reference is read by writing the
	/// alias to "&lt;primitive&gt;._AliasReference" and reading it back. Pairs are added to
	/// "&lt;primitive&gt;.AliasDatabase" as "ADD:alias\t@\t&amp;reference" and removed through
	/// "&lt;primitive&gt;._ItemRemove".
	/// </summary>
	public class aaDynamicAttributeList : aaListViewEx, IaaControl
	{
		private const string ItemList = ".ItemList";
		private const string AliasReference = "._AliasReference";
		private const string AliasDatabase = ".AliasDatabase";
		private const string ItemRemove = "._ItemRemove";
		private const string TokenDelimiter = "\t@\t&";

		private string m_Primitive;
		private string m_Dictionary = "";
		private string m_RemoveMsgPhraseIDs = "";
		private bool m_bShowRef = true;

		public aaDynamicAttributeList()
		{
			Editing += List_Editing;
			Adding += List_Adding;
		}

		[Category("Archestra"), DefaultValue("")]
		public string Dictionary { get { return m_Dictionary; } set { m_Dictionary = value; } }

		/// <summary>"text,caption" phrases of the question asked before items are removed.</summary>
		[Category("Archestra"), DefaultValue("")]
		public string RemoveMsgPhraseIDs { get { return m_RemoveMsgPhraseIDs; } set { m_RemoveMsgPhraseIDs = value; } }

		/// <summary>Whether the reference column is shown beside the alias.</summary>
		[Category("Archestra"), DefaultValue(true)]
		public bool ShowRef { get { return m_bShowRef; } set { m_bShowRef = value; } }

		[Category("Archestra"), DefaultValue(E_AACONTROLSTYLE.eMonotone)]
		public E_AACONTROLSTYLE ControlStyle { get { return m_eControlStyle; } set { m_eControlStyle = value; } }

		/// <summary>Shows the items of a primitive ("" or null empties the list).</summary>
		public void SetPrimitive(object primitive)
		{
			m_Primitive = Convert.ToString(primitive);
			Populate();
		}

		public void AddList(object[] names)
		{
			AddList(names, null);
		}

		public void AddList(object[] names, object[] refs)
		{
			if (m_ParentForm == null || m_ParentForm.ReadOnly || string.IsNullOrEmpty(m_Primitive) || names == null)
			{
				return;
			}
			for (int i = 0; i < names.Length; i++)
			{
				string reference = refs != null && i < refs.Length ? Convert.ToString(refs[i]) : "";
				m_ParentForm.SetData(m_Primitive + AliasDatabase, "ADD:" + Convert.ToString(names[i]) + TokenDelimiter + reference);
			}
			m_ParentForm.MarkDirty();
			Populate();
			SelectLastItem();
		}

		/// <summary>Removes the selected items after asking; true when any was removed.</summary>
		public bool RemoveItem()
		{
			if (m_ParentForm == null || m_ParentForm.ReadOnly || string.IsNullOrEmpty(m_Primitive) || SelectedItems.Count == 0)
			{
				return false;
			}
			string[] phrases = (m_RemoveMsgPhraseIDs ?? "").Split(',');
			string text = phrases.Length > 0 ? Convert.ToString(m_ParentForm.GetLocalizedText(phrases[0], m_Dictionary)) : "";
			string caption = phrases.Length > 1 ? Convert.ToString(m_ParentForm.GetLocalizedText(phrases[1], m_Dictionary)) : "";
			if (MessageBox.Show(this, text == "" ? "Remove the selected items?" : text, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
			{
				return false;
			}
			List<object> names = new List<object>();
			foreach (ListViewItem item in SelectedItems)
			{
				names.Add(item.Text);
			}
			m_ParentForm.SetData(m_Primitive + ItemRemove, "", names.ToArray());
			m_ParentForm.MarkDirty();
			Populate();
			SelectFirstItem();
			return true;
		}

		private void Populate()
		{
			Items.Clear();
			if (m_ParentForm == null || string.IsNullOrEmpty(m_Primitive))
			{
				return;
			}
			Array aliases = m_ParentForm.GetData(m_Primitive + ItemList) as Array;
			if (aliases == null)
			{
				return;
			}
			foreach (object alias in aliases)
			{
				ListViewItem item = new ListViewItem(Convert.ToString(alias));
				if (m_bShowRef)
				{
					m_ParentForm.SetData(m_Primitive + AliasReference, "", alias);
					item.SubItems.Add(Convert.ToString(m_ParentForm.GetData(m_Primitive + AliasReference)));
				}
				Items.Add(item);
			}
		}

		private void List_Adding(object sender, AddingEventArgs e)
		{
			AddList(new object[] { e.Value }, new object[] { "" });
		}

		/// <summary>A new alias replaces the old one with the same reference; a new reference replaces the old.</summary>
		private void List_Editing(object sender, EditingEventArgs e)
		{
			if (m_ParentForm == null || m_ParentForm.ReadOnly || string.IsNullOrEmpty(m_Primitive))
			{
				return;
			}
			string alias = e.Item.Text;
			string reference = e.Item.SubItems.Count > 1 ? e.Item.SubItems[1].Text : "";
			if (e.Col == 0)
			{
				m_ParentForm.SetData(m_Primitive + ItemRemove, "", new object[] { alias });
				alias = e.NewText;
			}
			else
			{
				reference = e.NewText;
			}
			m_ParentForm.SetData(m_Primitive + AliasDatabase, "ADD:" + alias + TokenDelimiter + reference);
			m_ParentForm.MarkDirty();
			Populate();
		}

		void IaaControl.Initialize(aaBaseEditorForm ParentForm)
		{
			m_ParentForm = ParentForm;
			if (m_ParentForm != null)
			{
				ReadOnly = ReadOnly || m_ParentForm.ReadOnly;
			}
			OnInitialized(EventArgs.Empty);
		}

		void IaaControl.DataChange(object Item, object SubItem, object Val)
		{
			OnDataChanged(new DataChangeEventArgs(Item, SubItem, Val));
		}

		void IaaControl.Apply()
		{
			EndEdit(true);
			OnApplied(EventArgs.Empty);
		}

		void IaaControl.EditorLoaded() { }
		E_AACONTROLSTYLE IaaControl.GetControlStyle() { return m_eControlStyle; }
		string IaaControl.GetName() { return Name; }
		void IaaControl.SetReadOnly() { ReadOnly = true; }
		void IaaControl.Close() { m_ParentForm = null; }
	}

	/// <summary>
	/// The primitives of one kind (scan groups, block reads, ...) of a device-integration object.
	/// Column 0 lists the names in the first attribute of AttributeList; the other columns show
	/// "&lt;name&gt;.&lt;attribute&gt;" for the rest. AddRemovePrimCmds names the add and remove
	/// commands ("_BlockReadAdd,_BlockReadRemove"); a rename sends the remove command "old,new".
	/// </summary>
	public class aaDynamicPrimitiveList : aaListViewEx, IaaControl
	{
		private const char Delimiter = ',';

		public delegate void RenamedEventHandler(object sender, EventArgs e);

		[Category("Archestra")] public event RenamedEventHandler Renamed;

		private string m_AttributeList = "";
		private string m_PhraseIDList = "";
		private string m_Dictionary = "";
		private string m_AddRemovePrimCmds = "";
		private string m_RemoveMsgPhraseIDs = "";
		private string m_DefaultName = "";
		private string[] m_Attributes = new string[0];
		private string m_AddCmd = "";
		private string m_RemoveCmd = "";

		public aaDynamicPrimitiveList()
		{
			Editing += List_Editing;
			Adding += List_Adding;
		}

		[Category("Archestra"), DefaultValue("")]
		public string AttributeList { get { return m_AttributeList; } set { m_AttributeList = value; } }
		[Category("Archestra"), DefaultValue("")]
		public string PhraseIDList { get { return m_PhraseIDList; } set { m_PhraseIDList = value; } }
		[Category("Archestra"), DefaultValue("")]
		public string Dictionary { get { return m_Dictionary; } set { m_Dictionary = value; } }
		[Category("Archestra"), DefaultValue("")]
		public string AddRemovePrimCmds { get { return m_AddRemovePrimCmds; } set { m_AddRemovePrimCmds = value; } }
		[Category("Archestra"), DefaultValue("")]
		public string RemoveMsgPhraseIDs { get { return m_RemoveMsgPhraseIDs; } set { m_RemoveMsgPhraseIDs = value; } }
		/// <summary>Shown in place of an empty name (the object's own, unnamed primitive).</summary>
		[Category("Archestra"), DefaultValue("")]
		public string DefaultName { get { return m_DefaultName; } set { m_DefaultName = value; } }
		[Category("Archestra"), DefaultValue(E_AACONTROLSTYLE.eMonotone)]
		public E_AACONTROLSTYLE ControlStyle { get { return m_eControlStyle; } set { m_eControlStyle = value; } }

		protected virtual void OnRenamed(EventArgs e)
		{
			if (Renamed != null) Renamed(this, e);
		}

		private string Dict
		{
			get { return string.IsNullOrEmpty(m_Dictionary) && m_ParentForm != null ? m_ParentForm.Dictionary : m_Dictionary; }
		}

		void IaaControl.Initialize(aaBaseEditorForm ParentForm)
		{
			m_ParentForm = ParentForm;
			m_Attributes = (m_AttributeList ?? "").Split(Delimiter);
			string[] commands = (m_AddRemovePrimCmds ?? "").Split(Delimiter);
			m_AddCmd = commands[0];
			m_RemoveCmd = commands.Length > 1 ? commands[1] : "";
			if (m_ParentForm != null && m_Attributes[0] != "")
			{
				ReadOnly = ReadOnly || m_ParentForm.ReadOnly;
				m_ParentForm.SubscribeData(this, m_Attributes[0], "value", "valuereadonly");
				m_ParentForm.SetToolTip(this, m_Attributes[0]);
				string[] phrases = (m_PhraseIDList ?? "").Split(Delimiter);
				Columns.Clear();
				for (int i = 0; i < m_Attributes.Length; i++)
				{
					string header = i < phrases.Length ? Convert.ToString(m_ParentForm.GetLocalizedText(phrases[i], Dict)) : "";
					Columns.Add(header == "" ? m_Attributes[i] : header, Math.Max(60, ClientSize.Width / m_Attributes.Length), HorizontalAlignment.Left);
				}
				MyAttributeList = m_Attributes;
			}
			Populate();
			SelectFirstItem();
			OnInitialized(EventArgs.Empty);
		}

		/// <summary>Adds primitives by name through the add command.</summary>
		public void AddList(object[] names)
		{
			if (m_ParentForm == null || m_ParentForm.ReadOnly || m_AddCmd == "" || names == null)
			{
				return;
			}
			m_ParentForm.SetData(m_AddCmd, names);
			m_ParentForm.MarkDirty();
			if (m_ParentForm.IsSuccess())
			{
				Populate();
				SelectLastItem();
			}
		}

		/// <summary>Removes the selected primitives after asking; true when any was removed.</summary>
		public bool RemovePrimitive()
		{
			if (m_ParentForm == null || m_ParentForm.ReadOnly || m_RemoveCmd == "" || SelectedItems.Count == 0)
			{
				return false;
			}
			string[] phrases = (m_RemoveMsgPhraseIDs ?? "").Split(Delimiter);
			string text = Convert.ToString(m_ParentForm.GetLocalizedText(phrases[0], Dict));
			string caption = phrases.Length > 1 ? Convert.ToString(m_ParentForm.GetLocalizedText(phrases[1], Dict)) : "";
			if (MessageBox.Show(this, text == "" ? "Remove the selected items?" : text, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
			{
				return false;
			}
			foreach (ListViewItem item in SelectedItems)
			{
				m_ParentForm.SetData(m_RemoveCmd, NameOf(item.Text));
			}
			m_ParentForm.MarkDirty();
			Populate();
			SelectFirstItem();
			return true;
		}

		private string NameOf(string shown)
		{
			return m_DefaultName != "" && shown == m_DefaultName ? "" : shown;
		}

		private string AttributeOf(string name, int col)
		{
			return name == "" ? m_Attributes[col] : name + "." + m_Attributes[col];
		}

		private void Populate()
		{
			Items.Clear();
			if (m_ParentForm == null || m_Attributes.Length == 0 || m_Attributes[0] == "")
			{
				return;
			}
			Array names = m_ParentForm.GetData(m_Attributes[0]) as Array;
			if (names == null)
			{
				return;
			}
			foreach (object n in names)
			{
				string name = Convert.ToString(n);
				ListViewItem item = new ListViewItem(name == "" && m_DefaultName != "" ? m_DefaultName : name);
				for (int i = 1; i < m_Attributes.Length; i++)
				{
					item.SubItems.Add(Convert.ToString(m_ParentForm.GetData(AttributeOf(name, i))));
				}
				Items.Add(item);
			}
		}

		private void List_Adding(object sender, AddingEventArgs e)
		{
			AddList(new object[] { e.Value });
		}

		private void List_Editing(object sender, EditingEventArgs e)
		{
			if (m_ParentForm == null || m_ParentForm.ReadOnly)
			{
				return;
			}
			string name = NameOf(e.Item.Text);
			if (e.Col == 0)
			{
				if (name == "")
				{
					return;
				}
				m_ParentForm.SetData(m_RemoveCmd, name + "," + e.NewText);
			}
			else
			{
				m_ParentForm.SetData(AttributeOf(name, e.Col), e.NewText);
			}
			m_ParentForm.MarkDirty();
			if (m_ParentForm.IsSuccess())
			{
				e.Item.SubItems[e.Col].Text = e.NewText;
				if (e.Col == 0)
				{
					OnRenamed(EventArgs.Empty);
				}
			}
		}

		void IaaControl.DataChange(object Item, object SubItem, object Val)
		{
			string prop = SubItem == null ? "value" : Convert.ToString(SubItem).ToLower();
			if (prop == "value" && m_bReady)
			{
				// The list changed under us (a command of another control): show it again.
				int selected = SelectedIndices.Count > 0 ? SelectedIndices[0] : 0;
				Populate();
				if (selected < Items.Count) Items[selected].Selected = true;
			}
			OnDataChanged(new DataChangeEventArgs(Item, SubItem, Val));
		}

		private bool m_bReady;

		void IaaControl.Apply()
		{
			EndEdit(true);
			OnApplied(EventArgs.Empty);
		}

		void IaaControl.EditorLoaded() { m_bReady = true; }
		E_AACONTROLSTYLE IaaControl.GetControlStyle() { return m_eControlStyle; }
		string IaaControl.GetName() { return Name; }
		void IaaControl.SetReadOnly() { ReadOnly = true; }

		void IaaControl.Close()
		{
			if (m_ParentForm != null) m_ParentForm.SetToolTip(this, null);
			m_ParentForm = null;
			m_bReady = false;
		}
	}
}
