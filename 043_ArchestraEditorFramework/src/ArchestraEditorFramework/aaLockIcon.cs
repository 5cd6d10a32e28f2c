using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using ArchestraEditorFramework;

// START OF GENERATED CODE - DO NOT EDIT - START OF GENERATED CODE
namespace ArchestraEditorFramework
{
	/// <summary>
	/// Summary description for aaLockIcon.
	/// </summary>
    public partial class aaLockIcon : PictureBox, IaaControl
	{
        protected const string m_Property = "lock";
        protected const string m_PropertyReadOnly = "lockreadonly";
        protected bool m_bCASEnabled = true;
        protected E_AACONTROLSTYLE m_eControlStyle = E_AACONTROLSTYLE.aaEDITOR | E_AACONTROLSTYLE.aaSECURITYCONTROLED | E_AACONTROLSTYLE.aaHMIONLY;

        [Category("Archestra")]
        public event InitializedEventHandler Initialized;
        [Category("Archestra")]
        public event DataChangedEventHandler DataChanged;
        [Category("Archestra")]
        public event AppliedEventHandler Applied;

		//################################################################
		// FUNCTION	   :OnInitialized
		//
		// DESCRIPTION :Required code for container initial AddIn sequence
		//################################################################
        protected virtual void OnInitialized(EventArgs e)
		{
			if (this.Initialized != null)
				this.Initialized(this, e);
		}


		//################################################################
		// FUNCTION	   :OnDataChanged
		//
		// DESCRIPTION :Required code for container data change
		//################################################################
        protected virtual void OnDataChanged(DataChangeEventArgs e)
		{
			if (this.DataChanged != null)
				this.DataChanged(this, e);
		}


		//################################################################
		// FUNCTION	   :OnApplied
		//
		// DESCRIPTION :Required code for container data apply sequence
		//################################################################
        protected virtual void OnApplied(EventArgs e)
		{
			if (this.Applied != null)
				this.Applied(this, e);
		}


