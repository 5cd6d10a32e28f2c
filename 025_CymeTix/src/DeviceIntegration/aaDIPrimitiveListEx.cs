/*
 * A list view that shows named items and their sub-attributes as rows and columns, reading and
 * writing every value through a parent editor form. Initialize stores the form, copies its
 * read-only state and calls GetControlData, which builds comma-separated attribute, enum and
 * phrase-ID lists (scan group columns first when UseSGAttributes is set) and derives one column
 * per attribute. Populate then asks the form for the first attribute's value array, one row per
 * entry, and reads each other column as "row.attribute". Adding, editing, renaming and removing
 * send commands back through SetData, mark the form dirty and refresh rows on success. Close
 * detaches the form, after which the null checks make most methods do nothing.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;


namespace DeviceIntegration
{
	using ArchestraEditorFramework;
	[ComVisible(false)]
    public class aaDIPrimitiveListEx : aaListViewEx, IaaControl
	{
		/// <summary>
		/// Property name passed to GetData for values and subscribed, with the read-only flag
		/// below, on the first attribute.
		/// </summary>
		protected const string m_Property = "value";
		protected const string m_PropertyReadOnly = "valuereadonly";
		/// <summary>
		/// Separator for every list property and for the add/remove command pair.
		/// </summary>
		private const char DELIMITER = ',';
		private System.ComponentModel.IContainer components;
		public delegate void RenamedEventHandler(object sender, EventArgs e);
		public event RenamedEventHandler Renamed;
		private bool m_UseSGAttributes = false;
		/// <summary>
		/// Index 0 names the attribute whose value array lists the rows; each later index is a
		/// sub-attribute read per row.
		/// </summary>
		private string[] m_AttributeArray;
		private string[] m_AttributeEnumArray;
		/// <summary>
		/// Dictionary used for localized text: the Dictionary property when set, otherwise the
		/// parent form's.
		/// </summary>
		private string m_Dict;

		protected virtual void OnRenamed(EventArgs e)
		{
			if (Renamed != null)
			{
				Renamed(this, e);
			}
		}

		private string m_AttributeList = "";
		private string m_DIAttributeList = "";
		private string m_DIAttributeEnumList = "";
		private string m_DIPhraseIDList = "";
		private string m_PhraseIDList = "";
		protected string m_Dictionary = "";
		/// <summary>
		/// Must hold two comma-separated entries, the add command then the remove command, because
		/// Initialize reads both split results.
		/// </summary>
		private string m_AddRemovePrimCmds = "";
		private string m_AddPrimCmd = "";
		private string m_RemovePrimCmd = "";
		/// <summary>
		/// Phrase IDs for the removal prompt text and caption, in that order.
		/// </summary>
		private string m_RemoveMsgPhraseIDs= "";
		private string m_sRemovePrimMsgText = "";
		private string m_sRemovePrimMsgCaption = "";
		/// <summary>
		/// Text shown for a row whose name is empty; such rows read and write their attributes
		/// without a row prefix.
		/// </summary>
		private string m_sDefaultName = "";
		public int m_iColCountActual = -1;
		/// <summary>
		/// Selects which scan group columns AdjustAttributeData keeps; it covers at most six
		/// entries.
		/// </summary>
		public bool[] m_bColArray = {true, true, true, true, true, true};
		/// <summary>
		/// Optional per-column header phrase IDs that override the phrase list and are looked up in
		/// the control's dictionary.
		/// </summary>
		public string[] m_ColHeaderPhraseId = {"", "", "", "", "", ""};
		/// <summary>
		/// Equals the attribute count once data is loaded; zero means GetControlData found no
		/// usable first attribute.
		/// </summary>
		int m_iColCount = 0;
		/// <summary>
		/// The first scan group's name plus a trailing dot, used to prefix the scan group
		/// definition attributes; empty when the list item is empty.
		/// </summary>
		private string m_PrimitiveName = "";

		public aaDIPrimitiveListEx()
		{
			//
			// Required for Windows.Forms Class Composition Designer support
			//
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// Detaches the handlers attached in InitializeComponent.
				Editing -= new aaListViewEx.EditingEventHandler(aaListViewEx_Editing);
				Adding -= new aaListViewEx.AddingEventHandler(aaListViewEx_Adding);

				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);

			m_Dictionary = null;
			Renamed = null;
		}

		/// <summary>
		/// Sends the array to the add command; nothing happens without a parent form, while
		/// read-only, or when no add command was configured.
		/// </summary>
		public void AddList(object [] AttrArr)
		{
			if (m_ParentForm != null)
			{
				if(!m_ParentForm.ReadOnly)
				{
					if(m_AddPrimCmd != "")
					{				
						m_ParentForm.SetData(m_AddPrimCmd,AttrArr);
						m_ParentForm.MarkDirty();
						if (m_ParentForm.IsSuccess())
						{
							// Rows are rebuilt from the form rather than appended, so the list
							// always mirrors the stored values.
							Populate();
							SelectLastItem();
						}
					}
				}
			}
		}

		private string m_SGDictionary = "";
		#region "IaaControl interface functions"

		void IaaControl.DataChange(object sItem, object sSubItem, object sVal)
		{
			// Wraps the three values and raises the data-changed notification through the base
			// class.
			DataChangeEventArgs  myObj = new DataChangeEventArgs(sItem, sSubItem, sVal);			
			OnDataChanged(myObj);
		}

		void IaaControl.Apply()
		{
			try
			{
				// Lock info is written before Applied is raised; if it throws, the exception is
				// logged and Applied is not raised.
				SaveLockInfo();

				EventArgs myObj = new EventArgs();
				OnApplied(myObj);
			}
			catch(Exception e)
			{
				if (m_ParentForm != null)
				{
					m_ParentForm.LogException(e);
				}
			}
		}

		/// <summary>
		/// For templates only, copies the lock value of the first attribute onto every
		/// sub-attribute of every row. Example: rows "SG1" and "SG2" with attributes ScanGroupList,
		/// UpdateRateCmd, ScanMode set the lock on SG1.UpdateRateCmd, SG1.ScanMode,
		/// SG2.UpdateRateCmd and SG2.ScanMode.
		/// </summary>
		private void SaveLockInfo()
		{
			if(m_ParentForm != null)
			{
				bool bTemplate = (bool)m_ParentForm.GetData("_IsTemplate");
				if(!bTemplate)
				{ 
					return;
				}

				string subAttribute, attribute;

				object dataLock = m_ParentForm.GetData(m_AttributeArray[0],"lock");
				if (dataLock == null)
				{
					return;
				}
					
				string sLock = Convert.ToString(dataLock);


				System.Array items = m_ParentForm.GetData(m_AttributeArray[0],m_Property) as System.Array;
				if(items != null)
				{						
					foreach(object item in items)
					{
						subAttribute = item.ToString();
						// Starts at 1 because column 0 is the row-name attribute whose lock is the
						// source.
						for (int i=1; i<m_iColCount; i++)
						{
							// An empty row name addresses the sub-attribute directly, matching how
							// Populate reads default-name rows.
							if (subAttribute == "")
							{
								attribute = m_AttributeArray[i];
							}
							else
							{
								attribute = subAttribute + "." +
									m_AttributeArray[i];
							}
							m_ParentForm.SetData(attribute,"lock",sLock);
						}
					}
				}
			}
		}
		void IaaControl.EditorLoaded()
		{
		}

		E_AACONTROLSTYLE IaaControl.GetControlStyle()	
		{
			return m_eControlStyle;
		}


		string IaaControl.GetName()														
		{
			return this.Name;
		}


		void IaaControl.SetReadOnly()														
		{
			ReadOnly = true;
		}


		void IaaControl.Close()
		{
			// The tooltip is cleared before the form reference is dropped, since it is the form
			// that holds it.
			if (m_ParentForm != null)
			{
				m_ParentForm.SetToolTip(this,null);
			}
			m_ParentForm = null;
		}
		#endregion "IaaControl interface functions"

		[Category("Archestra"), DefaultValue(false)]
		public bool UseSGAttributes
		{
			get
			{
				return m_UseSGAttributes;
			}
			set
			{
				m_UseSGAttributes = value;
			}
		}

		[Category("Archestra"), DefaultValue("")]
		public string DIPhraseIDList
		{
			get
			{
				return m_DIPhraseIDList;
			}
			set
			{
				m_DIPhraseIDList = value;
			}
		}

		[Category("Archestra"), DefaultValue("")]
		public string DIAttributeEnumList
		{
			get
			{
				return m_DIAttributeEnumList;
			}
			set
			{
				m_DIAttributeEnumList = value;
			}
		}

		[Category("Archestra"), DefaultValue("")]
		public string DIAttributeList
		{
			get
			{
				return m_DIAttributeList;
			}
			set
			{
				m_DIAttributeList = value;
			}
		}

		[Category("Archestra"), DefaultValue("")]
		public string AttributeList
		{
			get
			{
				return m_AttributeList;
			}
			set
			{
				m_AttributeList = value;
			}
		}


		[Category("Archestra"), DefaultValue("")]
		public string PhraseIDList
		{
			get
			{
				return m_PhraseIDList;
			}
			set
			{
				m_PhraseIDList = value;
			}
		}

		[Category("Archestra"), DefaultValue("")]
		public string Dictionary
		{
			get
			{
				return m_Dictionary;
			}
			set
			{
				m_Dictionary = value;
			}
		}

		[Category("Archestra"), DefaultValue("")]
		public string AddRemovePrimCmds
		{
			get
			{
				return m_AddRemovePrimCmds;
			}
			set
			{
				m_AddRemovePrimCmds = value;
			}
		}

		[Category("Archestra"), DefaultValue("")]
		public string RemoveMsgPhraseIDs
		{
			get
			{
				return m_RemoveMsgPhraseIDs;
			}
			set
			{
				m_RemoveMsgPhraseIDs = value;
			}
		}

		[Category("Archestra"), DefaultValue(E_AACONTROLSTYLE.eMonotone)]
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

		[Category("Archestra"), DefaultValue("")]
		public string DefaultName
		{
			get
			{
				return m_sDefaultName;
			}
			set
			{
				m_sDefaultName = value;
			}
		}

		/// <summary>
		/// Returns true and the override phrase ID when the column has a non-empty one; index must
		/// be below the six entries of the array.
		/// </summary>
		private bool GetColumnHeaderPhraseID(int index, ref string colHeaderPhraseId)
		{
			if (m_ColHeaderPhraseId[index] != null && m_ColHeaderPhraseId[index] != "")
			{
				colHeaderPhraseId = m_ColHeaderPhraseId[index];
				return true;
			}
			return false;
		}

		/// <summary>
		/// Rebuilds the three parallel lists keeping only entries whose m_bColArray flag is set.
		/// Example with flag 2 false: "A,B,C,D" becomes "A,B,D", and the enum and phrase lists lose
		/// their third entry too. The enum and phrase lists need at least as many entries as the
		/// attribute list.
		/// </summary>
		private void AdjustAttributeData(
				ref string SGAttributes, 
				ref string SGAttributesEnum, 
				ref string SGPhraseIDList)
		{
			string[] sArr = SGAttributes.Split(DELIMITER);
			string[] sArrEnum = SGAttributesEnum.Split(DELIMITER);
			string[] sArrId = SGPhraseIDList.Split(DELIMITER);
			int iArrLen = sArr.Length;
			for (int i = 0; i < iArrLen; i++)
			{
				if (m_bColArray[i])
				{
					if (i == 0)
					{
						SGAttributes = sArr[i];
						SGAttributesEnum = sArrEnum[i];
						SGPhraseIDList = sArrId[i];
					}
					else
					{
						SGAttributes = SGAttributes + "," + sArr[i];
						SGAttributesEnum = SGAttributesEnum + "," + sArrEnum[i];
						SGPhraseIDList = SGPhraseIDList + "," + sArrId[i];
					}
				}
			}
		}

		string [] m_PhraseIDArray;
		/// <summary>
		/// Number of leading columns that come from the scan group and take their headers from the
		/// scan group dictionary.
		/// </summary>
		int m_SGAttributesCount = 0;

		/// <summary>
		/// Get the data set for the control from 
		/// Application Server attribute values.
		/// </summary>
		/// <returns>true if data was succcessfully obtained, false otherwise.</returns>
		private bool GetControlData()
		{
			bool bScanGroupAdded = false;
			string SScanGroupAttributes = "";
			string SScanGroupAttributesEnum = "";
			string SScanGroupHeaderPhraseIds = "";
			string SSGDictionary = "";

			// Editable controls read the column definitions from the first scan group; read-only
			// controls use a fixed built-in set.
			if(this.m_UseSGAttributes)
			{
				if(!ReadOnly)
				{
					// Get the first available template name.
					System.Array items = m_ParentForm.GetData("ScanGroupList",m_Property) as System.Array;
					// With no scan group to read from, a temporary one is added so its definition
					// attributes exist, and it is removed again below.
					if (items == null)
					{
						m_ParentForm.SetData("_ScanGroupAdd","TempSG");
						if (m_ParentForm.IsSuccess())
						{
							m_PrimitiveName = "TempSG" + ".";
							bScanGroupAdded = true;
						}
					}
					else
					{
						foreach(object item in items)
						{
							m_PrimitiveName = item.ToString();
							if (m_PrimitiveName != "")
							{
								m_PrimitiveName += ".";
							}
							// Only the first item is needed to build the prefix.
							break;
						}
					}
					SScanGroupAttributes = m_ParentForm.GetData(m_PrimitiveName + "_SGAttributes",m_Property) as string;
					SScanGroupAttributesEnum = m_ParentForm.GetData(m_PrimitiveName + "_SGAttributesEnum",m_Property) as string;
					// Get PhraseIds for the SG headers then use target dictionary to retrieve the headers
					SScanGroupHeaderPhraseIds = m_ParentForm.GetData(m_PrimitiveName + "_SGHeaderPhraseIds",m_Property) as string;
					SSGDictionary = m_ParentForm.GetData(m_PrimitiveName + "_SGDictionary",m_Property) as string;
				}
				else
				{
					SScanGroupAttributes = "ScanGroupList,UpdateRateCmd,ScanMode,PingItem";
					SScanGroupAttributesEnum = ",,_ScanModeEnum,";
					SScanGroupHeaderPhraseIds = "HdrScanGroup,HdrUpdateInterval,HdrScanMode,HdrPingItem";
					SSGDictionary = "Archestra:ScanGroup2.aaDCT";
				}

				// Filtering runs only when all three lists were read, because the three are
				// indexed together.
				if (SScanGroupAttributes != null && SScanGroupAttributesEnum != null && SScanGroupHeaderPhraseIds != null)
				{
					AdjustAttributeData(
						ref SScanGroupAttributes, 
						ref SScanGroupAttributesEnum, 
						ref SScanGroupHeaderPhraseIds);
				}

				if (bScanGroupAdded)
				{
					m_ParentForm.SetData("_ScanGroupRemove","TempSG");
				}
	
				// Scan group attributes replace the configured AttributeList instead of joining
				// it.
				if (SScanGroupAttributes != null && SScanGroupAttributes.Length > 0)
				{
					m_AttributeList = SScanGroupAttributes;
					m_SGAttributesCount = SScanGroupAttributes.Split(DELIMITER).Length;
				}
				if (SScanGroupAttributesEnum != null && SScanGroupAttributesEnum.Length > 0)
				{
					m_AttributeEnumList = SScanGroupAttributesEnum;
				}
				if (SScanGroupHeaderPhraseIds != null && SScanGroupHeaderPhraseIds.Length > 0)
				{
					m_PhraseIDList = SScanGroupHeaderPhraseIds;
				}
			}

			// Device attributes follow the scan group ones. Example: "ScanGroupList,UpdateRateCmd"
			// plus "A,B" gives four columns, the first two from the scan group. With an empty
			// AttributeList the result starts with a comma, the first entry is empty and no
			// columns are built.
			if (m_DIAttributeList != null && m_DIAttributeList.Length > 0)
			{
				m_AttributeList += "," + m_DIAttributeList;
			}
			if (m_AttributeList != null && m_AttributeList.Length > 0)
			{
				m_AttributeArray = m_AttributeList.Split(DELIMITER);
			}

			// The enum, phrase and dictionary setup only happens when there is a first attribute
			// to list rows from.
			if (m_AttributeArray != null && m_AttributeArray[0] != "")
			{
				if (m_DIAttributeEnumList != null && m_DIAttributeEnumList.Length > 0)
				{
					m_AttributeEnumList += "," + m_DIAttributeEnumList;
				}
				if (m_AttributeEnumList != null && m_AttributeEnumList.Length > 0)
				{
					m_AttributeEnumArray = m_AttributeEnumList.Split(DELIMITER);
				}
				if (m_DIPhraseIDList != null && m_DIPhraseIDList.Length > 0)
				{
					m_PhraseIDList += "," + m_DIPhraseIDList;
				}
				if (m_PhraseIDList != null && m_PhraseIDList.Length > 0)
				{
					m_PhraseIDArray = m_PhraseIDList.Split(DELIMITER);
				}
				m_SGDictionary = SSGDictionary;

				// Check if custom dictionary is set.
				if (m_Dictionary == null || m_Dictionary == "")
				{
					m_Dict = m_ParentForm.Dictionary;
				}	
				else
				{
					m_Dict = m_Dictionary;
				}

				// Column count.
				m_iColCount = m_AttributeArray.Length;
			}

			if (m_iColCount > 0)
			{
				return true;
			}
			return false;
		}

		void IaaControl.Initialize(aaBaseEditorForm ParentForm)
		{
			m_ParentForm = ParentForm;
			if (m_ParentForm != null)
			{
				// Set before GetControlData, which branches on ReadOnly to choose the scan group
				// source.
				ReadOnly = m_ParentForm.ReadOnly;
				if(GetControlData())
				{
					// Subscribing to the first attribute's value and read-only flag lets the form
					// report changes through DataChange.
					m_ParentForm.SubscribeData(this, m_AttributeArray[0], new string []{m_Property, m_PropertyReadOnly});
					m_ParentForm.SetToolTip(this,m_AttributeArray[0]);

					// Columns are built only when there is a phrase ID for every column.
					if (m_PhraseIDArray != null && m_iColCount <= m_PhraseIDArray.Length && m_iColCount <= m_AttributeArray.Length)
					{
						for(int i=0;i<m_iColCount;i++)
						{
							int iWidth = 0;
							ColumnHeader objCol = new ColumnHeader();
							// Width is split evenly across all columns of the current client area.
							iWidth = ClientSize.Width/m_iColCount;
							
							// Check if there is a column header string explicitly set
					
							string sPhraseID = "";
							// Header priority is the explicit override in the control's
							// dictionary, then the scan group dictionary for leading scan group
							// columns, then the control's dictionary.
							if (GetColumnHeaderPhraseID(i, ref sPhraseID))
							{							
								// if yes then use it instead.
								objCol.Text = Convert.ToString(m_ParentForm.GetLocalizedText(sPhraseID, m_Dict));
							}
							else
							{
								// Else if no then try getting the column header from the dictionaries
								sPhraseID = m_PhraseIDArray[i];
								if (i < m_SGAttributesCount && m_SGDictionary != null && m_SGDictionary != "")
								{
									objCol.Text = Convert.ToString(m_ParentForm.GetLocalizedText(sPhraseID, m_SGDictionary));
								}
								else
								{
									objCol.Text = Convert.ToString(m_ParentForm.GetLocalizedText(sPhraseID, m_Dict));
								}
							}

							objCol.Width = iWidth;
							objCol.TextAlign = HorizontalAlignment.Left;
							Columns.Add(objCol);
						}

						if (m_AttributeArray != null && m_iColCount != 0)
						{
							MyAttributeList = m_AttributeArray;
						}
						if (m_AttributeEnumArray != null)
						{
							MyAttributeEnumList = m_AttributeEnumArray;
						}
						else
						{
							MyAttributeEnumList = null;
						}

						// Command and message settings are read only when columns were built, so
						// without them AddList, adding and removing do nothing.
						string[] strArray = m_AddRemovePrimCmds.Split(DELIMITER);
						m_AddPrimCmd = strArray[0];
						m_RemovePrimCmd = strArray[1];

						strArray = m_RemoveMsgPhraseIDs.Split(DELIMITER);
						m_sRemovePrimMsgText = Convert.ToString(m_ParentForm.GetLocalizedText(strArray[0], m_Dict));
						m_sRemovePrimMsgCaption = Convert.ToString(m_ParentForm.GetLocalizedText(strArray[1], m_Dict));
					}
				}
			}

			// Runs even without a parent form or data; Populate then only clears the rows.
			Populate();
			SelectFirstItem();

			EventArgs myObj = new EventArgs();
			OnInitialized(myObj);
		}
		#region "Archestra Specific Utility Functions"

		public void Populate()
		{
			try
			{
				// Clearing first means a failure part way leaves only the rows added before it.
				Items.Clear();

				if (m_ParentForm != null)
				{
					string attribute;
					System.Array items = m_ParentForm.GetData(m_AttributeArray[0],m_Property) as System.Array;
					if (items != null)
					{
						foreach(object item in items)
						{
							ListViewItem lstvwItem = new ListViewItem();
							lstvwItem.Text = item.ToString();
							// An empty name shows the default name instead, which then decides how
							// the sub-attributes are addressed.
							if (lstvwItem.Text == "" &&
								m_sDefaultName != null &&
								m_sDefaultName != "")
							{
								lstvwItem.Text = m_sDefaultName;
							}
							for (int i=1; i<m_iColCount; i++)
							{
								// Example: with DefaultName "<Default>", an empty item reads
								// "UpdateRateCmd", while item "SG1" reads "SG1.UpdateRateCmd".
								if (IsDefaultNameText(lstvwItem.Text))
								{
									attribute = m_AttributeArray[i];
								}
								else
								{
									attribute = item + "." +
										m_AttributeArray[i];
								}
								object o_subItem = m_ParentForm.GetData(attribute);
								// A missing value still adds an empty sub-item so later values
								// stay in their columns.
								if (o_subItem == null)
								{
									lstvwItem.SubItems.Add("");
								}
								else
								{
									lstvwItem.SubItems.Add(o_subItem.ToString());
								}
							}
							Items.Add(lstvwItem);
						}
					}
				}
			}
			catch(Exception e)
			{
				if (m_ParentForm != null)
				{
                    m_ParentForm.LogException(e);
				}
			}
		}

		/// <summary>
		/// After a yes answer, sends the remove command once per selected row name; returns true
		/// when at least one command was sent, whatever the form reports.
		/// </summary>
		public bool RemovePrimitive()
		{
			bool bIsSuccess = false;
			try
			{
				if (m_ParentForm != null)
				{
					if(!m_ParentForm.ReadOnly)
					{
						if(m_RemovePrimCmd != "" && SelectedItems.Count > 0)
						{
							if(DialogResult.Yes == MessageBox.Show(m_sRemovePrimMsgText,
								m_sRemovePrimMsgCaption,
								MessageBoxButtons.YesNo,
								MessageBoxIcon.Question))
							{
								foreach(ListViewItem lstSubItem in SelectedItems)
								{
									m_ParentForm.SetData(m_RemovePrimCmd,lstSubItem.Text);
									m_ParentForm.MarkDirty();
									bIsSuccess = true;
								}

								// The rows are rebuilt once after all removals.
								Populate();
								
								SelectFirstItem();
							}
						}
					}
				}
			}
			catch(Exception e)
			{
				if (m_ParentForm != null)
				{
					m_ParentForm.LogException(e);
				}
			}
			return bIsSuccess;
		}

		string m_AttributeEnumList = "";


		#endregion "Archestra Specific Utility Functions"

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// aaListViewEx
			// 
			this.Editing += new aaListViewEx.EditingEventHandler(this.aaListViewEx_Editing);
			this.Adding += new aaListViewEx.AddingEventHandler(this.aaListViewEx_Adding);
		}
		#endregion

		/// <summary>
		/// Column 0 edits rename the row; other columns write the sub-attribute, and the cell text
		/// changes only when the form reports success.
		/// </summary>
		private void aaListViewEx_Editing(object sender, aaListViewEx.EditingEventArgs e)
		{
			if(m_ParentForm != null)
			{
				if(!m_ParentForm.ReadOnly)
				{
					try
					{
						// Check if edited subitem is the first column (0th index)
						// the primitive name column
						if(e.Col == 0)
						{
							// Check if the name has changed, if its the first column
							if(e.Item.Text != e.NewText)
							{
								// Renaming goes through the remove command with the old and new
								// names joined by a comma.
								m_ParentForm.SetData(m_RemovePrimCmd,e.Item.Text + "," + e.NewText);
								m_ParentForm.MarkDirty();
							}
						}
						else
						{
							// Check if there is any change data to update			
							if(e.Item.SubItems[e.Col].Text != e.NewText)
							{
								// Check if user wants to edit the default displayed name in the first column
								// additional checking to make sure that the user is not trying to edit the first column
								if( IsDefaultNameText(e.Item.Text) && e.Col != 0)
								{
									// Default-name rows write the attribute without a row prefix,
									// as Populate reads it.
									m_ParentForm.SetData(m_AttributeArray[e.Col],e.NewText);
									m_ParentForm.MarkDirty();
								}
								else
								// Else if default value is not in the list checked by the user then edit as normal.
								{
									m_ParentForm.SetData(e.Item.Text + "." + m_AttributeArray[e.Col],e.NewText);
									m_ParentForm.MarkDirty();
								}
							}
						}

						//If action is a suceess update the attribute value in the list.
						if (m_ParentForm.IsSuccess())
						{
							e.Item.SubItems[e.Col].Text = e.NewText;
							// Check if there is handler registered for renamed event
							if (e.Col == 0)
							{
								// Renamed is raised only for successful first-column edits.
								OnRenamed(EventArgs.Empty);
							}
						}
					}
					catch(Exception ex)
					{
						if (m_ParentForm != null)
						{
							m_ParentForm.LogException(ex);
						}
					}
				}
			}
		}

		private void aaListViewEx_Adding(object sender, aaListViewEx.AddingEventArgs e)
		{
			if(m_ParentForm != null)
			{
				if(!m_ParentForm.ReadOnly)
				{
					// An empty value is ignored, so no add command is sent for a blank name.
					if(m_AddPrimCmd != "" && e.Value != "")
					{				
						m_ParentForm.SetData(m_AddPrimCmd,e.Value);
						m_ParentForm.MarkDirty();
						if (m_ParentForm.IsSuccess())
						{
							Populate();
							SelectLastItem();
						}
					}
				}
			}
		}
		protected override void OnDoubleClick(EventArgs e)
		{
			// Click handling by the base list is skipped when the click lands on the default-name
			// cell.
			if(!CheckDefaultName(e))
			{
				base.OnDoubleClick (e);
			}
		}

		protected override void OnClick(EventArgs e)
		{
			if(!CheckDefaultName(e))
			{
				base.OnClick (e);
			}
		}

		/// <summary>
		/// Returns true when the focused row shows the default name and the mouse lies strictly
		/// inside the first column's horizontal range; errors are logged and give false.
		/// </summary>
		protected bool CheckDefaultName(EventArgs e)
		{
			bool bIsDefaultNameText = false;

			try
			{
				// Get the focusedItem and check if its name is in the default name list
				// Check if value is not null because if the list is empty calling FocusedItem.Text will throw an 
				// exception and there no use checking if IsMouseClickedAfterFirstColumn() because those functions
				// use FocusedItem.
				ListViewItem objItem = FocusedItem;
				if ( objItem != null && IsDefaultNameText(objItem.Text))
				{
					// If yes then check if double click is after the first column
					// if yes then cancel event to avoid allowing the user to edit
					// the name of the object inside the nested scan group
					int iFirstColumnXStart = 0;
					int iFirstColumnXEnd = this.Columns[0].Width;
					Point p = Control.MousePosition;
					p = this.PointToClient( p );
					// The bounds are strict, so x equal to 0 or to the column width counts as
					// outside.
					if (p.X > iFirstColumnXStart && p.X < iFirstColumnXEnd)
					{
						// Do not handle event
						bIsDefaultNameText = true;
					}
					objItem = null;
				}
			}
			catch(Exception e1)
			{
				if (m_ParentForm != null)
				{
                    m_ParentForm.LogException(e1);
				}
			}

			return bIsDefaultNameText;
		}

		private bool IsDefaultNameText(string sText)
		{
			// An empty or null default name matches no text, so rows are then never treated as
			// default-name rows.
			return (m_sDefaultName != null && m_sDefaultName != "" && m_sDefaultName == sText);
		}
	}
}
