/*
 * Defines a class of build constants, a combo box that binds its text to one attribute of an
 * editor form, and a dialog that lists primary, backup and identically named items. The combo box
 * talks to the form through IaaControl: Initialize stores the form and subscribes to the
 * attribute's value and read-only properties, DataChange pushes incoming values into Text or
 * toggles the enabled state, and SaveData writes typed text back. OnTextChanged records user edits
 * in dirty and changed flags. Return, Validated, Leave, Apply and the Alt+N browser all lead to
 * SaveData, while Escape reloads the stored value. The m_bDataChange and m_bResetingBadData flags
 * keep text written by the code itself from counting as a user edit. The dialog only fills three
 * sorted lists and returns OK or Cancel.
 */
using System;
using System.Reflection;
using System.Threading;
using ArchestraEditorFramework;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using DISourceCombo;

[assembly: AssemblyTitle("RedundantDIObjectEditor2")]
[assembly: AssemblyVersion("2.1.0.0")]
namespace CymeTix
{
	/// <summary>
	/// Holds build and product text constants only; the private constructor stops it from being
	/// instantiated.
	/// </summary>
	public sealed class Versioning
	{
		public const string Company = "Ixvoto Systems, Inc.";

		public const string Product = "";

		public const string Copyright = "(c) 2013 Ixvoto Systems, Inc.";

		public const string Trademark = "Galleto and ArchestrA are trademarks of Ixvoto Systems, Inc.";

		public const string Configuration = "Release";

		public const string BuildNumber = "0241";

		public const string BuildMaintenanceNumber = "0";

		private Versioning()
		{
		}
	}
}
namespace DISourceCombo
{
	/// <summary>
	/// Combo box bound to a single attribute of an aaBaseEditorForm, keeping its text and enabled
	/// state in step with the form's data.
	/// </summary>
	public class aaComboTextBox : ComboBox, IaaControl
	{
		/// <summary>
		/// Last value the Enabled setter accepted; DataChange applies the read-only property only
		/// while this is true.
		/// </summary>
		protected bool m_bEditorEnabled;

		/// <summary>
		/// Attribute name on the parent form; while null or empty, the control makes no
		/// subscriptions and no saves, and the Alt+N browser stays off.
		/// </summary>
		protected string m_Attribute;

		/// <summary>
		/// Set to "value" in Initialize; DataChange compares the lowercased sub-item name against
		/// it and SaveData writes to it.
		/// </summary>
		protected string m_Property;

		/// <summary>
		/// Set to "valuereadonly" in Initialize; a data change on this sub-item drives the enabled
		/// state.
		/// </summary>
		protected string m_PropertyReadOnly;

		protected aaBaseEditorForm m_ParentForm;

		/// <summary>
		/// Re-entry guard: true while SaveData is writing, so nested calls return at once.
		/// </summary>
		protected bool m_bSetData;

		/// <summary>
		/// Set by a user edit and cleared after a successful save; Apply saves only while it is
		/// set.
		/// </summary>
		protected bool m_bDirty;

		/// <summary>
		/// True while the code itself writes Text from form data, so OnTextChanged does not mark
		/// the form dirty and SaveData does not write the value back.
		/// </summary>
		protected bool m_bDataChange;

		/// <summary>
		/// Required by SaveData; cleared with m_bDirty once a write succeeds or the attribute
		/// changes.
		/// </summary>
		protected bool m_bChanged;

		/// <summary>
		/// When true, Alt+N opens the attribute browser whatever the attribute's type.
		/// </summary>
		protected bool m_showBrowserOverride;

		/// <summary>
		/// True while SaveData puts rejected text back, so that restore is not counted as a new
		/// edit.
		/// </summary>
		protected bool m_bResetingBadData;

		private IContainer components;

		internal ToolTip m_ToolTip;

		/// <summary>
		/// Cleared when the form reports the attribute read-only; while false, the public Enabled
		/// setter is ignored.
		/// </summary>
		protected bool m_bCASEnabled = true;

		/// <summary>
		/// Matches the DefaultValue declared on ControlStyle.
		/// </summary>
		protected E_AACONTROLSTYLE m_eControlStyle = (E_AACONTROLSTYLE)7;