		//#################################################################
		// FUNCTION	   :IaaControl.Initialize
		//
		// DESCRIPTION :Required code for editor parent form
		//
		//#################################################################
        void IaaControl.Initialize(aaBaseEditorForm ParentForm)
        {
            m_ParentForm = ParentForm;
            if (m_ParentForm != null)
            {
                if (this.m_Attribute != null && this.m_Attribute != "")
                {
                    IaaControl _Subscriber = this;
                    this.m_ParentForm.SubscribeData(_Subscriber,
                        this.m_Attribute, m_Property, m_PropertyReadOnly);
                    m_ParentForm.SetToolTip(this, this.m_Attribute);
                }

                Type sBasicUIAssemblyType;
                sBasicUIAssemblyType = typeof(aaBaseEditorForm);
                if (sBasicUIAssemblyType != null)
                {
                    Assembly aA;
                    aA = Assembly.GetAssembly(sBasicUIAssemblyType);
                    if (aA != null)
                    {
                        System.IO.Stream bmStream = null;
                        int i = 0;
                        if (m_LockImageList == null)
                        {
                            m_LockImageList = new ImageList();
                        }
                        if (m_LockImageList != null)
                        {
                            m_LockImageList.ImageSize = new Size(20, 20); 

                            try
                            {

                                bmStream = aA.
                                  GetManifestResourceStream("UserDefinedEditor.mxlockundefined.gif");
                                m_LockImageList.Images.Add(new Bitmap(bmStream));
                                bmStream.Close();
                                i++;

                                bmStream = aA.
                                  GetManifestResourceStream("UserDefinedEditor.mxlocked.gif");
                                m_LockImageList.Images.Add(new Bitmap(bmStream));
                                bmStream.Close();
                                i++;

                                bmStream = aA.
                                  GetManifestResourceStream("UserDefinedEditor.mxunlocked.gif");
                                m_LockImageList.Images.Add(new Bitmap(bmStream));
                                bmStream.Close();
                                i++;

                                bmStream = aA.
                                  GetManifestResourceStream("UserDefinedEditor.mxlockedinparent.gif");
                                m_LockImageList.Images.Add(new Bitmap(bmStream));
                                bmStream.Close();
                                i++;

                                bmStream = aA.
                                  GetManifestResourceStream("UserDefinedEditor.mxlockindeterminate.gif");
                                m_LockImageList.Images.Add(new Bitmap(bmStream));
                                bmStream.Close();
                                i++;
                            }
                            catch (Exception e)
                            {
                                Logger.LogError(e.Message);
                            }
                        }

                        if (m_LockReadOnlyImageList == null)
                        {
                            m_LockReadOnlyImageList = new ImageList();
                        }
                        if (m_LockReadOnlyImageList != null)
                        {
                            m_LockReadOnlyImageList.ImageSize = new Size(20, 20); 
                            i = 0;
                            try
                            {

                                bmStream = aA.
                                  GetManifestResourceStream("UserDefinedEditor.mxlockundefined.gif");
                                m_LockReadOnlyImageList.Images.Add(new Bitmap(bmStream));

                                bmStream.Close();
                                i++;

                                bmStream = aA.
                                  GetManifestResourceStream("UserDefinedEditor.mxlocked_dis.gif");
                                m_LockReadOnlyImageList.Images.Add(new Bitmap(bmStream));

                                bmStream.Close();
                                i++;

                                bmStream = aA.
                                  GetManifestResourceStream("UserDefinedEditor.mxunlocked_dis.gif");
                                m_LockReadOnlyImageList.Images.Add(new Bitmap(bmStream));

                                bmStream.Close();
                                i++;

                                bmStream = aA.
                                  GetManifestResourceStream("UserDefinedEditor.mxlockedinparent_dis.gif");
                                m_LockReadOnlyImageList.Images.Add(new Bitmap(bmStream));

                                bmStream.Close();
                                i++;

                                bmStream = aA.
                                  GetManifestResourceStream("UserDefinedEditor.mxlockindeterminate_dis.gif");
                                m_LockReadOnlyImageList.Images.Add(new Bitmap(bmStream));

                                bmStream.Close();
                                i++;
                            }
                            catch (Exception e)
                            {
                                Logger.LogError(e.Message);
                            }

                        }

                    }
                }

                if (this.Enabled)
                {
                    if (m_LockImageList != null)
                    {
                        this.Image = m_LockImageList.Images[this.m_State];
                    }
                }
                else
                {
                    if (m_LockReadOnlyImageList != null)
                    {
                        this.Image = m_LockReadOnlyImageList.Images[this.m_State];
                    }
                }

                if (this.m_GroupLockOwner != null)
                {
                    try
                    {
                        this.m_GroupLockOwner.GroupLockStatusChanged();
                    }
                    catch (Exception e)
                    {
                        if (m_ParentForm != null)
                        {
                            m_ParentForm.LogException(e);
                        }
                    }
                }
            }

            //Set off event to notify about editor control have been loaded
            System.EventArgs e1 = new System.EventArgs();
            this.OnInitialized(e1);
        }


