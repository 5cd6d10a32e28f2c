using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using IaaEditorFormLib;

namespace ArchestraEditorFramework
{
	/// <summary>
	/// Base of every object editor. The IDE creates the editor, hands it the object's configuration
	/// access through Open and calls Apply and Close. The form drives the IaaControls it holds:
	/// they subscribe to attribute properties, receive their values through DataChange and write
	/// through SetData; every later change of a subscribed property reaches all its subscribers.
	/// </summary>
	public class aaBaseEditorForm : UserControl
	{
		/// <summary>The object's configuration access, handed in by the IDE.</summary>
		protected IConfigurationAccess m_CAS;

		private sealed class Subscription
		{
			public IaaControl Control;
			public string Attribute;
			public string Property;
		}

		private readonly List<Subscription> m_Subscriptions = new List<Subscription>();
		private readonly Dictionary<string, object> m_LastValues = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
		private readonly List<IaaControl> m_Controls = new List<IaaControl>();
		private readonly ToolTip m_ToolTip = new ToolTip();
		private readonly Panel m_CaptionPanel;
		private readonly PictureBox m_IconBox;
		private readonly Label m_CaptionLabel;
		private readonly TabControl m_MainTabControl;
		private string m_Dictionary = "";
		private bool m_bReadOnly;
		private bool m_bEditorReady;
		private bool m_bDirty;
		private Image m_Icon;
		private Image m_Watermark;

		[Category("Archestra")]
		public event InitializedEventHandler Initialized;

		[Category("Archestra")]
		public event EditorLoadedEventHandler EditorLoaded;

		[Category("Archestra")]
		public event AppliedEventHandler Applied;

		/// <summary>Raised when an edit makes the object differ from what was last saved.</summary>
		public event EventHandler DirtyChanged;

		public aaBaseEditorForm()
		{
			m_CaptionPanel = new Panel();
			m_IconBox = new PictureBox();
			m_CaptionLabel = new Label();
			m_MainTabControl = new TabControl();

			m_IconBox.Location = new Point(8, 4);
			m_IconBox.Size = new Size(32, 32);
			m_IconBox.SizeMode = PictureBoxSizeMode.Zoom;
			m_CaptionLabel.Location = new Point(48, 4);
			m_CaptionLabel.Size = new Size(400, 32);
			m_CaptionLabel.TextAlign = ContentAlignment.MiddleLeft;
			m_CaptionLabel.Font = new Font(Font, FontStyle.Bold);
			m_CaptionPanel.Name = "CaptionPanel";
			m_CaptionPanel.Height = 40;
			m_CaptionPanel.BackgroundImageLayout = ImageLayout.None;
			m_CaptionPanel.Controls.Add(m_IconBox);
			m_CaptionPanel.Controls.Add(m_CaptionLabel);
			m_MainTabControl.Name = "MainTabControl";

			Controls.Add(m_CaptionPanel);
			Controls.Add(m_MainTabControl);
			AutoScroll = true;
		}

		#region properties
		/// <summary>The header above the tabs, showing the editor's icon and the object's name.</summary>
		[Browsable(false)]
		public Panel CaptionPanel
		{
			get { return m_CaptionPanel; }
		}

		[Browsable(false)]
		public TabControl MainTabControl
		{
			get { return m_MainTabControl; }
		}

		/// <summary>The phrase dictionary of the editor's controls that name none of their own.</summary>
		[Category("Archestra")]
		[DefaultValue("")]
		public string Dictionary
		{
			get { return m_Dictionary; }
			set { m_Dictionary = value; }
		}

		/// <summary>True when the object is open for viewing only.</summary>
		[Browsable(false)]
		public bool ReadOnly
		{
			get { return m_bReadOnly; }
		}

		/// <summary>True once all data is in; controls write nothing before.</summary>
		[Browsable(false)]
		public bool EditorReady
		{
			get { return m_bEditorReady; }
		}

		/// <summary>True when there are edits not yet applied.</summary>
		[Browsable(false)]
		public bool Dirty
		{
			get { return m_bDirty; }
		}

		[Category("Archestra")]
		public new Image Icon
		{
			get { return m_Icon; }
			set
			{
				m_Icon = value;
				m_IconBox.Image = value;
			}
		}

		[Category("Archestra")]
		public Image Watermark
		{
			get { return m_Watermark; }
			set
			{
				m_Watermark = value;
				m_CaptionPanel.BackgroundImage = value;
			}
		}
		#endregion