		private InitializedEventHandler InitializedEvent;

		[Category("Archestra")]
		public event InitializedEventHandler Initialized
		{
			// Lock-free add: combines the handler into a snapshot and retries with CompareExchange
			// until no other thread has replaced the field in between. The other event accessors
			// use the same loop.
			add
			{
				InitializedEventHandler initializedEventHandler = this.InitializedEvent;
				InitializedEventHandler initializedEventHandler2;
				do
				{
					initializedEventHandler2 = initializedEventHandler;
					InitializedEventHandler initializedEventHandler3 = (InitializedEventHandler)Delegate.Combine(initializedEventHandler2, value);
					initializedEventHandler = Interlocked.CompareExchange<InitializedEventHandler>(ref this.InitializedEvent, initializedEventHandler3, initializedEventHandler2);
				}
				while (initializedEventHandler != initializedEventHandler2);
			}
			// Same compare-and-swap loop as add, using Delegate.Remove; removing a handler that
			// was never added leaves the list unchanged.
			remove
			{
				InitializedEventHandler initializedEventHandler = this.InitializedEvent;
				InitializedEventHandler initializedEventHandler2;
				do
				{
					initializedEventHandler2 = initializedEventHandler;
					InitializedEventHandler initializedEventHandler3 = (InitializedEventHandler)Delegate.Remove(initializedEventHandler2, value);
					initializedEventHandler = Interlocked.CompareExchange<InitializedEventHandler>(ref this.InitializedEvent, initializedEventHandler3, initializedEventHandler2);
				}
				while (initializedEventHandler != initializedEventHandler2);
			}
		}

		private DataChangedEventHandler DataChangedEvent;

		[Category("Archestra")]
		public event DataChangedEventHandler DataChanged
		{
			add
			{
				DataChangedEventHandler dataChangedEventHandler = this.DataChangedEvent;
				DataChangedEventHandler dataChangedEventHandler2;
				do
				{
					dataChangedEventHandler2 = dataChangedEventHandler;
					DataChangedEventHandler dataChangedEventHandler3 = (DataChangedEventHandler)Delegate.Combine(dataChangedEventHandler2, value);
					dataChangedEventHandler = Interlocked.CompareExchange<DataChangedEventHandler>(ref this.DataChangedEvent, dataChangedEventHandler3, dataChangedEventHandler2);
				}
				while (dataChangedEventHandler != dataChangedEventHandler2);
			}
			remove
			{
				DataChangedEventHandler dataChangedEventHandler = this.DataChangedEvent;
				DataChangedEventHandler dataChangedEventHandler2;
				do
				{
					dataChangedEventHandler2 = dataChangedEventHandler;
					DataChangedEventHandler dataChangedEventHandler3 = (DataChangedEventHandler)Delegate.Remove(dataChangedEventHandler2, value);
					dataChangedEventHandler = Interlocked.CompareExchange<DataChangedEventHandler>(ref this.DataChangedEvent, dataChangedEventHandler3, dataChangedEventHandler2);
				}
				while (dataChangedEventHandler != dataChangedEventHandler2);
			}
		}

		private AppliedEventHandler AppliedEvent;

		[Category("Archestra")]
		public event AppliedEventHandler Applied
		{
			add
			{
				AppliedEventHandler appliedEventHandler = this.AppliedEvent;
				AppliedEventHandler appliedEventHandler2;
				do
				{
					appliedEventHandler2 = appliedEventHandler;
					AppliedEventHandler appliedEventHandler3 = (AppliedEventHandler)Delegate.Combine(appliedEventHandler2, value);
					appliedEventHandler = Interlocked.CompareExchange<AppliedEventHandler>(ref this.AppliedEvent, appliedEventHandler3, appliedEventHandler2);
				}
				while (appliedEventHandler != appliedEventHandler2);
			}
			remove
			{
				AppliedEventHandler appliedEventHandler = this.AppliedEvent;
				AppliedEventHandler appliedEventHandler2;
				do
				{
					appliedEventHandler2 = appliedEventHandler;
					AppliedEventHandler appliedEventHandler3 = (AppliedEventHandler)Delegate.Remove(appliedEventHandler2, value);
					appliedEventHandler = Interlocked.CompareExchange<AppliedEventHandler>(ref this.AppliedEvent, appliedEventHandler3, appliedEventHandler2);
				}
				while (appliedEventHandler != appliedEventHandler2);
			}
		}

