/*
 * Keeps the editor's two attribute list views and its detail controls in step with object data
 * read and written through m_CAS. UpdateListView parses the XML in "UserAttrData" into sorted
 * discrete rows followed by sorted analog rows. UpdateInheritedListView does the same for each XML
 * string named in "_InheritedAttrListNames" and tags every name with its template in brackets.
 * Both selection handlers go through OnListViewItemChanged, which strips that bracket suffix,
 * reads the attribute's type and sets the type controls; "BEO:InhibitDirtySet" and
 * bListBoxItemChanging are raised around that call so control change handlers treat it as loading.
 * UserDefinedEditor_Initialized must run first: it loads button images, fills the combo boxes with
 * localized labels and then populates both lists, and AddAttribute sends a CREATE command and
 * re-prompts for a name until the error code is zero.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Reflection;

using ArchestraEditorFramework;
using IaaEditorFormLib;

namespace UserDefinedEditor
{
	public abstract partial class UserDefinedEditor : aaBaseEditorForm
	{
    /// <summary>
    /// Rebuilds attributeListView from the "UserAttrData" XML: every DiscreteAttr name, sorted,
    /// with the discrete icon, then every AnalogAttr name, sorted, with the analog icon. Each row
    /// keeps its name in sub-item 1 and leaves column 0 for the icon. Afterwards the editing
    /// controls are enabled only if rows exist and the editor is not read-only.
    /// </summary>
    private void UpdateListView()
    {
      // An empty string means no data has arrived yet, so the list and the controls keep their
      // current state.
      string udData = (string)m_CAS.get_Data("UserAttrData", "");
      if (udData.Length <= 0)
      {
        Logger.LogTrace("CustomAttrData value is not VALID");
        return;
      }
      if(this.listViewXmlDoc == null) 
        this.listViewXmlDoc = new System.Xml.XmlDocument();
      if(this.listViewXmlDoc == null)
      { 
        Logger.LogTrace("xmlDocument couldnt be created");
        return;
      }
      // A null resolver stops the parser from loading any external DTD or entity that the data
      // refers to.
      this.listViewXmlDoc.XmlResolver = null;
      try
      {
        // A parse failure is only logged, and the rebuild below still runs.
        this.listViewXmlDoc.LoadXml(udData);
      }
      catch (Exception e)
      {
        Logger.LogError(String.Format("Caught exception on load '{0}'", e.Message));
      }

      // BeginUpdate suspends repainting until EndUpdate further down, so the clear and refill
      // appear as one redraw.
      this.attributeListView.BeginUpdate();
      this.attributeListView.Items.Clear();
      // attrList is reused scratch storage that holds one kind of name at a time and is cleared
      // between the discrete and analog passes.
      if(this.attrList == null)
        this.attrList = new System.Collections.ArrayList();
      else
        this.attrList.Clear();
      int nodeCount, i;
      string attrName;

      XmlNodeList discreteAttrNodes = this.listViewXmlDoc.GetElementsByTagName("DiscreteAttr");
      nodeCount = discreteAttrNodes.Count;

      for (i =0; i < nodeCount; i++)
      {
        // The discrete name is read from the element's first XML attribute by position, while the
        // analog loop below looks it up under "Name".
        attrName = discreteAttrNodes.Item(i).Attributes.Item(0).Value.ToString();
        attrList.Add(attrName);
      }
      if(attrList.Count > 0)
      {
        // Sorting happens within each kind only, e.g. discrete B and A plus analog C give rows A,
        // B, C, with C still below both discrete rows whatever its spelling.
        attrList.Sort();
        for(i = 0; i < attrList.Count; i++)
        { 
          // A null text leaves column 0 blank so only the icon shows there; GetItemIndex and
          // OnListViewItemChanged read the name back from sub-item 1.
          ListViewItem item = attributeListView.Items.Add(null, (int)enumAttrIconIndex.aiDiscrete);
          item.SubItems.Add((string)attrList[i]);
        }
      }
      attrList.Clear();

      XmlNodeList analogNodeList = listViewXmlDoc.GetElementsByTagName("AnalogAttr");
      nodeCount = analogNodeList.Count;
      for(i = 0; i < nodeCount; i++)
        attrList.Add(analogNodeList.Item(i).Attributes.GetNamedItem("Name").Value.ToString());

      if(attrList.Count > 0)
      { 
        attrList.Sort();
        for(i = 0; i < attrList.Count; i++)
        { 
          ListViewItem item = attributeListView.Items.Add(null, (int)enumAttrIconIndex.aiAnalog);
          item.SubItems.Add((string)attrList[i]);
        }
      }

      // Row 0 is auto-selected only on the first data update; later refreshes leave selection to
      // the caller, as AddAttribute does for the row it creates.
      if(!bReceivedFirstDataUpdate)
      {
        bReceivedFirstDataUpdate = true;
        if (this.attributeListView.Items.Count > 0)
        { 
          //Select 1st item from 
          this.attributeListView.Items[0].Selected = true;
          this.attributeListView.Items[0].Focused = true;
          this.attributeListView.Items[0].EnsureVisible();
          bListBoxItemChanging = false;
        }

      }

      this.attributeListView.EndUpdate();
      // m_editorIsReadOnly overrides the row count, so a read-only editor keeps these controls
      // disabled even when rows exist.
      bool bEnable = this.attributeListView.Items.Count > 0;
      if(m_editorIsReadOnly)
        bEnable = false;

      deleteAttrButton.Enabled = bEnable;
      attrNameTextBox.Enabled = bEnable;
      cBoxFieldAttrType.Enabled = bEnable;
      typeComboBox.Enabled = bEnable;
      bufferedCheckBox.Enabled = bEnable;
    }


    /// <summary>
    /// Fills inheritedAttributeListView from each XML string whose attribute name appears in
    /// "_InheritedAttrListNames". Rows read "Name [Template]", and discrete rows from all sources
    /// are collected and sorted together before all analog rows. If the name array cannot be read,
    /// the method returns before clearing, so the view keeps its previous rows.
    /// </summary>
    private void UpdateInheritedListView()
    {
      Array inheritedAttrListNames = null;
      inheritedAttrListNames = m_CAS.get_Data("_InheritedAttrListNames", "") as Array;
      if(inheritedAttrListNames == null)
        return;

      // GetLength(0) counts the entries in the first dimension of the name array.
      int count = inheritedAttrListNames.GetLength(0);
      Logger.LogTrace(String.Format("inheritedAttrListNames count= {0}", count));

      this.inheritedAttributeListView.Items.Clear();

      if(DiscreteAttrList == null)
        DiscreteAttrList = new System.Collections.ArrayList();
      else
        DiscreteAttrList.Clear();
      if(AnalogAttrList == null)
        AnalogAttrList = new System.Collections.ArrayList();
      else 
        AnalogAttrList.Clear();

      XmlDocument ListViewInheritedXmlDoc = new System.Xml.XmlDocument();
      if (ListViewInheritedXmlDoc == null)
      { 
        Logger.LogError("UpdateInheritedListView: xmlDocument couldnt be created");
        return;
      }
      ListViewInheritedXmlDoc.XmlResolver = null;

      // For a template the last listed name is skipped, e.g. with three names only indexes 0 and 1
      // are read.
      if(Convert.ToBoolean(m_CAS.get_Data("_IsTemplate", "")))
        count--;

      for (int j = 0; j < count; j++)
      {
        // Each listed name is itself an attribute whose data holds an XML string; an empty one is
        // skipped.
        string udData = (string)m_CAS.get_Data((string)inheritedAttrListNames.GetValue(j), "");
        if (udData.Length <= 0)
          continue;
        string attrName;
        string templateName;

        // One document object is reused for every source, and a failed load is only logged.
        try
        {
          ListViewInheritedXmlDoc.LoadXml(udData);
        }
        catch (Exception e)
        {
          Logger.LogError(String.Format("UpdateInheritedListView: Caught exception on load '{0}'",e.Message));
        }
        

        // Unlike the own-list path, both Name and Template are looked up by attribute name here.
        for (int i = 0; i < ListViewInheritedXmlDoc.GetElementsByTagName("DiscreteAttr").Count; i++)
        {
          attrName = ListViewInheritedXmlDoc.GetElementsByTagName("DiscreteAttr")[i].Attributes.GetNamedItem("Name").Value.ToString();
          templateName = ListViewInheritedXmlDoc.GetElementsByTagName("DiscreteAttr")[i].Attributes.GetNamedItem("Template").Value.ToString();
          Logger.LogTrace("UpdateInheritedListView found Discrete: "+ attrName + "[" + templateName + "]");
          // The bracketed suffix, e.g. "Level [T1]", is what OnListViewItemChanged later cuts off
          // at the first space.
          DiscreteAttrList.Add(attrName + " [" + templateName + "]");
        }
        for (int i = 0; i < ListViewInheritedXmlDoc.GetElementsByTagName("AnalogAttr").Count; i++)
        {
          attrName = ListViewInheritedXmlDoc.GetElementsByTagName("AnalogAttr")[i].Attributes.GetNamedItem("Name").Value.ToString();
          templateName = ListViewInheritedXmlDoc.GetElementsByTagName("AnalogAttr")[i].Attributes.GetNamedItem("Template").Value.ToString();
          Logger.LogTrace("UpdateInheritedListView found Analog: " + attrName + "["  + templateName + "]");
          AnalogAttrList.Add(attrName + " [" + templateName + "]");
        }
      }
      if(this.DiscreteAttrList.Count > 0)
      {
        // The combined strings sort by name first, so for equal names the template text decides
        // the order.
        this.DiscreteAttrList.Sort();
        for(int i = 0; i < this.DiscreteAttrList.Count; i++)
        {
          ListViewItem item = this.inheritedAttributeListView.Items.Add("", (int)enumAttrIconIndex.aiDiscrete);
          item.SubItems.Add((string)this.DiscreteAttrList[i]);
        }
      }
      this.DiscreteAttrList.Clear();
      //-------------add analog to inherited attr list view box---------
      if(this.AnalogAttrList.Count > 0)
      {
        this.AnalogAttrList.Sort();
        for(int i = 0; i < this.AnalogAttrList.Count; i++)
        {
          ListViewItem itemA = this.inheritedAttributeListView.Items.Add("", (int)enumAttrIconIndex.aiAnalog);
          itemA.SubItems.Add((string)this.AnalogAttrList[i]);
        }
      }
      this.AnalogAttrList.Clear();
    }

    /// <summary>
    /// Add and delete are re-enabled on every selection change, even during a forced unselect,
    /// while the loading below is skipped when m_bForcingAttributeUnselect is set.
    /// </summary>
    private void attributeListView_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      EnableAddDeleteFunc(true);
      if(m_bForcingAttributeUnselect)
        return;
      
      // bListBoxItemChanging tells change handlers such as typeComboBox_SelectedIndexChanged that
      // controls are being filled, not edited, so they send no commands.
      bListBoxItemChanging = true;

      //set inhibit dirty flag
      SetData("BEO:InhibitDirtySet", "", "true");
      
      // Filling the detail controls happens with dirty marking inhibited, so just viewing an
      // attribute does not mark the object changed; the reset must stay after this call.
      OnListViewItemChanged(this.attributeListView);
      //Reset inhit dirty flag
      SetData("BEO:InhibitDirtySet", "", "false");

      bListBoxItemChanging = false;  
    }

    /// <summary>
    /// Inherited rows cannot be deleted, so the delete button is disabled before the same
    /// inhibited-dirty load runs.
    /// </summary>
    private void inheritedAttributeListView_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      if (this.m_bForcingInheritedAttributeUnselect) 
        return;
      deleteAttrButton.Enabled = false;
      bListBoxItemChanging = true;

      //set inhibit dirty flag
      SetData("BEO:InhibitDirtySet", "", "true");

      OnListViewItemChanged(this.inheritedAttributeListView);
      //Reset inhit dirty flag
      SetData("BEO:InhibitDirtySet", "", "false");

      bListBoxItemChanging = false;
    }

    /// <summary>
    /// Loads the selected row's attribute into the detail controls. The name from sub-item 1 is cut
    /// at its first space, so "Level [T1]" becomes "Level", and that attribute's "type" value picks
    /// the layout. Type 1 calls UpdateFieldAttributeType(true); other types call it with false and
    /// select typeComboBox index type minus 2, so with items Integer, Float, Double, type 3 selects
    /// Float.
    /// </summary>
    private void OnListViewItemChanged(ListView listView)
    {
      string attrName = "Dummy.udo.editor.temp";
      int subItemindex = -1;
      int AttrType = -1;
      if (listView.SelectedItems.Count >= 1)
      {
        Logger.LogTrace("OnListViewItemChanged before getting the selection.");
        attrName = listView.SelectedItems[0].SubItems[1].Text;

        // Only inherited rows carry the " [Template]" suffix, so a space marks a row from the
        // inherited view.
        subItemindex = attrName.IndexOf(" ");
        if (subItemindex >= 0)//its from inherited db attr list view
          attrName = attrName.Substring(0,subItemindex);

        AttrType = Convert.ToInt32(m_CAS.get_Data(attrName, "type"));
        Logger.LogTrace("OnListViewItemChanged after getting the selection.");
      }
      else
      {
        // With no selection there is no row to read, and the detail controls are left as they are.
        return; //This happens on initialization
      }

      Logger.LogTrace(String.Format("Selected attribute changed to '{0}'", attrName));
      bool isInherited = false;

      // The list is recognised by its control Name, so renaming inheritedAttributeListView changes
      // which branch runs.
      if(listView.Name.CompareTo("inheritedAttributeListView") == 0)
      {
        isInherited = true;
        this.cBoxFieldAttrType.Enabled = false;
        this.typeComboBox.Enabled = false;
        this.bufferedCheckBox.Enabled = false;
      }
      else
      {
        // Own attributes get editable type controls unless the editor is read-only.
        cBoxFieldAttrType.Enabled = !ReadOnly;
        typeComboBox.Enabled	= !ReadOnly;
        bufferedCheckBox.Enabled = !ReadOnly;
      }

      if (AttrType == 1)
      { 
        //Update field attribute type
        UpdateFieldAttributeType(true);
      }
      else
      { 
        //Update field attribute type
        UpdateFieldAttributeType(false);

        // AttrType stays -1 only when no type was read, and then the combo keeps its current
        // selection.
        if (AttrType != -1)
          typeComboBox.SelectedIndex = AttrType - 2;
      }

      UpdateUIControls(attrName, isInherited, AttrType);
    }

    /// <summary>
    /// One-time setup: builds the three button image lists from embedded PNG resources, disables
    /// the limit, lock and security controls, and fills the combo boxes with localized labels. The
    /// two list refreshes come near the end because UpdateListView relies on m_editorIsReadOnly,
    /// which is read just before them.
    /// </summary>
    private void UserDefinedEditor_Initialized(object sender, System.EventArgs e)
    { 
      // The type is found by name so that its assembly can supply the embedded images; if the
      // lookup returns null, image loading is skipped.
      Type myType = Type.GetType("UserDefinedEditor.UserDefinedEditor");
      Stream imageStream;
      Assembly myAssembly;
      int imgI;
      //------------Load add/delete button images--------------
      if (myType != null)
      { 
        myAssembly = Assembly.GetAssembly(myType);
        if (myAssembly != null)
        { 
          imageStream = null;
          imgI = 0;
          if(this.m_addAnaImgList == null)
            this.m_addAnaImgList = new ImageList();
          if(this.m_addAnaImgList != null)
          {
            // Images added to the list are scaled to 36 by 18 pixels at 8-bit color depth.
            this.m_addAnaImgList.ImageSize = new Size(36, 18);
            this.m_addAnaImgList.ColorDepth = ColorDepth.Depth8Bit;
            imgI = 0;

            try
            { 
              // Index 0 holds the disabled image and index 1 the enabled one, and the button
              // starts with index 1.
              imageStream = myAssembly.GetManifestResourceStream("UserDefinedEditor.addanalog_disabled.png");
              this.m_addAnaImgList.Images.Add(new Bitmap(imageStream));
              imageStream.Close();
              imgI++;
              //next image
              imageStream = myAssembly.GetManifestResourceStream("UserDefinedEditor.addanalog_enabled.png");
              this.m_addAnaImgList.Images.Add(new Bitmap(imageStream));
              imageStream.Close();
              imgI++;

              this.btnAddAnalog.Image = m_addAnaImgList.Images[1];
            }
            catch(Exception)
            { 
              // Any failure, such as a missing resource, is logged and leaves this button's image
              // unchanged while the next list is still attempted.
              Logger.LogError("m_addAnaImgList caught exception");
            }
          }
          //-------------------------------------------
          if (m_addDiscImgList == null)
            m_addDiscImgList = new ImageList();
          if (m_addDiscImgList != null)
          {
            m_addDiscImgList.ImageSize = new Size(36, 18);
            m_addDiscImgList.ColorDepth = ColorDepth.Depth8Bit;
            imgI = 0;

            try
            {
              imageStream = myAssembly.GetManifestResourceStream("UserDefinedEditor.adddiscrete_disabled.png");
              m_addDiscImgList.Images.Add(new Bitmap(imageStream));
              imageStream.Close();
              imgI++;
              //next image
              imageStream = myAssembly.GetManifestResourceStream("UserDefinedEditor.adddiscrete_enabled.png");
              m_addDiscImgList.Images.Add(new Bitmap(imageStream));
              imageStream.Close();
              imgI++;
              btnAddBool.Image = m_addDiscImgList.Images[1];
            }
            catch(Exception)
            {
              Logger.LogError("m_addDiscImgList caught exception");
            }
          }
          //------------------------------------------
          if (m_delAttrImgList == null)
              m_delAttrImgList = new ImageList();
          if (m_delAttrImgList != null)
          {
              m_delAttrImgList.ImageSize = new Size(36, 18);
              m_delAttrImgList.ColorDepth = ColorDepth.Depth8Bit;
              imgI = 0;
              try
              {
                  imageStream = myAssembly.GetManifestResourceStream("UserDefinedEditor.delete_disabled.png");
                  m_delAttrImgList.Images.Add(new Bitmap(imageStream));
                  imageStream.Close();
                  imgI++;
                  //next image
                  imageStream = myAssembly.GetManifestResourceStream("UserDefinedEditor.delete_enabled.png");
                  m_delAttrImgList.Images.Add(new Bitmap(imageStream));
                  imageStream.Close(); imgI++;
                  deleteAttrButton.Image = m_delAttrImgList.Images[1];
              }
              catch (Exception)
              {
                  Logger.LogError("m_delAttrImgList caught exception");
              }
          }
        }
      }
      // All alarm limit, lock and security controls start disabled before any attribute is
      // selected.
      hiHiLimitTextBox.Enabled = false;
      hiLimitTextBox.Enabled = false;
      loLimitTextBox.Enabled = false;
      loLoLimitTextBox.Enabled = false;
      lockhiHiLimit.Enabled = false;
      lockhiLimit.Enabled = false;
      lockloLimit.Enabled = false;
      lockloLoLimit.Enabled = false;
      securityhiHiLimit.Enabled = false;
      securityhiLimit.Enabled = false;
      securityloLimit.Enabled = false;
      securityloLoLimit.Enabled = false;
      rocIncreasingHiLimitTextBox.Enabled = false;
      lockrocIncreasingHiLimit.Enabled = false;
      securityrocIncreasingHiLimit.Enabled = false;
      rocDecreasingHiLimitTextBox.Enabled = false;
      lockrocDecreasingHiLimit.Enabled = false;
      securityrocDecreasingHiLimit.Enabled = false;
      devMinorLimitTextBox.Enabled = false;
      lockdevMinorLimit.Enabled = false;
      securitydevMinorLimit.Enabled = false;
      devMajorLimitTextBox.Enabled = false;
      lockdevMajorLimit.Enabled = false;
      securitydevMajorLimit.Enabled = false;

      // _IsTemplate is read here for the editor, and UpdateInheritedListView reads it again on its
      // own.
      this.m_isTemplate = Convert.ToBoolean(m_CAS.get_Data("_IsTemplate", ""));

      //---------------Initial label of data type combo box----
      strDiscrLabel = Convert.ToString(this.GetLocalizedText("aaDiscreteType", this.Dictionary));
      strAnalogLabel = Convert.ToString(this.GetLocalizedText("aaAnalogType", this.Dictionary));
      
      strIntegerLabel = Convert.ToString(this.GetLocalizedText("aaIntegerType", this.Dictionary));
      strFloatLabel = Convert.ToString(this.GetLocalizedText("aaFloatType", this.Dictionary));
      strDoubleLabel = Convert.ToString(this.GetLocalizedText("aaDoubleType", this.Dictionary));

      strTrueLabel = Convert.ToString(this.GetLocalizedText("aaTrueLabel", this.Dictionary));
      strFalseLabel = Convert.ToString(this.GetLocalizedText("aaFalseLabel", this.Dictionary));

      //----------Initial choice of field attributeType combo box----------
      this.cBoxFieldAttrType.Items.AddRange(new object[]{this.strDiscrLabel, this.strAnalogLabel});
      cBoxFieldAttrType.Enabled = false;
      //----------Initial the choice od of bool default value----------
      this.cBoxBoolState.Items.AddRange(new object[] {this.strFalseLabel, this.strTrueLabel});

      // The order Integer, Float, Double lines up with type codes 2, 3 and 4 through the type
      // minus 2 mapping in OnListViewItemChanged and the plus 2 fallback in GetImageIndex.
      this.typeComboBox.Items.AddRange(new object[] {this.strIntegerLabel, this.strFloatLabel, this.strDoubleLabel});

      // The direct cast requires the stored value to be a boxed bool.
      m_editorIsReadOnly = (bool)m_CAS.get_Data("ww:ObjectReadOnly", "value");

      // Category option objects are created once and reused; the combo shows them as Calculated,
      // CalculatedRetentive, UserWriteable, ObjectWriteable, an order that differs from creation.
      if (m_attrCalc == null)
        m_attrCalc = new AttrCategoryOptions(MxAttributeCategory.MxCategoryCalculated, m_CAS.get_LocalizedText("Calculated", "Archestra:BaseEditor.aadct"));
      if (m_attrCalcR == null)
        m_attrCalcR = new AttrCategoryOptions(MxAttributeCategory.MxCategoryCalculatedRetentive, m_CAS.get_LocalizedText("CalculatedRetentive", "Archestra:BaseEditor.aadct"));
      if (m_attrObjWrite == null)
        m_attrObjWrite = new AttrCategoryOptions(MxAttributeCategory.MxCategoryObjectWriteable, m_CAS.get_LocalizedText("ObjectWriteable", "Archestra:BaseEditor.aadct"));
      if (m_attrUserWrite == null)
        m_attrUserWrite = new AttrCategoryOptions(MxAttributeCategory.MxCategoryUserWriteable, m_CAS.get_LocalizedText("UserWriteable", "Archestra:BaseEditor.aadct"));
      
      this.categoryComboBox.Items.Add(this.m_attrCalc);
      this.categoryComboBox.Items.Add(this.m_attrCalcR);
      this.categoryComboBox.Items.Add(this.m_attrUserWrite);
      this.categoryComboBox.Items.Add(this.m_attrObjWrite);
      categoryComboBox.Enabled = false;

      deleteAttrButton.Enabled = false;
      attrNameTextBox.Enabled = false;
      typeComboBox.Enabled = false;
      bufferedCheckBox.Enabled = false;
      cBoxFieldAttrType.Enabled = false;
      // The flag is held while the default selections are set, so
      // typeComboBox_SelectedIndexChanged returns at once instead of sending a ChangeType command.
      bListBoxItemChanging = true;

      this.cBoxFieldAttrType.SelectedIndex = cBoxFieldAttrType.Items.IndexOf(strAnalogLabel);
      this.typeComboBox.SelectedIndex = typeComboBox.Items.IndexOf(strIntegerLabel);

      this.bListBoxItemChanging = false;
      //------------Initialize the content of attribytelist box
      this.UpdateListView();
      this.UpdateInheritedListView();

      offMsgTextBox.Enabled = false;
      onMsgTextBox.Enabled = false;
      lockOnMsg.Enabled = false;
      lockOffMsg.Enabled = false;
      label5.Enabled = false;
      label6.Enabled = false;
    }

    /// <summary>
    /// Swaps the analog and discrete panels to match cBoxFieldAttrType's text.
    /// bLastSelectionIsDiscrete records which layout is shown, so visibility changes only when the
    /// kind actually switches, and any text other than the analog label counts as discrete.
    /// </summary>
    private void AdjustPanels()
    { 
      if(this.cBoxFieldAttrType.Text == this.strAnalogLabel)
      { 
        if(this.bLastSelectionIsDiscrete == true)
        { 
          this.panelOptionalAnalog.Visible = true;
          this.panelOptionalBool.Visible = false;
          this.panelAnalog2.Visible = true;
          this.panelBool2.Visible = false;
          this.bLastSelectionIsDiscrete = false;
          lblDataType.Visible = true;
          typeComboBox.Visible = true;
        }
      }
      else
      { 
        if(this.bLastSelectionIsDiscrete == false)
        { 
          this.bLastSelectionIsDiscrete = true;
          this.panelOptionalAnalog.Visible = false;
          this.panelOptionalBool.Visible = true;
          this.panelAnalog2.Visible = false;
          this.panelBool2.Visible = true;
          lblDataType.Visible = false;
          typeComboBox.Visible = false;
        }
      }
    }

    private void bufferedCheckBox_CheckedChanged(object sender, System.EventArgs e)
    {
      // hasbuffer is written as 1 or 0 only while the box is enabled, so a change made while it is
      // disabled sends nothing.
      if ( bufferedCheckBox.Enabled )
      { 
        int check = this.bufferedCheckBox.Checked ? 1:0;
        this.SetData(this.attrNameTextBox.Text, "hasbuffer", check);
      }
    }
    /// <summary>
    /// Sends a ChangeType command for the name in attrNameTextBox, but only when that name matches
    /// an own row and a row is selected. With item text Float and name Level the command is
    /// "ChangeType:Level:FloatAttr". The row's icon is then refreshed from the type read back after
    /// the command: 0 gives the discrete icon, anything else the analog icon.
    /// </summary>
    private void typeComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      if(this.bListBoxItemChanging)
        return;
      bool bFound = false;
      for(int i = 0; i < this.attributeListView.Items.Count; i++)
      { 
        // Inherited names never match here, since only own rows are searched and they hold plain
        // names.
        if(this.attrNameTextBox.Text == this.attributeListView.Items[i].SubItems[1].Text)
        { 
          bFound = true;
          break;
        }
      }
      if(bFound == false)
        return;

      string changeTypeAction = "ChangeType:";
      string selectedItem, changeTypeParam;

      selectedItem = this.typeComboBox.GetItemText(this.typeComboBox.SelectedItem);
      changeTypeParam = string.Format(":{0}Attr", selectedItem);

      int idx = 0;
      
      // The icon update goes to the selected row's index, not to the row matched above.
      idx = this.attributeListView.SelectedItems.Count > 0 ? attributeListView.SelectedItems[0].Index : -1;
      if(idx == -1)
        return;
      //-------------set the beo:command value to issue Change type---
      m_CAS.set_Data("_command", "", changeTypeAction + this.attrNameTextBox.Text + changeTypeParam);
      Logger.LogTrace("Package completed with change type");

      //--------------Get the new icon index----------------
      int type = Convert.ToInt32(this.m_CAS.get_Data(this.attrNameTextBox.Text, "type"));
      this.attributeListView.Items[idx].ImageIndex = (type == 0) ? (int)enumAttrIconIndex.aiDiscrete : (int)enumAttrIconIndex.aiAnalog;
    }

    /// <summary>
    /// Toggles the level alarm panel, with the current chevron image telling its state. Hiding
    /// moves every panel below it up by the panel's height and showing moves them back, e.g. with a
    /// 120-pixel panel panelAnalog1 goes from Top 500 to 380 and back. Both branches must move the
    /// same panels or the layout drifts.
    /// </summary>
    private void btnCollapseLA_Click(object sender, System.EventArgs e)
    {
      int delta = panelAnalogLevelAlarm.Height;
      if(this.btnCollapseLA.Image == this.pictChevronUp.Image)
      { 
        this.btnCollapseLA.Image = this.pictChevronDown.Image;
        this.panelAnalogLevelAlarm.Visible = false;

        //其他的控件往上调整
        panelAnalogROCAlarmShow.Top = panelAnalogROCAlarmShow.Top - delta;
        panelAnalogROCAlarm.Top = panelAnalogROCAlarm.Top - delta;
        panelAnalogTDAlarmShow.Top = panelAnalogTDAlarmShow.Top - delta;
        panelAnalogTDAlarm.Top = panelAnalogTDAlarm.Top - delta;
        panelAnalogBadAlarmEnable.Top = panelAnalogBadAlarmEnable.Top - delta;
        analogAlarmsPanel.Top = analogAlarmsPanel.Top - delta;
        panelAnalogStatEnable.Top = panelAnalogStatEnable.Top - delta;
        panelAnalog1.Top = panelAnalog1.Top - delta;
        
        this.bHideLevelAlarms = true;
      }
      else
      { 
        this.bHideLevelAlarms = false;
        this.btnCollapseLA.Image = this.pictChevronUp.Image;
        this.panelAnalogLevelAlarm.Visible = true;
        this.panelAnalogROCAlarmShow.Top = panelAnalogROCAlarmShow.Top + delta;
        this.panelAnalogROCAlarm.Top = panelAnalogROCAlarm.Top + delta;
        this.panelAnalogTDAlarmShow.Top = panelAnalogTDAlarmShow.Top + delta;
        this.panelAnalogTDAlarm.Top = panelAnalogTDAlarm.Top + delta;
        this.panelAnalogBadAlarmEnable.Top = panelAnalogBadAlarmEnable.Top + delta;
        this.analogAlarmsPanel.Top = analogAlarmsPanel.Top + delta;
        this.panelAnalogStatEnable.Top = panelAnalogStatEnable.Top + delta;
        this.panelAnalog1.Top = panelAnalog1.Top + delta;
      }
    }

    /// <summary>
    /// Same toggle pattern for panelAnalogROCAlarm, which moves only the panels placed below it.
    /// </summary>
    private void btnCollapseROCA_Click(object sender, System.EventArgs e)
    {
      int delta = panelAnalogROCAlarm.Height;
      if(this.btnCollapseROCA.Image == this.pictChevronUp.Image)
      { 
        this.bHideROCAlarms = true;
        this.btnCollapseROCA.Image = this.pictChevronDown.Image;
        this.panelAnalogROCAlarm.Visible = false;
        //其他的控件往上调整
        this.panelAnalogTDAlarmShow.Top = panelAnalogTDAlarmShow.Top - delta;
        this.panelAnalogTDAlarm.Top = panelAnalogTDAlarm.Top - delta;
        this.panelAnalogBadAlarmEnable.Top = panelAnalogBadAlarmEnable.Top - delta;
        this.analogAlarmsPanel.Top = analogAlarmsPanel.Top - delta;
        this.panelAnalogStatEnable.Top = panelAnalogStatEnable.Top - delta;
        this.panelAnalog1.Top = panelAnalog1.Top - delta;
      }
      else
      { 
        this.bHideROCAlarms = false;
        this.btnCollapseROCA.Image = this.pictChevronUp.Image;
        this.panelAnalogROCAlarm.Visible = true;
        this.panelAnalogTDAlarmShow.Top = panelAnalogTDAlarmShow.Top + delta;
        this.panelAnalogTDAlarm.Top = panelAnalogTDAlarm.Top + delta;
        this.panelAnalogBadAlarmEnable.Top = panelAnalogBadAlarmEnable.Top + delta;
        this.analogAlarmsPanel.Top = analogAlarmsPanel.Top + delta;
        this.panelAnalogStatEnable.Top = panelAnalogStatEnable.Top + delta;
        this.panelAnalog1.Top = panelAnalog1.Top + delta;
      }
    }

    /// <summary>
    /// Same toggle pattern for panelAnalogTDAlarm, moving the four panels below it.
    /// </summary>
    private void btnCollapseTDA_Click(object sender, System.EventArgs e)
    {
      int delta = panelAnalogTDAlarm.Height;
      if(this.btnCollapseTDA.Image == this.pictChevronUp.Image)
      { 
        this.bHideTDAlarms = true;
        this.btnCollapseTDA.Image = this.pictChevronDown.Image;
        this.panelAnalogTDAlarm.Visible = false;
        //其他的控件往上调整
        this.panelAnalogBadAlarmEnable.Top = panelAnalogBadAlarmEnable.Top - delta;
        this.analogAlarmsPanel.Top = analogAlarmsPanel.Top - delta;
        this.panelAnalogStatEnable.Top = panelAnalogStatEnable.Top - delta;
        this.panelAnalog1.Top = panelAnalog1.Top - delta;
      }
      else
      { 
        this.bHideTDAlarms = false;
        this.btnCollapseTDA.Image = this.pictChevronUp.Image;
        this.panelAnalogTDAlarm.Visible = true;
        this.panelAnalogBadAlarmEnable.Top = panelAnalogBadAlarmEnable.Top + delta;
        this.analogAlarmsPanel.Top = analogAlarmsPanel.Top + delta;
        this.panelAnalogStatEnable.Top = panelAnalogStatEnable.Top + delta;
        this.panelAnalog1.Top = panelAnalog1.Top + delta;
      }
    }

    private void checkOutputDiffers_CheckedChanged(object sender, System.EventArgs e)
    {
      Logger.LogTrace(string.Format("OutputDiffersState is changed  to {0}", this.checkOutputDiffers.Checked.ToString()));
      // The output destination is editable only while the box is checked and the last access mode
      // is not eAccessRO; DoModeEnableDisableLogic then re-applies the mode rules.
      outputDestinationTextBox.Enabled = (checkOutputDiffers.Checked && m_lastAccessMode != Convert.ToInt32(eAccessMode.eAccessRO));
      DoModeEnableDisableLogic();
    }
	
    private void EnableAllPanels(bool bEnable)
    {
      // A read-only editor overrides bEnable, so this call cannot enable these controls.
      if(m_editorIsReadOnly)
        bEnable = false;
      attrNameTextBox.Enabled = bEnable;
      typeComboBox.Enabled = bEnable;
      bufferedCheckBox.Enabled = bEnable; 
    }

    private void attributeListView_Editing(object sender, ArchestraEditorFramework.aaListView.EditingEventArgs e) 
    {      
      // An empty new name is ignored, and only an edit of column 1, the name column, renames the
      // attribute at that row index.
      if (e.NewText == "")
        return;

      string oldName;

      oldName = e.Item.SubItems[1].Text;

      int index;
      index = e.Item.Index;
            
      if (e.Col == 1)
      {
        if (oldName != null)
        {
          RenameAttribute(index, e.NewText);
          EnableAddDeleteFunc(true);
        }
      }
    }

    private int GetLastSelectedAttributeIndex()
    {
      // Returns -1 when the list is empty or nothing is selected, otherwise the index of the first
      // selected row.
      int idx = -1;
      if (this.attributeListView.Items.Count > 0)
      {
        if (this.attributeListView.SelectedItems.Count >= 1)
        {
          idx = this.attributeListView.SelectedItems[0].Index;
        }
      }
      Logger.LogTrace(String.Format("Old selected index is {0}", idx.ToString()));
      return idx;
    }

    private int GetItemIndex(ListView listView, string strName)
    { 
      int itemIndex = -1;
      // Linear search on sub-item 1 text with an exact, case-sensitive match; returns -1 if the
      // name is absent.
      for(int i = 0; i < listView.Items.Count; i++)
      { 
        if (strName == listView.Items[i].SubItems[1].Text)
        { 
          itemIndex = i;
          break;
        }
      }
      return itemIndex;
    }

    private int GetImageIndex(string strAttributeName)
    {
      //get the newly added attribts data type
      try
      { 
        // Reads the attribute's type code, and on failure falls back to the combo index plus 2,
        // e.g. Float at index 1 gives 3.
        return Convert.ToInt32(m_CAS.get_Data(strAttributeName, "type"));

      }
      catch(Exception)
      {
        Logger.LogError("Not able to get the analog type of the newly added attribute");
        return this.typeComboBox.SelectedIndex + 2;

      }
    }

    /// <summary>
    /// Creates a discrete attribute or an integer analog one by writing a CREATE command to
    /// "_command" and then reading "beo:ErrorCode". The first attempt uses a generated unique name;
    /// while the code is non-zero a name dialog opens and the command is resent with the typed
    /// name, and Cancel abandons the add. On success the name is stored for the next generated
    /// name, the list is rebuilt, and the new row is selected with the name box ready for editing.
    /// </summary>
    private void AddAttribute(bool bDiscrete)
    {
     // The attrType column width is saved and restored around UpdateListView so the rebuild does
     // not change it.
     int oldWidth = this.attrType.Width;
      string commandPrefix = "CREATE:";
      string attrName;
      if(bDiscrete)
      {
        attrName = UniqueAttributeName(ref strLastDiscreteAttrName);
      }
      else
      { 
        attrName = UniqueAttributeName(ref strLastAnalogAttrName);
      }

      // Analog attributes always start as integer, and typeComboBox_SelectedIndexChanged can
      // change the type later.
      string commandSuffix = bDiscrete?":DiscreteAttr":":IntegerAttr";
      string message, caption,okButtonText,cancelButtonText, recommendedName;

      // The command reads like "CREATE:Analog1:IntegerAttr", and a zero error code means it was
      // accepted.
      m_CAS.set_Data("_command", "", commandPrefix + attrName + commandSuffix);
      int errCode = (int)m_CAS.get_Data("beo:ErrorCode", "");
      //---Prompt the user for custom attribute name
      caption			 =	m_CAS.get_LocalizedText("AttributeNameFormCaption", "Archestra:userdefined4.aadct");
      okButtonText	 =	m_CAS.get_LocalizedText("OKButtonText", "Archestra:userdefined4.aadct");
      cancelButtonText =m_CAS.get_LocalizedText("CancelButtonText", "Archestra:userdefined4.aadct");
      recommendedName  = bDiscrete ? m_CAS.get_LocalizedText("RecommendedDiscreteAttributeName", "Archestra:userdefined4.aadct")
                                   : m_CAS.get_LocalizedText("RecommendedAnalogAttributeName", "Archestra:userdefined4.aadct");
      SelectAttributeName.AttributeNameForm nameForm;
      //---------End---------------
      while(errCode != 0)
      {
        string messagePrefix = m_CAS.get_LocalizedText("AttributeNameFormMessage", "Archestra:userdefined4.aadct");
        message = string.Format(messagePrefix, attrName);
        nameForm = new SelectAttributeName.AttributeNameForm(caption, message, this.lblName.Text, okButtonText, cancelButtonText, recommendedName);
        nameForm.StartPosition = FormStartPosition.CenterParent;
        // Cancel disposes the dialog and returns, leaving the list unchanged.
        if(nameForm.ShowDialog((IWin32Window)this) == DialogResult.Cancel)
        {
          nameForm.Dispose();
          return;
        }
        else
        {
          attrName = nameForm.attrName;
          m_CAS.set_Data("_command", "", commandPrefix + attrName + commandSuffix);
          errCode = (int)this.m_CAS.get_Data("beo:ErrorCode", "");
        }
        //Dispose the dialog
        nameForm.Dispose();
        nameForm = null;
      }

      // Only the name that was accepted is stored for the next generated name.
      if(bDiscrete == true)
        this.strLastDiscreteAttrName = attrName;
      else
        this.strLastAnalogAttrName = attrName;
      Logger.LogTrace("Package completed adding the attribute");

      UpdateListView();
      attrType.Width = oldWidth;

      // The new row is found by its exact name after the rebuild, because sorting decides where it
      // lands.
      int attrIndex = GetItemIndex(attributeListView, attrName);

      if(attrIndex > -1 && attrIndex < attributeListView.Items.Count)
      { 
        attributeListView.Items[attrIndex].Selected = true;
        attributeListView.Items[attrIndex].Focused = true;
        attributeListView.Items[attrIndex].EnsureVisible();
        this.AdjustPanels();
      }   
      
      this.attrNameTextBox.Focus();
      this.attrNameTextBox.SelectAll();
    }
	}
}