		//#################################################################
		// FUNCTION	   :IaaControl.DataChange
		//
		// DESCRIPTION :Required code for editor data  notification changes
		//
		//#################################################################
        void IaaControl.DataChange(object sItem, object SubItem, object Val)
        {
            m_bDataChange = true;

            try
            {
                string sSubItem;
                if (SubItem == null)
                {
                    sSubItem = "value";
                }
                else
                {
                    sSubItem = System.Convert.ToString(SubItem).ToLower();
                }

                if (sSubItem == m_Property)
                {
                    if(Val != null)
                    {
                        string sVal;
                        sVal = Convert.ToString(Val).ToLower();
                        if (sVal == "mxlockedinme")
                        {
                            this.m_State = 1;
                        }
                        else if (sVal == "mxunlocked")
                        {
                            this.m_State = 2;
                        }
                        else if (sVal == "mxlockedinparent")
                        {
                            this.m_State = 3;
                        }
                        else
                        {
                            this.m_State = 0;
                        }
                    }
                    else
                    {
                        this.m_State = 0;
                    }

                    if (this.Enabled)
                    {
                        if (m_LockImageList != null)
                        {
                            this.Image = m_LockImageList.Images[this.m_State];
                        }
                    }
                    else
                    {
                        if (m_LockReadOnlyImageList != null)
                        {
                            this.Image = m_LockReadOnlyImageList.Images[this.m_State];
                        }
                    }

                    if (this.m_GroupLockOwner != null)
                    {
                        try
                        {
                            this.m_GroupLockOwner.GroupLockStatusChanged();
                        }
                        catch (Exception e)
                        {
                            if (m_ParentForm != null)
                            {
                                m_ParentForm.LogException(e);
                            }
                        }
                    }
                }
                else if (sSubItem == m_PropertyReadOnly)
                {
                    if (m_ParentForm != null && !m_ParentForm.ReadOnly && m_bEditorEnabled)
                    {
                        if (Val != null)
                        {
                            if (Convert.ToBoolean(Val) == true)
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

                    if (this.Enabled)
                    {
                        if (m_LockImageList != null)
                        {
                            this.Image = m_LockImageList.Images[this.m_State];
                        }
                    }
                    else
                    {
                        if (m_LockReadOnlyImageList != null)
                        {
                            this.Image = m_LockReadOnlyImageList.Images[this.m_State];
                        }
                    }

                    if (this.m_GroupLockOwner != null)
                    {
                        try
                        {
                            this.m_GroupLockOwner.GroupLockStatusChanged();
                        }
                        catch (Exception e)
                        {
                            if (m_ParentForm != null)
                            {
                                m_ParentForm.LogException(e);
                            }
                        }
                    }
                }

            }
            catch (Exception e)
            {
                if (m_ParentForm != null)
                {
                    m_ParentForm.LogException(e);
                }
            }


            m_bDataChange = false;
            DataChangeEventArgs e1 = new DataChangeEventArgs(sItem, SubItem, Val);
            this.OnDataChanged(e1);
        }


		//#################################################################
		// FUNCTION	   :IaaControl.Apply
		//
		// DESCRIPTION :Required code for editor data apply operations
		//
		//#################################################################
        void IaaControl.Apply()
        {
            if (!this.Enabled)
            {
                return;
            }

            if (this.m_Attribute != null && this.m_Attribute != ""
                && this.m_ParentForm != null && m_ParentForm.EditorReady && m_bDirty)
            {
                switch (this.m_State)
                {
                    case 1:
                        this.m_ParentForm.SetData(this.m_Attribute, m_Property, "mxlockedinme");
                        break;
                    case 2:
                        this.m_ParentForm.SetData(this.m_Attribute, m_Property, "mxunlocked");
                        break;
                    default:
                        this.m_ParentForm.SetData(this.m_Attribute, m_Property, "mxlockundefined");
                        break;
                }
                m_bDirty = false;
            }

            try
            {
                //Set off event to notify about editor control have been applied
                EventArgs e = new EventArgs();
                this.OnApplied(e);
            }
            catch (Exception e)
            {
                if (m_ParentForm != null)
                {
                    m_ParentForm.LogException(e);
                }
            }
        }


		//#################################################################
		// FUNCTION	   :IaaControl.EditorLoaded
		//
		// DESCRIPTION :Required code for editor parent form
		//
		//#################################################################
        void IaaControl.EditorLoaded()
        {
        }

		//#################################################################
		// FUNCTION	   :IaaControl.GetControlStyle
		//
		// DESCRIPTION :Required code to return the control style
		//
		//#################################################################
        E_AACONTROLSTYLE IaaControl.GetControlStyle()
        {
            return this.m_eControlStyle;
        }


		//#################################################################
		// FUNCTION	   :IaaControl.GetName
		//
		// DESCRIPTION :Required code for Hmi container sequence
		//
		//#################################################################
        string IaaControl.GetName()
        {
            return (this.Name);
        }


		//#################################################################
		// FUNCTION	   :IaaControl.SetReadOnly
		//
		// DESCRIPTION :Required code for Hmi container sequence
		//
		//#################################################################
        void IaaControl.SetReadOnly()
        {
            base.Enabled = false;  ///Force to disable environment.
        }


		//#################################################################
		// FUNCTION	   :IaaControl.Close
		//
		// DESCRIPTION :Required code for Hmi container sequence
		//
		//#################################################################
        void IaaControl.Close()
        {
            if (m_ParentForm != null)
            {
                m_ParentForm.SetToolTip(this, null);
            }
            m_ParentForm = null;

        }


		//#################################################################
		// PROPERTY	   :Attribute
		//
		// DESCRIPTION :Required AutomationAttribute Property
		//
		//#################################################################
        [Category("Archestra")]
        [DefaultValue("")]
        public string Attribute
        {
            get { return this.m_Attribute; }
            set
            {
                IaaControl _Subscriber = this;

                if (this.m_Attribute != null && this.m_Attribute != "" && this.m_ParentForm != null)
                {
                    this.m_ParentForm.UnsubscribeData(_Subscriber, this.m_Attribute, m_Property);
                    this.m_ParentForm.UnsubscribeData(_Subscriber, this.m_Attribute, m_PropertyReadOnly);
                }
                if (m_ParentForm != null)
                {
                    m_ParentForm.SetToolTip(this, null);
                }
                this.m_Attribute = value;
                m_bDirty = false;
                if (this.m_Attribute != null && this.m_Attribute != "" && this.m_ParentForm != null)
                {
                    this.m_ParentForm.SubscribeData(_Subscriber, this.m_Attribute, m_Property);
                    this.m_ParentForm.SubscribeData(_Subscriber, this.m_Attribute, m_PropertyReadOnly);
                    m_ParentForm.SetToolTip(this, this.m_Attribute);
                }
                _Subscriber = null;
            }
        }
		//#################################################################
		// PROPERTY	   :ControlStyle
		//
		// DESCRIPTION :Required AutomationAttribute Property
		//
		//#################################################################
        [Category("Archestra")]
        [DefaultValue(E_AACONTROLSTYLE.aaEDITOR | E_AACONTROLSTYLE.aaSECURITYCONTROLED | E_AACONTROLSTYLE.aaHMIONLY)]
        public E_AACONTROLSTYLE ControlStyle
        {
            get { return this.m_eControlStyle; }
            set { this.m_eControlStyle = value; }
        }
		//#################################################################
		// PROPERTY	   :Enabled
		//
		// DESCRIPTION :Required AutomationAttribute Property
		//
		//#################################################################
        public new bool Enabled
        {
            get { return (base.Enabled); }
            set
            {
                if (m_ParentForm != null && m_ParentForm.ReadOnly)
                {
                    return;
                }

                m_bEditorEnabled = value;
                base.Enabled = value;

                if (base.Enabled)
                {
                    if (m_LockImageList != null)
                    {
                        this.Image = m_LockImageList.Images[this.m_State];
                    }
                }
                else
                {
                    if (m_LockReadOnlyImageList != null)
                    {
                        this.Image = m_LockReadOnlyImageList.Images[this.m_State];
                    }
                }

                if (this.m_GroupLockOwner != null)
                {
                    try
                    {
                        this.m_GroupLockOwner.GroupLockStatusChanged();
                    }
                    catch (Exception e)
                    {
                        if (m_ParentForm != null)
                        {
                            m_ParentForm.LogException(e);
                        }
                    }
                }
            }
        }
// END OF GENERATED CODE - DO NOT EDIT - END OF GENERATED CODE

#region User added code
        protected bool m_bEditorEnabled;
        protected bool m_bDataChange;
        protected string m_Attribute;
        protected aaBaseEditorForm m_ParentForm;
        protected aaLockGroupIcon m_GroupLockOwner;
        protected bool m_bDirty;
        protected int m_State;
        private System.ComponentModel.IContainer components;
        private ImageList m_LockImageList;
        private ImageList m_LockReadOnlyImageList;
        

        //################################################################
        // FUNCTION	   :aaLockIcon.Constructor
        //
        // DESCRIPTION :
        //
        //################################################################
        public aaLockIcon()
        {
            InitializeComponent();
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.BackColor = Color.Transparent;

            m_bEditorEnabled = base.Enabled;
        }


        private Image CheckTransparency(Image img)
        {
            if (! Image.IsAlphaPixelFormat(img.PixelFormat))
            {
                Bitmap bitmap = (Bitmap)img;
                bitmap.MakeTransparent(bitmap.GetPixel(0, 0));
                img = bitmap;
            }
            return img;
        }

        //################################################################
        // FUNCTION	   :aaLockIcon.Dispose
        //
        // DESCRIPTION :Override required for child classes dispose actions
        //
        //################################################################
        protected override void Dispose(Boolean disposing)
        {
            if (disposing)
            {
                this.Click -= new System.EventHandler(this.aaLockIcon_Click);

                if (components != null)
                {
                    components.Dispose();
                }

                if (m_LockImageList != null)
                {
                    m_LockImageList.Images.Clear();
                    m_LockImageList.Dispose();
                    m_LockImageList = null;
                }

                if (m_LockReadOnlyImageList != null)
                {
                    m_LockReadOnlyImageList.Images.Clear();
                    m_LockReadOnlyImageList.Dispose();
                    m_LockReadOnlyImageList = null;
                }
            }

            base.Dispose(disposing);

            Initialized = null;
            DataChanged = null;
            Applied = null;
        }

        //################################################################
        // FUNCTION	   :aaLockIcon.InitializeComponent
        //
        // DESCRIPTION :
        //
        //################################################################
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(aaLockIcon));
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Image = ((System.Drawing.Image)(resources.GetObject("$this.Image")));
            this.Size = new System.Drawing.Size(20, 20);
            this.Click += new System.EventHandler(this.aaLockIcon_Click);
        }

