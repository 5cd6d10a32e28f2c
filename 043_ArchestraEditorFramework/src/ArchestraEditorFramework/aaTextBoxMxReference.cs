using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ArchestraEditorFramework
{
	/// <summary>
	/// A reference text box with a browse button: Controls[0] is the button, Controls[1] the text
	/// box, which is bound to Attribute like an aaTextBox. The button (or Alt+N in the box) opens
	/// the IDE's attribute browser and writes the picked reference.
	/// </summary>
	public class aaTextBoxMxReference : UserControl
	{
		/// <summary>The text box: an aaTextBox that can browse whatever the attribute's type.</summary>
		private sealed class ReferenceTextBox : aaTextBox
		{
			public ReferenceTextBox()
			{
				m_showBrowserOverride = true;
			}

			public void Browse()
			{
				if (!Enabled || m_ParentForm == null || string.IsNullOrEmpty(m_Attribute))
				{
					return;
				}
				string picked = Convert.ToString(m_ParentForm.GetData("beo:AttributeBrowser", Text));
				if (!string.IsNullOrEmpty(picked))
				{
					Text = picked;
					InternalSaveData();
				}
			}
		}

		private readonly Button m_BrowseButton = new Button();
		private readonly ReferenceTextBox m_TextBox = new ReferenceTextBox();
		private string m_Dictionary;
		private string m_FilterNamePhraseID;

		public aaTextBoxMxReference()
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			m_BrowseButton.Text = "...";
			m_BrowseButton.Width = 28;
			m_BrowseButton.Padding = Padding.Empty;
			m_BrowseButton.Dock = DockStyle.Right;
			m_BrowseButton.Click += delegate { m_TextBox.Browse(); };
			m_TextBox.Dock = DockStyle.Fill;
			Controls.Add(m_BrowseButton);
			Controls.Add(m_TextBox);
			m_TextBox.BringToFront();
			Height = m_TextBox.PreferredHeight;
		}

		[Category("Archestra"), DefaultValue("")]
		public string Attribute
		{
			get { return m_TextBox.Attribute; }
			set { m_TextBox.Attribute = value; }
		}

		[Category("Archestra"), DefaultValue("")]
		public string Dictionary { get { return m_Dictionary; } set { m_Dictionary = value; } }

		/// <summary>Phrase of the browser's name filter.</summary>
		[Category("Archestra"), DefaultValue("")]
		public string FilterNamePhraseID { get { return m_FilterNamePhraseID; } set { m_FilterNamePhraseID = value; } }

		[Category("Archestra")]
		public ArchestrABrowserMode BrowserMode { get; set; }

		[Category("Archestra")]
		public ArchestrAMxDataType ObjectType { get; set; }

		public override string Text
		{
			get { return m_TextBox.Text; }
			set { m_TextBox.Text = value; }
		}

		public bool ReadOnly
		{
			get { return m_TextBox.ReadOnly; }
			set
			{
				m_TextBox.ReadOnly = value;
				m_BrowseButton.Enabled = !value;
			}
		}

		public int MaxLength
		{
			get { return m_TextBox.MaxLength; }
			set { m_TextBox.MaxLength = value; }
		}
	}
}