		/// <summary>
		/// Raised at the end of Initialize, even if subscribing failed.
		/// </summary>
		protected virtual void OnInitialized(EventArgs e)
		{
			if (this.InitializedEvent != null)
			{
				this.InitializedEvent(this, e);
			}
		}

		protected virtual void OnDataChanged(DataChangeEventArgs e)
		{
			if (this.DataChangedEvent != null)
			{
				this.DataChangedEvent(this, e);
			}
		}

		protected virtual void OnApplied(EventArgs e)
		{
			if (this.AppliedEvent != null)
			{
				this.AppliedEvent(this, e);
			}
		}

		/// <summary>
		/// Subscribes to the value and read-only properties in separate calls, so the form can
		/// report each one through DataChange. A failure is logged, and Initialized is still raised
		/// from its own try block.
		/// </summary>
		void IaaControl.Initialize(aaBaseEditorForm ParentForm)
		{
			IaaControl iaaControl = this;
			try
			{
				this.m_Property = "value";
				this.m_PropertyReadOnly = "valuereadonly";
				this.m_ParentForm = ParentForm;
				if (this.m_ParentForm != null && (this.m_Attribute != null) && (this.m_Attribute != ""))
				{
					this.m_ParentForm.SubscribeData(iaaControl, this.m_Attribute, new string[]
					{
						this.m_Property
					});
					this.m_ParentForm.SubscribeData(iaaControl, this.m_Attribute, new string[]
					{
						this.m_PropertyReadOnly
					});
					this.m_ToolTip.SetToolTip(this, this.m_Attribute);
				}
			}
			catch (Exception exception)
			{
				if (this.m_ParentForm != null)
				{
					this.m_ParentForm.LogException(exception);
				}
			}
			try
			{
				EventArgs e = new EventArgs();
				this.OnInitialized(e);
			}
			catch (Exception exception2)
			{
				if (this.m_ParentForm != null)
				{
					this.m_ParentForm.LogException(exception2);
				}
			}
		}

		void IaaControl.DataChange(object sItem, object SubItem, object sVal)
		{
			this.m_bDataChange = true;
			try
			{
				string text;
				// A null sub-item is treated as the value property.
				if (SubItem == null)
				{
					text = "value";
				}
				else
				{
					text = Convert.ToString(SubItem).ToLower();
				}
				// Example: sub-item "ValueReadOnly" lowercases to "valuereadonly" and falls to the
				// next branch; there a true value disables the control and blocks later Enabled
				// sets, and so does a null value.
				if (text == this.m_Property)
				{
					if (sVal != null)
					{
						// Assigns only when the text differs, so an unchanged value raises no
						// TextChanged.
						if (this.Text != Convert.ToString(sVal))
						{
							this.Text = Convert.ToString(sVal);
						}
					}
					else
					{
						this.Text = "";
					}
				}
				else if (text == this.m_PropertyReadOnly && !this.m_ParentForm.ReadOnly && this.m_bEditorEnabled)
				{
					if (sVal != null)
					{
						if (Convert.ToBoolean(sVal))
						{
							this.m_bCASEnabled = false;
							base.Enabled = false;
						}
						else
						{
							this.m_bCASEnabled = true;
							base.Enabled = true;
						}
					}
					else
					{
						this.m_bCASEnabled = false;
						base.Enabled = false;
					}
				}
			}
			catch (Exception exception)
			{
				if (this.m_ParentForm != null)
				{
					this.m_ParentForm.LogException(exception);
				}
			}
			// Cleared before DataChanged handlers run, so any text they set counts as a user edit.
			this.m_bDataChange = false;
			try
			{
				DataChangeEventArgs e = new DataChangeEventArgs(sItem, SubItem, sVal);
				this.OnDataChanged(e);
			}
			catch (Exception exception2)
			{
				if (this.m_ParentForm != null)
				{
					this.m_ParentForm.LogException(exception2);
				}
			}
		}