        //################################################################
        // FUNCTION	   :aaLockIcon.GetLockState
        //
        // DESCRIPTION :Returns the control lock state
        //              1 - Locked
        //              2 - Unlocked
        //              0 - Indeterminate
        //################################################################
        public int GetLockState()
        {
            return (this.m_State);
        }

        //################################################################
        // FUNCTION	   :aaLockIcon.SetGroupLockOwner
        //
        // DESCRIPTION :Sets a group lock to give notification of any enabled
        //              or state changes to allow setting of group lock control
        //              status.
        //################################################################
        public void SetGroupLockOwner(aaLockGroupIcon GroupLockOwner)
        {
            m_GroupLockOwner = GroupLockOwner;
        }

        //################################################################
        // FUNCTION	   :aaLockIcon.SetLockState
        //
        // DESCRIPTION :Sets the control lock state
        //              1 - Locked
        //              2 - Unlocked
        //              0 - Indeterminate
        //################################################################
        public void SetLockState(int State)
        {
            if (!this.Enabled)
            {
                if (this.m_State !=1 && this.m_State !=2)
                {
                    return;
                }
            }

            if (this.m_Attribute != null && this.m_Attribute != ""
                && this.m_ParentForm != null && m_ParentForm.EditorReady
                && ! m_bDataChange )
            {
                if (State == 1)
                {
                    this.m_bDirty = true;
                    this.m_ParentForm.SetData(this.m_Attribute, m_Property, "mxlocked");
                    this.m_ParentForm.MarkDirty();
                    this.m_bDirty = false;
                }
                else if (State == 2)
                {
                    this.m_bDirty = true;
                    this.m_ParentForm.SetData(this.m_Attribute, m_Property, "mxunlocked");
                    this.m_ParentForm.MarkDirty();
                    this.m_bDirty = false;
                }
            }
        }

