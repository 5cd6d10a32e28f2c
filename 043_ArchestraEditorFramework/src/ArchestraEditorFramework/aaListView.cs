using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ArchestraEditorFramework
{
	/// <summary>
	/// Details list whose cells are edited in place: a click on a cell of the selected row (or a
	/// double click when DoubleClickEdit is set) opens an edit box over it (Controls[0]); Return or
	/// leaving the box reports the new text through Editing, Escape drops it. ShowAddBox edits a new
	/// blank row whose text is reported through Adding.
	/// </summary>
	public class aaListView : ListView
	{
		public class EditingEventArgs : EventArgs
		{
			public EditingEventArgs(ListViewItem item, int col, string newText)
			{
				Item = item;
				Col = col;
				NewText = newText;
			}

			public ListViewItem Item;
			public int Col;
			public string NewText;
		}

		public class AddingEventArgs : EventArgs
		{
			public AddingEventArgs(string value)
			{
				Value = value;
			}

			public string Value;
		}

		public delegate void EditingEventHandler(object sender, EditingEventArgs e);
		public delegate void AddingEventHandler(object sender, AddingEventArgs e);

		[Category("Archestra")] public event EditingEventHandler Editing;
		[Category("Archestra")] public event AddingEventHandler Adding;
		[Category("Archestra")] public event InitializedEventHandler Initialized;
		[Category("Archestra")] public event DataChangedEventHandler DataChanged;
		[Category("Archestra")] public event AppliedEventHandler Applied;

		protected aaBaseEditorForm m_ParentForm;
		protected E_AACONTROLSTYLE m_eControlStyle = E_AACONTROLSTYLE.eMonotone;
		/// <summary>Column of the cell being edited.</summary>
		protected int m_ColEdit = -1;
		/// <summary>Top left of the cell being edited, in the list's coordinates.</summary>
		protected Point m_ptEditOrigin;

		private readonly TextBox m_EditBox = new TextBox();
		private ListViewItem m_EditItem;
		private ListViewItem m_AddItem;
		private bool m_bReadOnly;
		private bool m_bDoubleClickEdit = true;
		private bool m_bEnding;

		public aaListView()
		{
			View = View.Details;
			FullRowSelect = true;
			m_EditBox.Visible = false;
			m_EditBox.BorderStyle = BorderStyle.FixedSingle;
			m_EditBox.KeyDown += EditBox_KeyDown;
			m_EditBox.Leave += EditBox_Leave;
			Controls.Add(m_EditBox);
		}

		/// <summary>The attribute of each column (column 0 names the row).</summary>
		protected string[] MyAttributeList { get; set; }

		/// <summary>Per column, the attribute whose enum strings the cell may take ("" for free text).</summary>
		protected string[] MyAttributeEnumList { get; set; }

		[Category("Archestra"), DefaultValue(false)]
		public bool ReadOnly
		{
			get { return m_bReadOnly; }
			set
			{
				m_bReadOnly = value;
				if (value)
				{
					CancelEdit();
				}
			}
		}

		/// <summary>True: cells open for editing on a double click; false: on a click of the selected row.</summary>
		[Category("Archestra"), DefaultValue(true)]
		public bool DoubleClickEdit
		{
			get { return m_bDoubleClickEdit; }
			set { m_bDoubleClickEdit = value; }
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

		protected virtual void OnEditing(EditingEventArgs e)
		{
			if (Editing != null) Editing(this, e);
		}

		protected virtual void OnAdding(AddingEventArgs e)
		{
			if (Adding != null) Adding(this, e);
		}

		public void SelectFirstItem()
		{
			SelectIndex(0);
		}

		public void SelectLastItem()
		{
			SelectIndex(Items.Count - 1);
		}

		private void SelectIndex(int index)
		{
			SelectedItems.Clear();
			if (index >= 0 && index < Items.Count)
			{
				Items[index].Selected = true;
				Items[index].Focused = true;
			}
		}

		/// <summary>Adds a blank row and opens its name for editing; the name is reported through Adding.</summary>
		public void ShowAddBox()
		{
			if (m_bReadOnly)
			{
				return;
			}
			CancelEdit();
			m_AddItem = new ListViewItem("");
			for (int i = 1; i < Columns.Count; i++)
			{
				m_AddItem.SubItems.Add("");
			}
			Items.Add(m_AddItem);
			SelectIndex(Items.Count - 1);
			m_EditItem = m_AddItem;
			m_ColEdit = 0;
			m_ptEditOrigin = CellBounds(m_AddItem, 0).Location;
			StartEdit("");
		}

		/// <summary>Opens the edit box over the cell at m_ColEdit of the row being edited.</summary>
		protected virtual void StartEdit(string sText)
		{
			if (m_EditItem == null || m_ColEdit < 0)
			{
				return;
			}
			Rectangle cell = CellBounds(m_EditItem, m_ColEdit);
			m_ptEditOrigin = cell.Location;
			m_EditBox.Bounds = new Rectangle(cell.X, cell.Y, Math.Max(cell.Width, 40), Math.Max(cell.Height, m_EditBox.PreferredHeight));
			m_EditBox.Text = sText;
			m_EditBox.Visible = true;
			// Mono shows a child under the list's own item area (it stacks it after its implicit
			// controls); adding the box again restacks the children with the box on top.
			Controls.Remove(m_EditBox);
			Controls.Add(m_EditBox);
			m_EditBox.BringToFront();
			m_EditBox.Focus();
			m_EditBox.SelectAll();
		}

		private Rectangle CellBounds(ListViewItem item, int col)
		{
			Rectangle row = item.Bounds;
			int x = row.X;
			for (int i = 0; i < col && i < Columns.Count; i++)
			{
				x += Columns[i].Width;
			}
			int width = col < Columns.Count ? Columns[col].Width : row.Width;
			return new Rectangle(x, row.Y, width, row.Height);
		}

		private int ColumnAt(int x)
		{
			int left = Items.Count > 0 ? Items[0].Bounds.X : 0;
			for (int i = 0; i < Columns.Count; i++)
			{
				if (x >= left && x < left + Columns[i].Width)
				{
					return i;
				}
				left += Columns[i].Width;
			}
			return -1;
		}

		private void BeginEditAt(Point client)
		{
			if (m_bReadOnly || !Enabled)
			{
				return;
			}
			ListViewItem item = GetItemAt(client.X, client.Y);
			int col = ColumnAt(client.X);
			if (item == null || col < 0 || col >= item.SubItems.Count)
			{
				return;
			}
			m_EditItem = item;
			m_ColEdit = col;
			StartEdit(item.SubItems[col].Text);
		}

		/// <summary>A click on the selected row edits the cell under the mouse (a subclass may swallow the click).</summary>
		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			if (!m_bDoubleClickEdit && SelectedItems.Count == 1)
			{
				BeginEditAt(PointToClient(Control.MousePosition));
			}
		}

		protected override void OnDoubleClick(EventArgs e)
		{
			base.OnDoubleClick(e);
			if (m_bDoubleClickEdit)
			{
				BeginEditAt(PointToClient(Control.MousePosition));
			}
		}

		private void EditBox_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				e.Handled = true;
				EndEdit(true);
			}
			else if (e.KeyCode == Keys.Escape)
			{
				e.Handled = true;
				EndEdit(false);
			}
		}

		private void EditBox_Leave(object sender, EventArgs e)
		{
			EndEdit(true);
		}

		private void CancelEdit()
		{
			EndEdit(false);
		}

		/// <summary>Closes the edit box; a kept text goes out through Adding (new row) or Editing.</summary>
		protected void EndEdit(bool keep)
		{
			if (m_bEnding || m_EditItem == null)
			{
				return;
			}
			m_bEnding = true;
			try
			{
				ListViewItem item = m_EditItem;
				int col = m_ColEdit;
				string text = m_EditBox.Text;
				m_EditItem = null;
				m_EditBox.Visible = false;
				if (item == m_AddItem)
				{
					m_AddItem = null;
					Items.Remove(item);
					if (keep && text.Trim() != "")
					{
						OnAdding(new AddingEventArgs(text.Trim()));
					}
				}
				else if (keep && col >= 0 && col < item.SubItems.Count && item.SubItems[col].Text != text)
				{
					OnEditing(new EditingEventArgs(item, col, text));
				}
				m_ColEdit = -1;
				Focus();
			}
			finally
			{
				m_bEnding = false;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				m_EditBox.Dispose();
			}
			base.Dispose(disposing);
			Editing = null;
			Adding = null;
			Initialized = null;
			DataChanged = null;
			Applied = null;
		}
	}

	/// <summary>The in-place editing list the framework's attribute and primitive lists build on.</summary>
	public class aaListViewEx : aaListView
	{
	}
}