		/// <summary>
		/// Saves without marking the form dirty and without checking the error code, then raises
		/// Applied.
		/// </summary>
		void IaaControl.Apply()
		{
			try
			{
				if (!base.Enabled)
				{
					// This return leaves the whole method, so Applied is not raised for a disabled
					// control.
					return;
				}
				if (this.m_bDirty)
				{
					this.SaveData(false, false);
				}
			}
			catch (Exception exception)
			{
				if (this.m_ParentForm != null)
				{
					this.m_ParentForm.LogException(exception);
				}
			}
			try
			{
				EventArgs e = new EventArgs();
				this.OnApplied(e);
			}
			catch (Exception exception2)
			{
				if (this.m_ParentForm != null)
				{
					this.m_ParentForm.LogException(exception2);
				}
			}
		}

		void IaaControl.EditorLoaded()
		{
		}

		E_AACONTROLSTYLE IaaControl.GetControlStyle()
		{
			return this.ControlStyle;
		}

		string IaaControl.GetName()
		{
			return this.Name;
		}

		/// <summary>
		/// Sets the base property directly, bypassing the guards in the Enabled setter and leaving
		/// m_bEditorEnabled untouched.
		/// </summary>
		void IaaControl.SetReadOnly()
		{
			base.Enabled = false;
		}

		/// <summary>
		/// Drops the form reference so later saves, subscriptions and browser calls skip form work.
		/// </summary>
		void IaaControl.Close()
		{
			if (this.m_ParentForm != null)
			{
				this.m_ToolTip.SetToolTip(this, null);
			}
			this.m_ParentForm = null;
		}

		[Category("Archestra")]
		[DefaultValue("")]
		public string Attribute
		{
			get
			{
				return this.m_Attribute;
			}
			// Unsubscribes the old attribute before replacing it, and clears the edit flags so a
			// pending edit is not saved under the new name. It resubscribes only when a form is
			// attached; before that, Initialize makes the subscriptions.
			set
			{
				try
				{
					IaaControl iaaControl = this;
					if (this.m_Attribute != null && this.m_Attribute != "" && this.m_ParentForm != null)
					{
						this.m_ParentForm.UnsubscribeData(iaaControl, this.m_Attribute, this.m_Property);
						this.m_ParentForm.UnsubscribeData(iaaControl, this.m_Attribute, this.m_PropertyReadOnly);
					}
					this.m_ToolTip.SetToolTip(this, null);
					this.m_Attribute = value;
					this.m_bDirty = false;
					this.m_bChanged = false;
					if (this.m_Attribute != null && this.m_Attribute != "" && this.m_ParentForm != null)
					{
						this.m_ParentForm.SubscribeData(iaaControl, this.m_Attribute, new string[]
						{
							this.m_Property
						});
						this.m_ParentForm.SubscribeData(iaaControl, this.m_Attribute, new string[]
						{
							this.m_PropertyReadOnly
						});
						this.m_ToolTip.SetToolTip(this, this.m_Attribute);
					}
				}
				catch (Exception exception)
				{
					if (this.m_ParentForm != null)
					{
						this.m_ParentForm.LogException(exception);
					}
				}
			}
		}

		[DefaultValue((E_AACONTROLSTYLE)7)]
		[Category("Archestra")]
		public E_AACONTROLSTYLE ControlStyle
		{
			get
			{
				return this.m_eControlStyle;
			}
			set
			{
				this.m_eControlStyle = value;
			}
		}

		/// <summary>
		/// Hides the base property. Sets are ignored while the form is read-only or the read-only
		/// property holds, and in those cases m_bEditorEnabled is not updated either.
		/// </summary>
		public new bool Enabled
		{
			get
			{
				return base.Enabled;
			}
			set
			{
				if (this.m_ParentForm != null && this.m_ParentForm.ReadOnly)
				{
					return;
				}
				if (this.m_bCASEnabled)
				{
					this.m_bEditorEnabled = value;
					base.Enabled = value;
				}
			}
		}

		public aaComboTextBox()
		{
			this.InitializeComponent();
			// Transparency must be enabled as a control style before a transparent BackColor can
			// be assigned.
			base.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			this.BackColor = Color.Transparent;
			// Starts from the base control's initial enabled state.
			this.m_bEditorEnabled = base.Enabled;
			this.m_ToolTip = new ToolTip();
		}