        //################################################################
        // FUNCTION	   :aaLockIcon::aaLockIcon_Click
        //
        // DESCRIPTION :Event handler for click events
        //
        //################################################################
        private void aaLockIcon_Click(object sender, System.EventArgs e)
        {
            if (!this.Enabled)
            {
                return;
            }

            this.Select();

            if (this.m_Attribute != null && this.m_Attribute != ""
                && this.m_ParentForm != null && m_ParentForm.EditorReady
                && ! m_bDataChange )
            {
                if (this.m_State == 2)
                {
                    this.m_bDirty = true;
                    this.m_ParentForm.SetData(this.m_Attribute, m_Property, "mxlocked");
                    this.m_ParentForm.MarkDirty();
                    this.m_bDirty = false;
                }
                else
                {
                    this.m_bDirty = true;
                    this.m_ParentForm.SetData(this.m_Attribute, m_Property, "mxunlocked");
                    this.m_ParentForm.MarkDirty();
                    this.m_bDirty = false;
                }
            }
        }

        //################################################################
        // FUNCTION	   :aaLockIcon.OnEnabledChanged
        //
        // DESCRIPTION :
        //
        //################################################################
        protected override void OnEnabledChanged(System.EventArgs e)
        {
            try
            {
                base.OnEnabledChanged(e);
            }
            catch (Exception e1)
            {
                if (m_ParentForm != null)
                {
                    m_ParentForm.LogException(e1);
                }
            }

            if (!m_bDataChange)
            {
                if (this.Enabled)
                {
                    if (m_LockImageList != null)
                    {
                        this.Image = m_LockImageList.Images[this.m_State];
                    }
                }
                else
                {
                    if (m_LockReadOnlyImageList != null)
                    {
                        this.Image = m_LockReadOnlyImageList.Images[this.m_State];
                    }
                }
                if (this.m_GroupLockOwner != null)
                {
                    try
                    {
                        this.m_GroupLockOwner.GroupLockStatusChanged();
                    }
                    catch (Exception e1)
                    {
                        if (m_ParentForm != null)
                        {
                            m_ParentForm.LogException(e1);
                        }
                    }
                }
            }
        }
#endregion


	}
}