		#region the IDE's calls
		/// <summary>
		/// Binds the editor to its object: initializes every control, raises Initialized, hands
		/// each subscription its value, makes the controls read-only if the editor is, then marks
		/// the editor ready, tells the controls and raises EditorLoaded.
		/// </summary>
		public void Open(IConfigurationAccess cas, bool readOnly)
		{
			m_CAS = cas;
			m_bReadOnly = readOnly;
			m_bEditorReady = false;
			m_CaptionLabel.Text = Convert.ToString(GetData("Tagname"));

			m_Controls.Clear();
			CollectControls(Controls);
			foreach (IaaControl control in m_Controls)
			{
				try
				{
					control.Initialize(this);
				}
				catch (Exception ex)
				{
					LogException(ex);
				}
			}

			OnInitialized(EventArgs.Empty);

			m_LastValues.Clear();
			foreach (Subscription s in m_Subscriptions.ToArray())
			{
				object value = GetData(s.Attribute, s.Property);
				m_LastValues[Key(s.Attribute, s.Property)] = value;
				Push(s, value);
			}

			if (m_bReadOnly)
			{
				foreach (IaaControl control in m_Controls)
				{
					try
					{
						control.SetReadOnly();
					}
					catch (Exception ex)
					{
						LogException(ex);
					}
				}
			}

			m_bEditorReady = true;
			foreach (IaaControl control in m_Controls)
			{
				try
				{
					control.EditorLoaded();
				}
				catch (Exception ex)
				{
					LogException(ex);
				}
			}
			OnEditorLoaded(EventArgs.Empty);
		}

		/// <summary>
		/// Saves the object: every control writes its pending edit, then the configuration access
		/// applies and commits the changes.
		/// </summary>
		public bool Apply(out string error)
		{
			error = "";
			foreach (IaaControl control in m_Controls)
			{
				try
				{
					control.Apply();
				}
				catch (Exception ex)
				{
					LogException(ex);
				}
			}
			OnApplied(EventArgs.Empty);
			if (m_CAS == null)
			{
				return false;
			}
			m_CAS.Apply(null);
			if (!m_CAS.Commit(out error))
			{
				LogWarning("Commit failed: " + error);
				return false;
			}
			SetDirty(false);
			return true;
		}

		/// <summary>Unbinds the editor: every control closes, the subscriptions end.</summary>
		public void CloseEditor()
		{
			foreach (IaaControl control in m_Controls)
			{
				try
				{
					control.Close();
				}
				catch (Exception ex)
				{
					LogException(ex);
				}
			}
			m_Controls.Clear();
			m_Subscriptions.Clear();
			m_LastValues.Clear();
			m_bEditorReady = false;
		}
		#endregion

		#region data access for the controls and the editor
		public object GetData(string Attribute)
		{
			return GetData(Attribute, "value");
		}

		public object GetData(string Attribute, string Property)
		{
			if (m_CAS == null || Attribute == null)
			{
				return null;
			}
			try
			{
				return m_CAS.get_Data(Attribute, Property ?? "");
			}
			catch (Exception ex)
			{
				LogException(ex);
				return null;
			}
		}

		public void SetData(string Attribute, object Value)
		{
			SetData(Attribute, "value", Value);
		}

		/// <summary>
		/// Writes a property, then hands every subscribed property whose value changed through it
		/// (the written one, read-only flags that follow a lock, lists a command changed) to its
		/// subscribers.
		/// </summary>
		public void SetData(string Attribute, string Property, object Value)
		{
			if (m_CAS == null || Attribute == null)
			{
				return;
			}
			m_CAS.set_Data(Attribute, Property ?? "", Value);
			RefreshSubscriptions();
		}

		/// <summary>True when the last write succeeded ("beo:ErrorCode" is 0).</summary>
		public bool IsSuccess()
		{
			object code = GetData("beo:ErrorCode");
			return code == null || Convert.ToInt32(code) == 0;
		}

		/// <summary>Notes an edit, unless the editor has asked with "BEO:InhibitDirtySet" not to.</summary>
		public void MarkDirty()
		{
			if (!m_bEditorReady || m_bReadOnly)
			{
				return;
			}
			object inhibit = GetData("BEO:InhibitDirtySet");
			if (inhibit != null && Convert.ToString(inhibit).Trim().ToLowerInvariant() == "true")
			{
				return;
			}
			SetDirty(true);
		}

		public void SubscribeData(IaaControl Control, string Attribute, params string[] Properties)
		{
			if (Control == null || string.IsNullOrEmpty(Attribute))
			{
				return;
			}
			if (Properties == null || Properties.Length == 0)
			{
				Properties = new string[] { "value" };
			}
			foreach (string property in Properties)
			{
				string prop = string.IsNullOrEmpty(property) ? "value" : property;
				if (m_Subscriptions.Exists(s => s.Control == Control && Same(s.Attribute, Attribute) && Same(s.Property, prop)))
				{
					continue;
				}
				Subscription subscription = new Subscription { Control = Control, Attribute = Attribute, Property = prop };
				m_Subscriptions.Add(subscription);
				// A control subscribing once the data is in gets the current value at once.
				if (m_LastValues.Count > 0 || m_bEditorReady)
				{
					object value = GetData(Attribute, prop);
					m_LastValues[Key(Attribute, prop)] = value;
					Push(subscription, value);
				}
			}
		}