		/// <summary>
		/// Mono's ComboBox hands its BackColor on to its inner text box, which rejects a transparent
		/// one; the combo keeps the colour, the text box its own.
		/// </summary>
		protected override void OnBackColorChanged(EventArgs e)
		{
			try
			{
				base.OnBackColorChanged(e);
			}
			catch (ArgumentException)
			{
			}
		}

		/// <summary>
		/// Handler fields are cleared after the base dispose, so a disposed control keeps no
		/// references to subscribers.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
			this.InitializedEvent = null;
			this.DataChangedEvent = null;
			this.AppliedEvent = null;
			this.ReturnKeyPressedEvent = null;
			this.EscapeKeyPressedEvent = null;
		}

		/// <summary>
		/// Writes Text to the attribute's value property only when the control is bound, the form
		/// is ready, the user changed the text, and no save or incoming data change is running.
		/// With bResetFocusOnError it reads beo:ErrorCode after the write. If that is true, the
		/// typed text is put back, focused and selected, and both flags stay set so a later save
		/// tries again. Otherwise the flags are cleared and, with bMarkDirty, the form is marked
		/// dirty.
		/// </summary>
		protected void SaveData(bool bMarkDirty, bool bResetFocusOnError)
		{
			if (this.m_Attribute != null && this.m_Attribute != "" && this.m_ParentForm != null && this.m_ParentForm.EditorReady && !this.m_bSetData && this.m_bChanged && !this.m_bDataChange)
			{
				// Set so that a SaveData call reached again during the write or the focus changes
				// below returns at once.
				this.m_bSetData = true;
				try
				{
					// Kept so the text the user typed can be restored if the form rejects the
					// write.
					string text = this.Text;
					this.m_ParentForm.SetData(this.m_Attribute, this.m_Property, this.Text);
					if (bResetFocusOnError)
					{
						object data = this.m_ParentForm.GetData("beo:ErrorCode");
						bool flag = Convert.ToBoolean(data);
						if (flag)
						{
							this.m_bResetingBadData = true;
							try
							{
								this.Text = text;
								base.Select();
								this.Focus();
								this.SelectAll();
							}
							catch (Exception exception)
							{
								if (this.m_ParentForm != null)
								{
									this.m_ParentForm.LogException(exception);
								}
							}
							this.m_bResetingBadData = false;
						}
						else
						{
							if (bMarkDirty)
							{
								this.m_ParentForm.MarkDirty();
							}
							this.m_bDirty = false;
							this.m_bChanged = false;
						}
					}
					else
					{
						if (bMarkDirty)
						{
							this.m_ParentForm.MarkDirty();
						}
						this.m_bDirty = false;
						this.m_bChanged = false;
					}
				}
				catch (Exception exception2)
				{
					if (this.m_ParentForm != null)
					{
						this.m_ParentForm.LogException(exception2);
					}
				}
				// Reset outside the try, so an exception from SetData does not leave saving
				// blocked.
				this.m_bSetData = false;
			}
		}

		private void InitializeComponent()
		{
		}

		private ReturnKeyPressedEventHandler ReturnKeyPressedEvent;

		[Category("Archestra")]
		public event ReturnKeyPressedEventHandler ReturnKeyPressed
		{
			add
			{
				ReturnKeyPressedEventHandler returnKeyPressedEventHandler = this.ReturnKeyPressedEvent;
				ReturnKeyPressedEventHandler returnKeyPressedEventHandler2;
				do
				{
					returnKeyPressedEventHandler2 = returnKeyPressedEventHandler;
					ReturnKeyPressedEventHandler returnKeyPressedEventHandler3 = (ReturnKeyPressedEventHandler)Delegate.Combine(returnKeyPressedEventHandler2, value);
					returnKeyPressedEventHandler = Interlocked.CompareExchange<ReturnKeyPressedEventHandler>(ref this.ReturnKeyPressedEvent, returnKeyPressedEventHandler3, returnKeyPressedEventHandler2);
				}
				while (returnKeyPressedEventHandler != returnKeyPressedEventHandler2);
			}
			remove
			{
				ReturnKeyPressedEventHandler returnKeyPressedEventHandler = this.ReturnKeyPressedEvent;
				ReturnKeyPressedEventHandler returnKeyPressedEventHandler2;
				do
				{
					returnKeyPressedEventHandler2 = returnKeyPressedEventHandler;
					ReturnKeyPressedEventHandler returnKeyPressedEventHandler3 = (ReturnKeyPressedEventHandler)Delegate.Remove(returnKeyPressedEventHandler2, value);
					returnKeyPressedEventHandler = Interlocked.CompareExchange<ReturnKeyPressedEventHandler>(ref this.ReturnKeyPressedEvent, returnKeyPressedEventHandler3, returnKeyPressedEventHandler2);
				}
				while (returnKeyPressedEventHandler != returnKeyPressedEventHandler2);
			}
		}

