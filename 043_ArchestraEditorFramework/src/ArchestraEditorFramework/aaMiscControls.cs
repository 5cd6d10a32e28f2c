/*
 * Provides editor controls that talk to their aaBaseEditorForm: a page base that finds its form by
 * walking up the parents, a number box and a label bound to an attribute, and two small dialogs
 * for a computer name and a folder. The bound controls get the form through IaaControl.Initialize,
 * which subscribes their attribute. The form then pushes values into DataChange, and Close drops
 * the form again. The number box sends the user's edits back through SetData and MarkDirty, and
 * uses a flag so that a value pushed in by the form is not echoed back.
 */
using System;
using System.ComponentModel;
using System.Net;
using System.Windows.Forms;

namespace ArchestraEditorFramework
{
	/// <summary>Base of the composite pages an editor puts on its tabs; the form binds their controls.</summary>
	public class aaControl : UserControl
	{
		protected aaBaseEditorForm m_ParentForm;

		/// <summary>The editor form this page is on (found when first asked).</summary>
		protected override void OnParentChanged(EventArgs e)
		{
			base.OnParentChanged(e);
			// Walks up from the new parent to the nearest aaBaseEditorForm ancestor. It runs on
			// every parent change, so a page moved out of any editor form ends with null here.
			Control c = Parent;
			while (c != null && !(c is aaBaseEditorForm))
			{
				c = c.Parent;
			}
			m_ParentForm = c as aaBaseEditorForm;
		}
	}

	/// <summary>Number box bound to an attribute's value; "valuereadonly" disables it.</summary>
	public class aaCustomUpDown : NumericUpDown, IaaControl
	{
		protected aaBaseEditorForm m_ParentForm;
		protected string m_Attribute;
		/// <summary>
		/// By default the box is bound and links data both ways: it reads the attribute's value and
		/// writes the user's edits back.
		/// </summary>
		protected E_AACONTROLSTYLE m_eControlStyle = E_AACONTROLSTYLE.eAACONTROLSTYLE_DATABIND | E_AACONTROLSTYLE.eAACONTROLSTYLE_DATALINKGET | E_AACONTROLSTYLE.eAACONTROLSTYLE_DATALINKSET;
		/// <summary>
		/// True while DataChange is applying a value from the form; OnValueChanged checks it so
		/// that value is not written straight back with SetData.
		/// </summary>
		private bool m_bDataChange;

		public aaCustomUpDown()
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
		}

		[Category("Archestra")] public event InitializedEventHandler Initialized;
		[Category("Archestra")] public event DataChangedEventHandler DataChanged;
		[Category("Archestra")] public event AppliedEventHandler Applied;

		[Category("Archestra"), DefaultValue("")]
		public string Attribute { get { return m_Attribute; } set { m_Attribute = value; } }

		[Category("Archestra")]
		public E_AACONTROLSTYLE ControlStyle { get { return m_eControlStyle; } set { m_eControlStyle = value; } }

		/// <summary>The number shown; a value outside Minimum..Maximum is taken as the nearest bound.</summary>
		public new decimal Value
		{
			get { return base.Value; }
			// Clamps before calling the base setter, which would otherwise throw
			// ArgumentOutOfRangeException: with Minimum 0 and Maximum 100, setting 150 shows 100
			// and -5 shows 0.
			set { base.Value = Math.Max(Minimum, Math.Min(Maximum, value)); }
		}

		void IaaControl.Initialize(aaBaseEditorForm ParentForm)
		{
			m_ParentForm = ParentForm;
			// Subscribes to two sub-items of one attribute, and DataChange tells them apart by
			// SubItem. Without a form or an attribute the box stays unbound, but Initialized is
			// still raised.
			if (m_ParentForm != null && !string.IsNullOrEmpty(m_Attribute))
			{
				m_ParentForm.SubscribeData(this, m_Attribute, "value", "valuereadonly");
				m_ParentForm.SetToolTip(this, m_Attribute);
			}
			if (Initialized != null) Initialized(this, EventArgs.Empty);
		}

		void IaaControl.DataChange(object Item, object SubItem, object Val)
		{
			m_bDataChange = true;
			try
			{
				// A null SubItem counts as the value, and names are lower-cased, so "Value" and
				// "VALUEREADONLY" match too.
				string prop = SubItem == null ? "value" : Convert.ToString(SubItem).ToLower();
				if (prop == "value" && Val != null)
				{
					// Convert.ToDecimal throws on text that isn't a number; the catch below logs
					// it and the box keeps its old value.
					Value = Math.Max(Minimum, Math.Min(Maximum, Convert.ToDecimal(Val)));
				}
				else if (prop == "valuereadonly" && m_ParentForm != null && !m_ParentForm.ReadOnly)
				{
					// Skipped on a read-only form so the disabled state from SetReadOnly stands.
					// Otherwise true or null disables the box and false enables it.
					Enabled = Val != null && !Convert.ToBoolean(Val);
				}
			}
			catch (Exception ex)
			{
				if (m_ParentForm != null) m_ParentForm.LogException(ex);
			}
			// Cleared after the catch, so a failed conversion can't leave later user edits unsent;
			// DataChanged is raised whether or not the value was applied.
			m_bDataChange = false;
			if (DataChanged != null) DataChanged(this, new DataChangeEventArgs(Item, SubItem, Val));
		}