		public void UnsubscribeData(IaaControl Control, string Attribute, string Property)
		{
			string prop = string.IsNullOrEmpty(Property) ? "value" : Property;
			m_Subscriptions.RemoveAll(s => s.Control == Control && Same(s.Attribute, Attribute) && Same(s.Property, prop));
		}

		/// <summary>Shows the attribute a control is bound to as its tool tip (null removes it).</summary>
		public void SetToolTip(Control Control, string Attribute)
		{
			if (Control != null)
			{
				m_ToolTip.SetToolTip(Control, Attribute);
			}
		}

		/// <summary>The text of a phrase from a dictionary (the editor's own when none is named).</summary>
		public object GetLocalizedText(string PhraseID, string Dictionary)
		{
			if (m_CAS == null || PhraseID == null)
			{
				return "";
			}
			return m_CAS.get_LocalizedText(PhraseID, string.IsNullOrEmpty(Dictionary) ? m_Dictionary : Dictionary);
		}

		public void LogException(Exception ex)
		{
			Logger.LogError(Name + ": " + ex);
		}

		public void LogInfo(string message)
		{
			Logger.LogInfo(Name + ": " + message);
		}

		public void LogWarning(string message)
		{
			Logger.LogWarning(Name + ": " + message);
		}
		#endregion

		#region events
		protected virtual void OnInitialized(EventArgs e)
		{
			if (Initialized != null)
			{
				Initialized(this, e);
			}
		}

		protected virtual void OnEditorLoaded(EventArgs e)
		{
			if (EditorLoaded != null)
			{
				EditorLoaded(this, e);
			}
		}

		protected virtual void OnApplied(EventArgs e)
		{
			if (Applied != null)
			{
				Applied(this, e);
			}
		}

		/// <summary>The caption on top, the tabs filling the rest.</summary>
		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			Size area = ClientSize;
			m_CaptionPanel.SetBounds(0, 0, area.Width, m_CaptionPanel.Height);
			m_MainTabControl.SetBounds(0, m_CaptionPanel.Height, area.Width, Math.Max(0, area.Height - m_CaptionPanel.Height));
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				m_ToolTip.Dispose();
			}
			base.Dispose(disposing);
			Initialized = null;
			EditorLoaded = null;
			Applied = null;
		}
		#endregion

		#region helpers
		/// <summary>Finds the IaaControls in the tree, pages and composite controls included.</summary>
		private void CollectControls(Control.ControlCollection controls)
		{
			foreach (Control c in controls)
			{
				IaaControl control = c as IaaControl;
				if (control != null && !m_Controls.Contains(control))
				{
					m_Controls.Add(control);
				}
				if (c.Controls.Count > 0)
				{
					CollectControls(c.Controls);
				}
			}
		}

		private void RefreshSubscriptions()
		{
			foreach (Subscription s in m_Subscriptions.ToArray())
			{
				if (!m_Subscriptions.Contains(s))
				{
					continue;
				}
				string key = Key(s.Attribute, s.Property);
				object value = GetData(s.Attribute, s.Property);
				object last;
				if (m_LastValues.TryGetValue(key, out last) && SameValue(last, value))
				{
					continue;
				}
				m_LastValues[key] = value;
				foreach (Subscription t in m_Subscriptions.ToArray())
				{
					if (Same(t.Attribute, s.Attribute) && Same(t.Property, s.Property))
					{
						Push(t, value);
					}
				}
			}
		}

		private void Push(Subscription s, object value)
		{
			try
			{
				s.Control.DataChange(s.Attribute, s.Property, value);
			}
			catch (Exception ex)
			{
				LogException(ex);
			}
		}

		private void SetDirty(bool dirty)
		{
			if (m_bDirty != dirty)
			{
				m_bDirty = dirty;
				if (DirtyChanged != null)
				{
					DirtyChanged(this, EventArgs.Empty);
				}
			}
		}

		private static string Key(string attribute, string property)
		{
			return attribute + "\n" + property;
		}

		private static bool Same(string a, string b)
		{
			return string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
		}

		private static bool SameValue(object a, object b)
		{
			Array x = a as Array;
			Array y = b as Array;
			if (x != null && y != null)
			{
				if (x.Length != y.Length)
				{
					return false;
				}
				IEnumerator ex = x.GetEnumerator();
				IEnumerator ey = y.GetEnumerator();
				while (ex.MoveNext() && ey.MoveNext())
				{
					if (!Equals(ex.Current, ey.Current))
					{
						return false;
					}
				}
				return true;
			}
			return Equals(a, b);
		}
		#endregion
	}
}