		private EscapeKeyPressedEventHandler EscapeKeyPressedEvent;

		public event EscapeKeyPressedEventHandler EscapeKeyPressed
		{
			add
			{
				EscapeKeyPressedEventHandler escapeKeyPressedEventHandler = this.EscapeKeyPressedEvent;
				EscapeKeyPressedEventHandler escapeKeyPressedEventHandler2;
				do
				{
					escapeKeyPressedEventHandler2 = escapeKeyPressedEventHandler;
					EscapeKeyPressedEventHandler escapeKeyPressedEventHandler3 = (EscapeKeyPressedEventHandler)Delegate.Combine(escapeKeyPressedEventHandler2, value);
					escapeKeyPressedEventHandler = Interlocked.CompareExchange<EscapeKeyPressedEventHandler>(ref this.EscapeKeyPressedEvent, escapeKeyPressedEventHandler3, escapeKeyPressedEventHandler2);
				}
				while (escapeKeyPressedEventHandler != escapeKeyPressedEventHandler2);
			}
			remove
			{
				EscapeKeyPressedEventHandler escapeKeyPressedEventHandler = this.EscapeKeyPressedEvent;
				EscapeKeyPressedEventHandler escapeKeyPressedEventHandler2;
				do
				{
					escapeKeyPressedEventHandler2 = escapeKeyPressedEventHandler;
					EscapeKeyPressedEventHandler escapeKeyPressedEventHandler3 = (EscapeKeyPressedEventHandler)Delegate.Remove(escapeKeyPressedEventHandler2, value);
					escapeKeyPressedEventHandler = Interlocked.CompareExchange<EscapeKeyPressedEventHandler>(ref this.EscapeKeyPressedEvent, escapeKeyPressedEventHandler3, escapeKeyPressedEventHandler2);
				}
				while (escapeKeyPressedEventHandler != escapeKeyPressedEventHandler2);
			}
		}

		/// <summary>
		/// Saves first, so Return handlers see the value already written to the form.
		/// </summary>
		protected virtual void OnReturnKeyPressed(EventArgs e)
		{
			if (base.Enabled)
			{
				this.SaveData(true, true);
			}
			if (this.ReturnKeyPressedEvent != null)
			{
				this.ReturnKeyPressedEvent(this, e);
			}
		}

		/// <summary>
		/// Reverts the text to the value stored on the form. m_bDataChange keeps that revert from
		/// marking the form dirty, and Select(0, 0) clears the selection.
		/// </summary>
		protected virtual void OnEscapeKeyPressed(EventArgs e)
		{
			if (base.Enabled)
			{
				this.m_bDataChange = true;
				try
				{
					string text = Convert.ToString(this.m_ParentForm.GetData(this.m_Attribute, this.m_Property));
					if (this.Text != text)
					{
						this.Text = text;
						this.m_bDirty = false;
						this.m_bChanged = false;
						this.Select(0, 0);
					}
				}
				catch (Exception exception)
				{
					if (this.m_ParentForm != null)
					{
						this.m_ParentForm.LogException(exception);
					}
				}
				this.m_bDataChange = false;
			}
			if (this.EscapeKeyPressedEvent != null)
			{
				this.EscapeKeyPressedEvent(this, e);
			}
		}