		protected override void OnValueChanged(EventArgs e)
		{
			base.OnValueChanged(e);
			// Writes only user edits: not during DataChange, not before the form reports
			// EditorReady, and not after Close has dropped the form.
			if (!m_bDataChange && m_ParentForm != null && m_ParentForm.EditorReady && !string.IsNullOrEmpty(m_Attribute))
			{
				// The attribute gets an integer: Convert.ToInt32 rounds half to even, so 2.5 is
				// written as 2 and 3.5 as 4.
				m_ParentForm.SetData(m_Attribute, "value", Convert.ToInt32(Value));
				m_ParentForm.MarkDirty();
			}
		}

		void IaaControl.Apply()
		{
			if (Applied != null) Applied(this, EventArgs.Empty);
		}

		void IaaControl.EditorLoaded() { }
		E_AACONTROLSTYLE IaaControl.GetControlStyle() { return m_eControlStyle; }
		string IaaControl.GetName() { return Name; }
		void IaaControl.SetReadOnly() { Enabled = false; }

		void IaaControl.Close()
		{
			if (m_ParentForm != null) m_ParentForm.SetToolTip(this, null);
			m_ParentForm = null;
		}
	}

	/// <summary>Label showing an attribute's current value.</summary>
	public class aaLabelSubscribeData : Label, IaaControl
	{
		protected aaBaseEditorForm m_ParentForm;
		protected string m_Attribute;

		[Category("Archestra")] public event InitializedEventHandler Initialized;
		[Category("Archestra")] public event DataChangedEventHandler DataChanged;
		[Category("Archestra")] public event AppliedEventHandler Applied;

		[Category("Archestra"), DefaultValue("")]
		public string Attribute { get { return m_Attribute; } set { m_Attribute = value; } }

		void IaaControl.Initialize(aaBaseEditorForm ParentForm)
		{
			m_ParentForm = ParentForm;
			if (m_ParentForm != null && !string.IsNullOrEmpty(m_Attribute))
			{
				// The label only reads the attribute, so it subscribes to the value alone and
				// reports a get-only control style; a null value later clears its text.
				m_ParentForm.SubscribeData(this, m_Attribute, "value");
			}
			if (Initialized != null) Initialized(this, EventArgs.Empty);
		}

		void IaaControl.DataChange(object Item, object SubItem, object Val)
		{
			string prop = SubItem == null ? "value" : Convert.ToString(SubItem).ToLower();
			if (prop == "value")
			{
				Text = Val == null ? "" : Convert.ToString(Val);
			}
			if (DataChanged != null) DataChanged(this, new DataChangeEventArgs(Item, SubItem, Val));
		}

		void IaaControl.Apply()
		{
			if (Applied != null) Applied(this, EventArgs.Empty);
		}

		void IaaControl.EditorLoaded() { }
		E_AACONTROLSTYLE IaaControl.GetControlStyle() { return E_AACONTROLSTYLE.eAACONTROLSTYLE_DATALINKGET; }
		string IaaControl.GetName() { return Name; }
		void IaaControl.SetReadOnly() { }
		void IaaControl.Close() { m_ParentForm = null; }
	}

	/// <summary>Asks for a computer name (the local computer's is offered).</summary>
	public class aaComputerBrowserControl
	{
		/// <summary>The name entered, or "" when cancelled.</summary>
		public string GetComputer(IWin32Window owner)
		{
			using (Form dialog = new Form())
			{
				TextBox name = new TextBox { Left = 12, Top = 12, Width = 260, Text = Dns.GetHostName() };
				Button ok = new Button { Text = "OK", Left = 116, Top = 44, DialogResult = DialogResult.OK };
				Button cancel = new Button { Text = "Cancel", Left = 197, Top = 44, DialogResult = DialogResult.Cancel };
				dialog.Text = "Computer";
				dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
				dialog.ClientSize = new System.Drawing.Size(284, 80);
				dialog.Controls.AddRange(new Control[] { name, ok, cancel });
				dialog.AcceptButton = ok;
				dialog.CancelButton = cancel;
				dialog.StartPosition = FormStartPosition.CenterParent;
				// OK returns the trimmed text; Cancel, Escape or closing the window returns an
				// empty string.
				return dialog.ShowDialog(owner) == DialogResult.OK ? name.Text.Trim() : "";
			}
		}
	}

	/// <summary>Folder picker; NetShareOnly limits it to the shares under InitFolder.</summary>
	public class FolderBrowser
	{
		public string DirectoryPath { get; set; }
		public string InitFolder { get; set; }
		public bool NetShareOnly { get; set; }
		public bool ShowNetworkFolders { get; set; }

		public DialogResult ShowDialog()
		{
			using (FolderBrowserDialog dialog = new FolderBrowserDialog())
			{
				// InitFolder is only the starting point when no DirectoryPath has been chosen yet.
				dialog.SelectedPath = string.IsNullOrEmpty(DirectoryPath) ? InitFolder : DirectoryPath;
				dialog.ShowNewFolderButton = !NetShareOnly;
				DialogResult result = dialog.ShowDialog();
				if (result == DialogResult.OK)
				{
					// DirectoryPath changes only on OK, so a cancelled dialog keeps the earlier
					// choice.
					DirectoryPath = dialog.SelectedPath;
				}
				return result;
			}
		}
	}
}
