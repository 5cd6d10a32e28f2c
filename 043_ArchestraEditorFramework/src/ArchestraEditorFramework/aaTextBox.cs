/*
 * Binds a text box to one attribute of a parent editor form and keeps the two in step. When the
 * form calls Initialize, the box subscribes to the attribute's value and read-only properties. The
 * form then pushes values through DataChange, which updates the text or the enabled state. User
 * edits set a dirty flag in OnTextChanged, and InternalSaveData writes the text back through
 * SetData on Return, on save, on Apply, after an Alt+N browse, or before the attribute is
 * switched. The flags m_bDataChange and m_bSetData keep values coming from the form, and values
 * just written, from being taken as new user edits.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ArchestraEditorFramework;

namespace ArchestraEditorFramework
{
    public class aaTextBox : aaTextBoxBase, IaaControl
    {
        /// <summary>
        /// Attribute Name
        /// </summary>
        /// <remarks></remarks>
        protected string m_Attribute;
        /// <summary>
        /// Property name
        /// </summary>
        /// <remarks></remarks>
        protected const string m_Property = "value";
        /// <summary>
        /// ReadOnly Property Name
        /// </summary>
        /// <remarks></remarks>
        protected const string m_PropertyReadOnly = "valuereadonly";

        /// <summary>
        /// Set by Initialize and cleared by Close. Every call to the form checks it for null first,
        /// so without a form the control behaves as a plain text box.
        /// </summary>
        protected aaBaseEditorForm m_ParentForm;
        protected int m_iSaveDataMsg;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Generic Editor Initialized Event. Raised When Attribute Data becomes available
        /// </summary>
        /// <remarks></remarks>
        [Category("Archestra")]
        public event InitializedEventHandler Initialized;

        /// <summary>
        /// Generic Editor DataChanged Event. Raised When Attribute Data Value Changed
        /// </summary>
        /// <remarks></remarks>
        [Category("Archestra")]
        public event DataChangedEventHandler DataChanged;

        /// <summary>
        /// Generic Editor Save Event. Raised after the changes are saved
        /// </summary>
        /// <remarks></remarks>
        [Category("Archestra")]
        public event AppliedEventHandler Applied;

        /// <summary>
        /// OnInitialized
        /// </summary>
        /// <param name="e"></param>
        /// <remarks></remarks>
        protected virtual void OnInitialized(System.EventArgs e)
        {
            // Raised only when there are subscribers; the cast compares the delegate reference
            // against null.
            if ((object)Initialized != null)
            {
                Initialized((object)this, e);
            }
        }

        /// <summary>
        /// OnDataChanged
        /// </summary>
        /// <param name="e"></param>
        /// <remarks></remarks>
        protected virtual void OnDataChanged(DataChangeEventArgs e)
        {
            if ((object)DataChanged != null)
            {
                DataChanged((object)this, e);
            }
        }

        /// <summary>
        /// OnApplied
        /// </summary>
        /// <param name="e"></param>
        /// <remarks></remarks>
        protected virtual void OnApplied(System.EventArgs e)
        {
            if ((object)Applied != null)
            {
                Applied((object)this, e);
            }
        }

        /// <summary>
        /// The enabled state the editor last asked for, through the Enabled setter or the
        /// constructor. Read-only notifications in DataChange change enabling only while this is
        /// true, so a control the editor disabled stays disabled.
        /// </summary>
        protected bool m_bEditorEnabled;
        /// <summary>
        /// Interface IaaControl Implementation
        /// </summary>
        /// <param name="ParentForm"></param>
        /// <remarks></remarks>
        void IaaControl.Initialize(aaBaseEditorForm ParentForm)
        {
            m_ParentForm = ParentForm;
            // Subscribing needs both a form and a non-empty attribute. Initialized is raised
            // whether or not a subscription was made.
            if ((object)m_ParentForm != null && m_Attribute != null && m_Attribute != "")
            {
                // One call registers both the value and the valuereadonly properties for this
                // control.
                m_ParentForm.SubscribeData((IaaControl)this, m_Attribute, m_Property, m_PropertyReadOnly);
                m_ParentForm.SetToolTip(this, m_Attribute);
            }
            
            EventArgs empty = new EventArgs();
            OnInitialized(empty);
        }

        /// <summary>
        /// True while the text is being set from the form's data, or cleared or reverted by the
        /// control itself. OnTextChanged and InternalSaveData check it, so such changes are neither
        /// marked dirty nor written back.
        /// </summary>
        protected bool m_bDataChange;
        /// <summary>
        /// Interface IaaControl Implementation
        /// </summary>
        /// <param name="sItem"></param>
        /// <param name="SubItem"></param>
        /// <param name="sVal"></param>
        /// <remarks></remarks>
        void IaaControl.DataChange(object sItem, object SubItem, object sVal)
        {
            m_bDataChange = true;
            try
            {
                string empty;
                // A null sub-item is treated as the value property. Other sub-items are lowercased
                // before comparing, so "Value" and "VALUE" both match.
                if (SubItem == null)
                {
                    empty = m_Property;
                }
                else
                {
                    empty = Convert.ToString(SubItem).ToLower();
                }
                if (empty == m_Property)
                {
                    // Value notifications are ignored while InternalSaveData is writing, so the
                    // typed text is not replaced mid-save. After a successful write the save
                    // reloads the stored value itself.
                    if (!m_bSetData)
                    {
                        if (sVal != null)
                        {
                            if (Text != Convert.ToString(sVal))
                            {
                                Text = Convert.ToString(sVal);
                            }
                        }
                        else
                        {
                            // A null value empties the box.
                            Text = "";
                        }
                    }
                }
                else if (empty == m_PropertyReadOnly)
                {
                    // Read-only notifications are ignored when the whole form is read-only or the
                    // editor has disabled the control. Otherwise true disables the box, false
                    // enables it and null disables it. For example, sVal "True" gives
                    // Convert.ToBoolean true, so the box is disabled.
                    if ((object)m_ParentForm != null && !m_ParentForm.ReadOnly && m_bEditorEnabled)
                    {
                        if (sVal != null)
                        {
                            if (Convert.ToBoolean(sVal))
                            {
                                m_bCASEnabled = false;
                                // Goes to base.Enabled directly so the new Enabled setter does not
                                // overwrite m_bEditorEnabled with this read-only state.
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
            catch (System.Exception empty)
            {
                if ((object)m_ParentForm != null)
                {
                    m_ParentForm.LogException(empty);
                }
            }
            // Cleared before DataChanged is raised, so any text a handler sets counts as a user
            // edit. It is also cleared when the update above threw and was logged.
            m_bDataChange = false;
            try
            {
                // DataChanged is raised for every notification, including unrecognised sub-items
                // and updates that were skipped or failed.
                DataChangeEventArgs e = new DataChangeEventArgs(sItem, SubItem, sVal);
                OnDataChanged(e);
            }
            catch (System.Exception e)
            {
                if ((object)m_ParentForm != null)
                {
                    m_ParentForm.LogException(e);
                }
            }
        }

        /// <summary>
        /// Interface IaaControl Implementation
        /// </summary>
        /// <remarks></remarks>
        void IaaControl.Apply()
        {
            // A disabled box neither writes nor raises Applied. When enabled, Applied follows
            // InternalSaveData even if nothing was dirty or the form reported failure; only an
            // exception skips it.
            if (Enabled)
            {
                try
                {
                    InternalSaveData();
                    EventArgs e = new EventArgs();
                    OnApplied(e);
                }
                catch (System.Exception e)
                {
                    if ((object)m_ParentForm != null)
                    {
                        m_ParentForm.LogException(e);
                    }
                }
            }
        }

        /// <summary>
        /// Interface IaaControl Implementation
        /// </summary>
        /// <remarks></remarks>
        void IaaControl.EditorLoaded()
        {
        }

        protected bool m_bCASEnabled = true;
        /// <summary>
        /// The default style combines data bind, link get and link set. GetControlStyle and
        /// ControlStyle return it unchanged.
        /// </summary>
        protected E_AACONTROLSTYLE m_eControlStyle = E_AACONTROLSTYLE.eAACONTROLSTYLE_DATABIND | E_AACONTROLSTYLE.eAACONTROLSTYLE_DATALINKGET | E_AACONTROLSTYLE.eAACONTROLSTYLE_DATALINKSET;
        /// <summary>
        /// Interface IaaControl Implementation
        /// </summary>
        /// <remarks></remarks>
        E_AACONTROLSTYLE IaaControl.GetControlStyle()
        {
            return m_eControlStyle;
        }

        /// <summary>
        /// Interface IaaControl Implementation
        /// </summary>
        /// <remarks></remarks>
        string IaaControl.GetName()
        {
            return base.Name;
        }

        /// <summary>
        /// Interface IaaControl Implementation
        /// </summary>
        /// <remarks></remarks>
        void IaaControl.SetReadOnly()
        {
            // Makes the text uneditable but leaves the control enabled, so Enabled checks
            // elsewhere still pass.
            base.ReadOnly = true;
        }

        /// <summary>
        /// Interface IaaControl Implementation
        /// </summary>
        /// <remarks></remarks>
        void IaaControl.Close()
        {
            if ((object)m_ParentForm != null)
            {
                // The tooltip is cleared while the form reference is still available.
                m_ParentForm.SetToolTip(this, null);
            }

            m_ParentForm = null;
        }

        /// <summary>
        /// Attribute
        /// </summary>
        /// <value></value>
        /// <remarks></remarks>
        [Category("Archestra")]
        [DefaultValue("")]
        public string Attribute
        {
            get
            {
                return m_Attribute;
            }
            set
            {
                try
                {
                    // Pending edits are written to the old attribute before the new one is taken.
                    InternalSaveData();
                    IaaControl Control = this;
                    if (m_Attribute != null && m_Attribute != "" && (object)m_ParentForm != null)
                    {
                        // The two properties are unsubscribed in separate calls.
                        m_ParentForm.UnsubscribeData(Control, m_Attribute, m_Property);
                        m_ParentForm.UnsubscribeData(Control, m_Attribute, m_PropertyReadOnly);
                    }
                    if ((object)m_ParentForm != null)
                    {
                        m_ParentForm.SetToolTip(this, null);
                    }
                    // Stored even when no form is attached yet; Initialize subscribes to it later.
                    m_Attribute = value;
                    if (m_Attribute != null && m_Attribute != "")
                    {
                        if ((object)m_ParentForm != null)
                        {
                            m_ParentForm.SubscribeData(Control, m_Attribute, m_Property);
                            m_ParentForm.SubscribeData(Control, m_Attribute, m_PropertyReadOnly);
                            m_ParentForm.SetToolTip(this, m_Attribute);
                        }
                    }
                    else
                    {
                        // Clearing for an empty attribute is wrapped in m_bDataChange so it is not
                        // recorded as a user edit.
                        m_bDataChange = true;
                        base.Clear();
                        m_bDataChange = false;
                    }
                }
                catch (System.Exception e)
                {
                    if ((object)m_ParentForm != null)
                    {
                        m_ParentForm.LogException(e);
                    }
                }
            }
        }

        /// <summary>
        /// Control Style
        /// </summary>
        /// <value></value>
        /// <remarks></remarks>
        [DefaultValue(E_AACONTROLSTYLE.eAACONTROLSTYLE_DATABIND | E_AACONTROLSTYLE.eAACONTROLSTYLE_DATALINKGET | E_AACONTROLSTYLE.eAACONTROLSTYLE_DATALINKSET)]
        [Category("Archestra")]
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

        /// <summary>
        /// Hides the base Enabled, so only calls made through an aaTextBox reference reach this
        /// setter. While the form is read-only, requests are dropped and neither the box nor
        /// m_bEditorEnabled changes.
        /// </summary>
        public new bool Enabled
        {
            get
            {
                return base.Enabled;
            }
            set
            {
                if ((object)m_ParentForm != null && m_ParentForm.ReadOnly)
                {
                    return;
                }
                m_bEditorEnabled = value;
                base.Enabled = value;
            }
        }

        /// <summary>
        /// OnInitialize
        /// </summary>
        /// <remarks></remarks>
        public aaTextBox()
        {
            InitializeComponent();
            // SupportsTransparentBackColor must be on before BackColor is set to Transparent,
            // which a standard control otherwise rejects.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            BackColor = Color.Transparent;
            // Records the starting enabled state as the editor's choice.
            this.m_bEditorEnabled = Enabled;
        }

        /// <summary>
        /// OnDispose
        /// </summary>
        /// <remarks></remarks>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
            // The event fields are nulled after base disposal, so the control no longer holds its
            // subscribers.
            Initialized = null;
            DataChanged = null;
            Applied = null;
            components = null;
        }

        /// <summary>
        /// Set by user edits in OnTextChanged. Cleared only after a successful write or an Escape
        /// revert that changed the text.
        /// </summary>
        protected bool m_bDirty;
        /// <summary>
        /// True during a write, so re-entrant saves and incoming value notifications are skipped.
        /// </summary>
        protected bool m_bSetData;
        /// <summary>
        /// Save Attribute Value
        /// </summary>
        /// <remarks></remarks>
        protected void InternalSaveData()
        {
            // Writes only when the text is dirty, the attribute is non-empty, a ready form is
            // attached, and the call is not nested in another save or a data push.
            if (m_bDirty && m_Attribute != null && m_Attribute != "" && (object)m_ParentForm != null && m_ParentForm.EditorReady && !m_bSetData && !m_bDataChange)
            {
                m_bSetData = true;
                try
                {
                    m_ParentForm.SetData(m_Attribute, m_Property, Text);
                    if (m_ParentForm.IsSuccess())
                    {
                        // Reloads the text so the box shows the value as the form stored it. The
                        // reload runs through OnTextChanged with m_bDataChange false and sets
                        // m_bDirty again, so the next line must come after it.
                        Text = Convert.ToString(m_ParentForm.GetData(m_Attribute, m_Property));
                        m_bDirty = false;
                    }
                    else
                    {
                        // On failure, focus and full selection let the user correct the entry.
                        // m_bDirty stays true, so the next Return, save or Apply retries.
                        Focus();
                        SelectAll();
                    }
                    // The form is marked dirty whether or not the write succeeded.
                    m_ParentForm.MarkDirty();
                }
                catch (System.Exception e)
                {
                    if ((object)m_ParentForm != null)
                    {
                        m_ParentForm.LogException(e);
                    }
                }
                // Reset after the catch, so an exception cannot leave later saves blocked.
                m_bSetData = false;
            }
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        /// <remarks></remarks>
        private void InitializeComponent()
        {
            // 
            // aaTextBox
            // 
        }

        /// <summary>
        /// OnEscapeKeyPressed
        /// </summary>
        /// <param name="e"></param>
        /// <remarks></remarks>
        protected override void OnEscapeKeyPressed(System.EventArgs e)
        {
            // Escape reverts the text to the form's stored value, guarded by m_bDataChange.
            // m_bDirty is cleared and the caret moved to the start only when the text actually
            // differed.
            base.OnEscapeKeyPressed(e);
            if (Enabled && m_Attribute != null && m_Attribute != "" && (object)m_ParentForm != null)
            {
                m_bDataChange = true;
                try
                {
                    string val = Convert.ToString(m_ParentForm.GetData(m_Attribute, m_Property));
                    if (Text != val)
                    {
                        Text = val;
                        m_bDirty = false;
                        this.Select(0, 0);
                    }
                }
                catch (System.Exception e2)
                {
                    if ((object)m_ParentForm != null)
                    {
                        m_ParentForm.LogException(e2);
                    }
                }
                m_bDataChange = false;
            }
        }

        /// <summary>
        /// OnReturnKeyPressed
        /// </summary>
        /// <param name="e"></param>
        /// <remarks></remarks>
        protected override void OnReturnKeyPressed(System.EventArgs e)
        {
            base.OnReturnKeyPressed(e);
            if (Enabled)
            {
                // Return commits the edit immediately.
                InternalSaveData();
            }
        }

        /// <summary>
        /// When true, Alt+N opens the browser regardless of the attribute's type.
        /// </summary>
        protected bool m_showBrowserOverride;
        /// <summary>
        /// OnKeyDown
        /// </summary>
        /// <param name="e"></param>
        /// <remarks></remarks>
        protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
        {
            base.OnKeyDown(e);
            try
            {
                // Handles Alt+N only for an enabled box bound to a non-empty attribute with a form
                // attached.
                if (e.Alt && e.KeyCode == Keys.N && Enabled && m_Attribute != null && m_Attribute != "" && (object)m_ParentForm != null)
                {
                    try
                    {
                        // The type is read through the "type" property and compared lowercased, so
                        // "MxReferenceType" matches too.
                        string t = Convert.ToString(m_ParentForm.GetData(m_Attribute, "type"));
                        if (t != null)
                        {
                            t = t.ToLower();
                            if (t == "8" || t == "mxreferencetype" || m_showBrowserOverride)
                            {
                                // The browser is requested through GetData, with the current text
                                // passed as the sub-item. A null or empty result leaves the text
                                // untouched.
                                object value = m_ParentForm.GetData("beo:AttributeBrowser", Text);
                                string val = Convert.ToString(value);
                                if (val != null && val != "")
                                {
                                    // Goes through OnTextChanged with m_bDataChange false, so the
                                    // chosen name is marked dirty and the next call writes it.
                                    Text = val;
                                    InternalSaveData();
                                    Select();
                                    Focus();
                                }
                            }
                        }
                    }
                    catch (System.Exception empty)
                    {
                        if ((object)m_ParentForm != null)
                        {
                            m_ParentForm.LogException(empty);
                        }
                    }
                }
            }
            catch (System.Exception empty)
            {
                if ((object)m_ParentForm != null)
                {
                    m_ParentForm.LogException(empty);
                }
            }
        }

        /// <summary>
        /// OnTextChanged
        /// </summary>
        /// <param name="e"></param>
        /// <remarks></remarks>
        protected override void OnTextChanged(System.EventArgs e)
        {
            base.OnTextChanged(e);
            try
            {
                // Only changes made while the form is EditorReady and outside a data push count as
                // edits. Text loaded before the editor is ready never marks the box dirty.
                if (Enabled && (object)m_ParentForm != null && m_ParentForm.EditorReady && !m_bDataChange)
                {
                    m_ParentForm.MarkDirty();
                    m_bDirty = true;
                }
            }
            catch (System.Exception e2)
            {
                if ((object)m_ParentForm != null)
                {
                    m_ParentForm.LogException(e2);
                }
            }
        }

        /// <summary>
        /// OnSaveData
        /// </summary>
        /// <param name="e"></param>
        /// <remarks></remarks>
        protected override void OnSaveData(System.EventArgs e)
        {
            base.OnSaveData(e);
            if (Enabled)
            {
                // The base class's save signal writes pending edits, but only while the box is
                // enabled.
                InternalSaveData();
            }
        }
    }
}