		/// <summary>
		/// Matches the exact key value, so combinations such as Shift+Return are not handled here.
		/// The base call always runs, so the dialog still processes the key.
		/// </summary>
		protected override bool ProcessDialogKey(Keys keyData)
		{
			try
			{
				if (keyData == Keys.Return)
				{
					EventArgs e = new EventArgs();
					this.OnReturnKeyPressed(e);
				}
				if (keyData == Keys.Escape)
				{
					EventArgs e2 = new EventArgs();
					this.OnEscapeKeyPressed(e2);
				}
			}
			catch (Exception exception)
			{
				if (this.m_ParentForm != null)
				{
					this.m_ParentForm.LogException(exception);
				}
			}
			return base.ProcessDialogKey(keyData);
		}

		/// <summary>
		/// Alt+N opens the attribute browser only for attributes whose "type" text lowercases to
		/// "8" or "mxreferencetype", or when the override is set. A non-empty result replaces the
		/// text and is saved at once.
		/// </summary>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			try
			{
				if (e.Alt && e.KeyCode == Keys.N && base.Enabled && this.m_Attribute != null && this.m_Attribute != "" && this.m_ParentForm != null)
				{
					try
					{
						string text = Convert.ToString(this.m_ParentForm.GetData(this.m_Attribute, "type"));
						if (text != null)
						{
							text = text.ToLower();
							if (text == "8" || text == "mxreferencetype" || this.m_showBrowserOverride)
							{
								object data = this.m_ParentForm.GetData("beo:AttributeBrowser", this.Text);
								string text2 = Convert.ToString(data);
								if (text2 != null && text2 != "")
								{
									this.Text = text2;
									this.SaveData(true, true);
									base.Select();
									this.Focus();
								}
							}
						}
					}
					catch (Exception exception)
					{
						if (this.m_ParentForm != null)
						{
							this.m_ParentForm.LogException(exception);
						}
					}
				}
			}
			catch (Exception exception2)
			{
				if (this.m_ParentForm != null)
				{
					this.m_ParentForm.LogException(exception2);
				}
			}
			base.OnKeyDown(e);
		}

		/// <summary>
		/// Validated and Leave both save; once a save succeeds, m_bChanged is cleared, so the
		/// second call writes nothing.
		/// </summary>
		protected override void OnValidated(EventArgs e)
		{
			try
			{
				if (base.Enabled)
				{
					this.SaveData(true, true);
				}
			}
			catch (Exception exception)
			{
				if (this.m_ParentForm != null)
				{
					this.m_ParentForm.LogException(exception);
				}
			}
			base.OnValidated(e);
		}

		protected override void OnLeave(EventArgs e)
		{
			// The base Leave handlers run before the save, unlike Validated, which saves first.
			base.OnLeave(e);
			try
			{
				if (base.Enabled)
				{
					this.SaveData(true, true);
				}
			}
			catch (Exception exception)
			{
				if (this.m_ParentForm != null)
				{
					this.m_ParentForm.LogException(exception);
				}
			}
		}

		/// <summary>
		/// Marks the form and this control dirty only for user edits; text set by DataChange,
		/// Escape or the bad-data restore is skipped through the two flags.
		/// </summary>
		protected override void OnTextChanged(EventArgs e)
		{
			try
			{
				if (base.Enabled && this.m_ParentForm != null && this.m_ParentForm.EditorReady && !this.m_bDataChange && !this.m_bResetingBadData)
				{
					this.m_ParentForm.MarkDirty();
					this.m_bDirty = true;
					this.m_bChanged = true;
				}
			}
			catch (Exception exception)
			{
				if (this.m_ParentForm != null)
				{
					this.m_ParentForm.LogException(exception);
				}
			}
			base.OnTextChanged(e);
		}
	}
}
namespace RedundantDIObjectEditor
{
	/// <summary>
	/// Modal dialog listing items configured in the primary and in the backup, and the names they
	/// share.
	/// </summary>
	public class CommonPrimitives : Form
	{
		/// <summary>
		/// Copies each list in its given order, but every list box has Sorted set, so the items
		/// show alphabetically. strGroups is inserted into the caption.
		/// </summary>
		public CommonPrimitives(ArrayList arrPrimary, ArrayList arrBackup, ArrayList arrCommon, string strGroups)
		{
			this.InitializeComponent();
			for (int i = 0; i < arrPrimary.Count; i++)
			{
				this.listPrimary.Items.Add(arrPrimary[i]);
			}
			for (int j = 0; j < arrBackup.Count; j++)
			{
				this.listBackup.Items.Add(arrBackup[j]);
			}
			for (int k = 0; k < arrCommon.Count; k++)
			{
				this.listCommon.Items.Add(arrCommon[k]);
			}
			this.Text = string.Format("Copy Common {0}", strGroups);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// ControlBox is false, so the form can be closed only through the OK and Cancel buttons.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnOK = new Button();
			this.btnCancel = new Button();
			this.listPrimary = new ListBox();
			this.listBackup = new ListBox();
			this.listCommon = new ListBox();
			this.lblPrimary = new Label();
			this.lblBackup = new Label();
			this.lblCommon = new Label();
			base.SuspendLayout();
			this.btnOK.Location = new Point(184, 280);
			this.btnOK.Name = "btnOK";
			this.btnOK.TabIndex = 0;
			this.btnOK.Text = "OK";
			this.btnOK.Click += this.btnOK_Click;
			this.btnCancel.Location = new Point(272, 280);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += this.btnCancel_Click;
			this.listPrimary.HorizontalScrollbar = true;
			this.listPrimary.ItemHeight = 16;
			this.listPrimary.Location = new Point(8, 32);
			this.listPrimary.Name = "listPrimary";
			this.listPrimary.Size = new Size(256, 84);
			this.listPrimary.Sorted = true;
			this.listPrimary.TabIndex = 2;
			this.listBackup.HorizontalScrollbar = true;
			this.listBackup.ItemHeight = 16;
			this.listBackup.Location = new Point(272, 32);
			this.listBackup.Name = "listBackup";
			this.listBackup.Size = new Size(256, 84);
			this.listBackup.Sorted = true;
			this.listBackup.TabIndex = 3;
			this.listCommon.HorizontalScrollbar = true;
			this.listCommon.ItemHeight = 16;
			this.listCommon.Location = new Point(8, 152);
			this.listCommon.Name = "listCommon";
			this.listCommon.Size = new Size(520, 116);
			this.listCommon.Sorted = true;
			this.listCommon.TabIndex = 4;
			this.lblPrimary.Location = new Point(8, 8);
			this.lblPrimary.Name = "lblPrimary";
			this.lblPrimary.Size = new Size(144, 16);
			this.lblPrimary.TabIndex = 5;
			this.lblPrimary.Text = "Configured in primary:";
			this.lblBackup.Location = new Point(272, 8);
			this.lblBackup.Name = "lblBackup";
			this.lblBackup.Size = new Size(136, 16);
			this.lblBackup.TabIndex = 6;
			this.lblBackup.Text = "Configured in backup:";
			this.lblCommon.Location = new Point(8, 128);
			this.lblCommon.Name = "lblCommon";
			this.lblCommon.Size = new Size(152, 16);
			this.lblCommon.TabIndex = 7;
			this.lblCommon.Text = "Identically named:";
			base.AutoScaleBaseSize = new Size(6, 15);
			base.ClientSize = new Size(536, 312);
			base.ControlBox = false;
			base.Controls.Add(this.lblCommon);
			base.Controls.Add(this.lblBackup);
			base.Controls.Add(this.lblPrimary);
			base.Controls.Add(this.listCommon);
			base.Controls.Add(this.listBackup);
			base.Controls.Add(this.listPrimary);
			base.Controls.Add(this.btnCancel);
			base.Controls.Add(this.btnOK);
			base.Name = "CommonPrimitives";
			base.ShowInTaskbar = false;
			base.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "CommonPrimitives";
			base.ResumeLayout(false);
		}

		/// <summary>
		/// Setting DialogResult closes the form shown with ShowDialog, which returns this value.
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e)
		{
			base.DialogResult = DialogResult.OK;
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			base.DialogResult = DialogResult.Cancel;
		}

		private Button btnOK;

		private Button btnCancel;

		private ListBox listPrimary;

		private ListBox listBackup;

		private ListBox listCommon;

		private Label lblPrimary;

		private Label lblBackup;

		private Label lblCommon;

		private Container components;
	}
}
