/*
 * Wires the editor form's controls for three parallel tabs (scan groups, block reads and block
 * writes), each a parent list of named primitives over a child list of item attributes. Selection,
 * rename and removal in a parent list go through HandleParentChanged. It points the child list,
 * header label and add, remove, lock, import and export controls at the selected primitive's
 * ItemList attribute and sets their enabled and read-only states. The scan group list uses an
 * overload that caches the last loaded name in m_CurrentPrimitiveName to skip reloads. Item add
 * buttons float a browse button over the new row, whose click builds an XML request for an
 * external tag browser and writes picked tags back through SetData or AddList. Lock handlers copy
 * a list's lock state onto per-primitive attributes, and the server name box is filled on
 * drop-down by enumerating COM servers on the typed node.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using ArchestraEditorFramework;
using aaScanGroupControl;
using System.Collections.Generic;
using DeviceIntegration;
using System.Security.Cryptography;
using OpcEnumLibInterop;

namespace OPCClientEditor
{
    public partial class OPCClientEditor : aaBaseEditorForm
    {
     

        // Methods

        #region event handlers SG
        private void addScanGroupButton_Click(object sender, EventArgs e)
        {            
            // Adding is left to the list's own entry box; no button states are touched here.
            scanGroupList.ShowAddBox();
        }

        private void removeScanGroupButton_Click(object sender, EventArgs e)
        {
            // Only when RemovePrimitive returns true is the item panel refreshed.
            if (this.scanGroupList.RemovePrimitive())
            {
                // The scan group overload gets a forced reload after a removal, because the next
                // selection can carry the same name as the cached primitive even though the
                // removed group's items are gone.
                // The reload is forced unconditionally here; true is passed as the force flag.
                HandleParentChanged("ScanGroupList", this.scanGroupList, this.removeScanGroupButton,
                    this.scanGroupItemList, this.scanGroupAttributeHeadLabel, this.addScanGroupItemButton,
                    this.removeScanGroupItemButton, this.SGAttrListLock, this.SGItemImportBtn, this.SGItemExportBtn, true);
            }
        }

        /// <summary>
        /// A rename changes the selected text away from m_CurrentPrimitiveName, so the overload
        /// reloads the item list under the new name without needing the force flag.
        /// </summary>
        private void scanGroupList_Renamed(object sender, EventArgs e)
        {
            HandleParentChanged("ScanGroupList", this.scanGroupList, this.removeScanGroupButton,
                this.scanGroupItemList, this.scanGroupAttributeHeadLabel, this.addScanGroupItemButton,
                this.removeScanGroupItemButton, this.SGAttrListLock, this.SGItemImportBtn, this.SGItemExportBtn, false);
        }

        /// <summary>
        /// Without forcing, reselecting the group already loaded only recomputes bindings, button
        /// states and read-only flags; a different group reloads its items.
        /// </summary>
        private void scanGroupList_SelectedIndexChanged(object sender, EventArgs e)
        {
            HandleParentChanged("ScanGroupList", this.scanGroupList, this.removeScanGroupButton,
                this.scanGroupItemList, this.scanGroupAttributeHeadLabel, this.addScanGroupItemButton,
                this.removeScanGroupItemButton, this.SGAttrListLock, this.SGItemImportBtn, this.SGItemExportBtn, false);
        }
        #endregion

        #region event handlers SGItem
        private void addScanGroupItemButton_Click(object sender, EventArgs e)
        {
            this.scanGroupItemList.ShowAddBox();
            // Puts the browse button at the right end of the second column: list X 10, column
            // widths 120 and 200 and button width 20 give 10+120+200-20+1 = 311.
            System.Int32 posx = this.scanGroupItemList.Bounds.X + this.scanGroupItemList.Columns[0].Width + this.scanGroupItemList.Columns[1].Width - this.browseTagButton.Width + 1;
            // Uses the offset of the last row, taken to be the one ShowAddBox just added, plus 2
            // pixels; indexing Items[Count-1] needs at least one row to exist.
            System.Int32 posy = this.scanGroupItemList.Bounds.Y + this.scanGroupItemList.Items[this.scanGroupItemList.Items.Count - 1].Bounds.Y + 2;
            this.browseTagButton.Location  = new System.Drawing.Point(posx, posy);
            this.browseTagButton.Height = 16;
            this.browseTagButton.Show();
            // Lock and export become usable once the list holds any row, the new one included.
            if (this.scanGroupItemList.Items.Count > 0)
            {
                this.SGAttrListLock.Enabled = true;
                this.SGItemExportBtn.Enabled = true;
            }
        }

        private void removeScanGroupItemButton_Click(object sender, EventArgs e)
        {
            // The refresh runs without force, so with the same group still selected it only
            // recomputes button states; for example, remove is disabled once the last item is
            // gone.
            if (this.scanGroupItemList.RemoveItem())
            {
                HandleParentChanged("ScanGroupList", this.scanGroupList, this.removeScanGroupButton,
                    this.scanGroupItemList, this.scanGroupAttributeHeadLabel, this.addScanGroupItemButton,
                    this.removeScanGroupItemButton, this.SGAttrListLock, this.SGItemImportBtn, this.SGItemExportBtn, false);
            }
            // Checked whether or not RemoveItem succeeded, so export turns off whenever the list
            // is empty.
            if (this.scanGroupItemList.Items.Count == 0)
            {
                this.SGItemExportBtn.Enabled = false;
            }            
        }

        private void scanGroupItemList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // In read-only mode the remove button keeps the disabled state HandleParentChanged
            // gave it.
            if (!this.ReadOnly)
                this.removeScanGroupItemButton.Enabled = (this.scanGroupItemList.SelectedItems.Count > 0);
        }

        private void scanGroupItemList_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            // The flag comes from the MouseMove and MouseLeave handlers; while the pointer is over
            // the browse button, ending the edit leaves the button visible so its click can still
            // arrive.
            if (!m_bMouseOnbrowseTagButton)
            {
                this.browseTagButton.Hide();
            }
        }

        private void browseTagButton_Click(object sender, EventArgs e)
        {
            // Hidden in every case; addScanGroupItemButton_Click shows it again for the next new
            // row.
            this.browseTagButton.Hide();
            // The request is built in pieces: server name from the combo box, server node from the
            // text box, the host id, then the browse options, giving for example
            // "<OPCBrowser2.0><ServerName>S</ServerName><ServerNode>N</ServerNode><HostID>H</HostID>...".
            String FilterString = "<OPCBrowser2.0><ServerName>";
            String serverName = this.serverNameComboBox.Text;
            String tempString1 = "</ServerName><ServerNode>";
            Object hostName = GetData("HierarchicalName", "value"); // will return WinPlatform short name

            String tempString2 = String.Empty;
            // With no item row selected the browser allows many picks (MultiSelect 1), which
            // become new items; with a row selected it allows one (MultiSelect 0), which is bound
            // to that row.
            if (this.scanGroupItemList.SelectedItems.Count == 0)
            {
                //return primitives only
                tempString2 =
                    "</HostID><RequestedBrowseType>Hierarchical</RequestedBrowseType><StartPosition></StartPosition><ChildBrowsing>1</ChildBrowsing><MultiSelect>1</MultiSelect></OPCBrowser2.0>";
            }
            else
            {
                //return tags only
                tempString2 =
                "</HostID><RequestedBrowseType>Hierarchical</RequestedBrowseType><StartPosition></StartPosition><ChildBrowsing>1</ChildBrowsing><MultiSelect>0</MultiSelect></OPCBrowser2.0>";
            }

            String xmlFilterString = FilterString + serverName + tempString1 + this.serverNodeTextBox.Text + "</ServerNode><HostID>" + hostName.ToString() + tempString2;
            // The external browser is reached through GetData with this key and the XML as the
            // property; anything other than a non-empty array means nothing was picked and the
            // method ends.
            Array tagsSelected = GetData("IExternalBrowser:OPCItemBrowser.OPCItemBrowserCtrl", xmlFilterString) as Array;
            if ((tagsSelected != null) && (tagsSelected.Length > 0))
            {
                // Two copies of the same picks: AddList below takes one as item names and one as
                // references, so each new item is named after its tag.
                Object[] tagArray = new Object[tagsSelected.Length];
                tagsSelected.CopyTo(tagArray, 0);
                Object[] itemRefs = new Object[tagsSelected.Length];
                tagsSelected.CopyTo(itemRefs, 0);

                this.Refresh();
                Cursor.Current = Cursors.WaitCursor;
                // Requires a scan group to be selected, since the item attributes live under that
                // group's name.
                String scanGroupName = this.scanGroupList.SelectedItems[0].Text;
                // Binds one picked tag to one selected row; any other mix (one row with several
                // tags, or several rows) matches neither branch and adds nothing.
                if ((this.scanGroupItemList.SelectedItems.Count == 1) && (tagsSelected.Length == 1))
                {
                    //add one tag to one existing attribute
                    String attributeHierarchicalName = scanGroupName + ".AliasDatabase";
                    string saggedDatabaseName = this.scanGroupItemList.SelectedItems[0].SubItems[0].Text;
                    // Sends an ADD command to the group's AliasDatabase attribute: row name Item1
                    // and tag Dev.Tag1 give "ADD:Item1" + TOKEN_DELIMITER + "Dev.Tag1".
                    SetData(attributeHierarchicalName, "ADD:" + saggedDatabaseName + TOKEN_DELIMITER + Convert.ToString(itemRefs[0]));
                    MarkDirty();

                    // The row's reference column changes only if IsSuccess reports the SetData
                    // worked, while the form is marked dirty either way.
                    if (IsSuccess())
                        this.scanGroupItemList.SelectedItems[0].SubItems[1].Text = Convert.ToString(itemRefs[0]);
                }
                else if ((this.scanGroupItemList.SelectedItems.Count == 0))
                {
                    //add all tags to the scan group (as attributes)
                    String attributeHierarchicalName = scanGroupName + ".ItemList";
                    // The group's existing items, used to drop picks that already exist.
                    Array itemsExisting = GetData(attributeHierarchicalName, "value") as Array;

                    // With no existing items, the else branch adds every pick directly without a
                    // conflict check.
                    if (itemsExisting != null && itemsExisting.Length > 0)
                    {
                        ArrayList ItemsToBeAdded = new ArrayList();
                        ArrayList AttributeNames = new ArrayList();
                        ArrayList AttributesDiscarded = new ArrayList();                        

                        foreach (Object o in tagsSelected)
                        {
                            System.Boolean bExists = false;
                            foreach (String sItem in itemsExisting)
                            {
                                // Case-insensitive match: an existing "Dev.Tag1" and a picked
                                // "dev.tag1" count as the same, so the pick is discarded.
                                if (String.Compare(sItem, Convert.ToString(o), true) == 0)
                                {
                                    bExists = true;
                                    AttributesDiscarded.Add(Convert.ToString(o));
                                    break;                                
                                }
                            }
                            if (!bExists)
                            {
                                ItemsToBeAdded.Add(o);
                                AttributeNames.Add(o);
                            }
                        }
                        String ErrMsg = "The following attribute(s) cause a name conflict and hence not added:";
                        // A message appears only when something was discarded: a summary line when
                        // every pick clashed, otherwise the default text followed by one indented
                        // line per clash.
                        if (AttributesDiscarded.Count > 0)
                        {
                            // For example, 3 picks with 3 clashes give the summary, while 3 picks
                            // with 1 clash list that one name.
                            if (AttributesDiscarded.Count == tagsSelected.Length)
                            {
                                ErrMsg = "None of the attribute(s) were added as they cause a name conflict with existing attributes.";
                            }
                            else
                            {
                                foreach (String Attr in AttributesDiscarded)
                                    ErrMsg += Environment.NewLine + "    - " + Attr;
                            }
                            MessageBox.Show(ErrMsg, "ArchestrA IDE", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }

                        // Add the remaining attribute(s) to the attribute list
                        if (ItemsToBeAdded.Count > 0)
                            this.scanGroupItemList.AddList(ItemsToBeAdded.ToArray(), AttributeNames.ToArray());
                    }
                    else
                    {
                        this.scanGroupItemList.AddList(tagArray, itemRefs);
                    }
                }
                // Reset only inside the picked branch; when nothing was picked the wait cursor was
                // never set.
                Cursor.Current = Cursors.Default;
            }            
        }

        private void browseTagButton_MouseLeave(object sender, EventArgs e)
        {            
            // Cleared on leave, so ending a label edit anywhere else hides the button.
            m_bMouseOnbrowseTagButton = false;
        }

        private void browseTagButton_MouseMove(object sender, MouseEventArgs e)
        {            
            // Set on every move over the button; scanGroupItemList_AfterLabelEdit reads it.
            m_bMouseOnbrowseTagButton = true;
        }
        #endregion

        #region event handlers for scan group list attribute
        private void SGListLock_Click(object sender, EventArgs e)
        {
            // Pushes the lock state of the whole ScanGroupList attribute to each group's
            // UpdateRateCmd lock; a null read leaves every group untouched.
            Object ob = this.GetData("ScanGroupList", "lock");
            if (ob != null)
            {
                String LockState = Convert.ToString(ob);
                // Walks every group in the list, not only the selected one.
                for (int i = 0; i < scanGroupList.Items.Count; i++)
                {
                    String scanGroupName = scanGroupList.Items[i].Text;
                    //The 'value' attribute of group doesn't have subscribe param,so we must also set updaterate.
                    String attributeHierarchicalName = scanGroupName + ".UpdateRateCmd";
                    SetData(attributeHierarchicalName, "lock", LockState);
                }
            }
        // end LOCK attribute
        }

        private void SGItemImportBtn_Click(object sender, EventArgs e)
        {
            // Shared import path with the block tabs; each tab passes its own parent list, item
            // list, export button and delimiter box.
            this.ImportItems(this.scanGroupList, this.scanGroupItemList, this.SGItemExportBtn, this.SGDelimiterTextBox);
        }

        private void SGItemExportBtn_Click(object sender, EventArgs e)
        {
            // Export needs only the parent list and the delimiter box.
            this.ExportItems(this.scanGroupList, this.SGDelimiterTextBox);
        }
        #endregion

        #region event handlers for Block Reads
        private void addBlockReadButton_Click(object sender, EventArgs e)
        {          
            // Block reads follow the scan group flow but use the HandleParentChanged overload
            // without the cached-name check, so each refresh calls SetPrimitive again.
            this.blockReadList.ShowAddBox();
        }

        private void removeBlockReadButton_Click(object sender, EventArgs e)
        {
            // The panel is refreshed only when RemovePrimitive returns true.
            if (this.blockReadList.RemovePrimitive())
            {
                HandleParentChanged("BlockReadList", this.blockReadList, this.removeBlockReadButton,
                    this.blockReadItemList, this.blockReadAttributeHeadLabel, this.addBlockReadItemButton,
                    this.removeBlockReadItemButton, this.BRAttrListLock, this.BRItemImportBtn, this.BRItemExportBtn);
            }            
        }

        private void blockReadList_Renamed(object sender, EventArgs e)
        {
            // Selection, rename and removal all reload the block read's items.
            HandleParentChanged("BlockReadList", this.blockReadList, this.removeBlockReadButton,
                this.blockReadItemList, this.blockReadAttributeHeadLabel, this.addBlockReadItemButton,
                this.removeBlockReadItemButton, this.BRAttrListLock, this.BRItemImportBtn, this.BRItemExportBtn);
        }

        private void blockReadList_SelectedIndexChanged(object sender, EventArgs e)
        {
            HandleParentChanged("BlockReadList", this.blockReadList, this.removeBlockReadButton,
                this.blockReadItemList, this.blockReadAttributeHeadLabel, this.addBlockReadItemButton,
                this.removeBlockReadItemButton, this.BRAttrListLock, this.BRItemImportBtn, this.BRItemExportBtn);
        }
        #endregion

        #region event handlers for Block Read items
        private void addBlockReadItemButton_Click(object sender, EventArgs e)
        {
            this.blockReadItemList.ShowAddBox();
            // Same placement as the scan group browse button, measured on this list's columns and
            // last row.
            System.Int32 posx = this.blockReadItemList.Bounds.X + this.blockReadItemList.Columns[0].Width + this.blockReadItemList.Columns[1].Width - this.BRBrowseTagButton.Width + 1;
            System.Int32 posy = this.blockReadItemList.Bounds.Y + this.blockReadItemList.Items[this.blockReadItemList.Items.Count - 1].Bounds.Y + 2;
            this.BRBrowseTagButton.Location = new System.Drawing.Point(posx, posy);
            this.BRBrowseTagButton.Height = 16;
            this.BRBrowseTagButton.Show();
            // Lock and export become usable once any row exists.
            if (this.blockReadItemList.Items.Count > 0)
            {
                this.BRAttrListLock.Enabled = true;
                this.BRItemExportBtn.Enabled = true;
            }
        }

        private void removeBlockReadItemButton_Click(object sender, EventArgs e)
        {
            // The refresh recomputes the remove and export states from the new item count.
            if (this.blockReadItemList.RemoveItem())
            {
                HandleParentChanged("BlockReadList", this.blockReadList, this.removeBlockReadButton,
                    this.blockReadItemList, this.blockReadAttributeHeadLabel, this.addBlockReadItemButton,
                    this.removeBlockReadItemButton, this.BRAttrListLock, this.BRItemImportBtn, this.BRItemExportBtn);
            }
            // Checked regardless of removal success, so an empty list always disables export.
            if (this.blockReadItemList.Items.Count == 0)
            {
                this.BRItemExportBtn.Enabled = false;
            }            
        }

        private void blockReadItemList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!this.ReadOnly)
                this.removeBlockReadItemButton.Enabled = (this.blockReadItemList.SelectedItems.Count > 0);
        }

        private void blockReadItemList_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            // Same hover-flag rule as the scan group list, with this tab's own flag.
            if (!m_bMouseOnBRbrowseTagButton)
            {
                this.BRBrowseTagButton.Hide();
            }
        }

        private void BRBrowseTagButton_Click(object sender, EventArgs e)
        {
            // Block reads use the shared OnBrowseButtonClick with this tab's button, parent list
            // and item list, not the inline scan group version.
            this.OnBrowseButtonClick(this.BRBrowseTagButton, this.blockReadList, this.blockReadItemList);
        }

        private void BRBrowseTagButton_MouseLeave(object sender, EventArgs e)
        {            
            m_bMouseOnBRbrowseTagButton = false;
        }

        private void BRBrowseTagButton_MouseMove(object sender, MouseEventArgs e)
        {            
            m_bMouseOnBRbrowseTagButton = true;
        }
        #endregion

        #region event handlers for Block read attributes
        private void BRListLock_Click(object sender, EventArgs e)
        {
            // Copies the BlockReadList lock to both TransactionTimeout and AccessPath of every
            // block read; a null read changes nothing.
            Object ob = this.GetData("BlockReadList", "lock");
            if (ob != null)
            {
                String LockState = Convert.ToString(ob);
                for (int i = 0; i < this.blockReadList.Items.Count; i++)
                {
                    String BlockReadName = this.blockReadList.Items[i].Text;
                    String attributeHierarchicalName = BlockReadName + ".TransactionTimeout"; // Only 2 attributes available. No need for Name cast yet
                    SetData(attributeHierarchicalName, "lock", LockState);
                    attributeHierarchicalName = BlockReadName + ".AccessPath";
                    SetData(attributeHierarchicalName, "lock", LockState);
                }

            } // end LOCK attribute
        }

        private void BRAttrListLock_Click(object sender, EventArgs e)
        {            
            // Reads SelectedItems[0], so a block read must be selected; an empty name skips the
            // copy.
            String BlockReadListName = this.blockReadList.SelectedItems[0].Text;
            if (BlockReadListName != "")
            {
                String ItemListAttributeHierarchicalName = BlockReadListName + ".ItemList"; //value, valueReadOnly, lock
                String AliasAttributeHierarchicalName = BlockReadListName + ".AliasDatabase"; //value, valueReadOnly, lock

                // The ItemList lock (the attribute HandleParentChanged binds the lock icon to) is
                // mirrored onto AliasDatabase; a null read changes nothing.
                Object ob = this.GetData(ItemListAttributeHierarchicalName, "lock");

                if (ob != null)
                {
                    String LockState = Convert.ToString(ob);
                    this.SetData(AliasAttributeHierarchicalName, "lock", LockState);
                }
                // end LOCK attribute
            }
        }

        private void BRItemImportBtn_Click(object sender, EventArgs e)
        {
            // Same shared import as the scan group tab, with the block read controls.
            this.ImportItems(this.blockReadList, this.blockReadItemList, this.BRItemExportBtn, this.BRDelimiterTextBox);
        }

        private void BRItemExportBtn_Click(object sender, EventArgs e)
        {
            this.ExportItems(this.blockReadList, this.BRDelimiterTextBox);
        }
        #endregion

        #region event handlers for Block Writes
        private void addBlockWriteButton_Click(object sender, EventArgs e)
        {          
            // Block write handlers mirror the block read ones, using the block write controls.
            this.blockWriteList.ShowAddBox();
        }

        private void removeBlockWriteButton_Click(object sender, EventArgs e)
        {
            // The panel is refreshed only after a successful removal.
            if (this.blockWriteList.RemovePrimitive())
            {
                HandleParentChanged("BlockWriteList", this.blockWriteList, this.removeBlockWriteButton,
                    this.blockWriteItemList, this.blockWriteAttributeHeadLabel, this.addBlockWriteItemButton,
                    this.removeBlockWriteItemButton, this.BWAttrListLock, this.BWItemImportBtn, this.BWItemExportBtn);
            }          
        }

        private void blockWriteList_Renamed(object sender, EventArgs e)
        {
            // Like block reads, each refresh reloads the selected block write's items.
            HandleParentChanged("BlockWriteList", this.blockWriteList, this.removeBlockWriteButton,
                this.blockWriteItemList, this.blockWriteAttributeHeadLabel, this.addBlockWriteItemButton,
                this.removeBlockWriteItemButton, this.BWAttrListLock, this.BWItemImportBtn, this.BWItemExportBtn);
        }

        private void blockWriteList_SelectedIndexChanged(object sender, EventArgs e)
        {
            HandleParentChanged("BlockWriteList", this.blockWriteList, this.removeBlockWriteButton,
                this.blockWriteItemList, this.blockWriteAttributeHeadLabel, this.addBlockWriteItemButton,
                this.removeBlockWriteItemButton, this.BWAttrListLock, this.BWItemImportBtn, this.BWItemExportBtn);
        }
        #endregion

        #region event handlers for Block Write items
        private void addBlockWriteItemButton_Click(object sender, EventArgs e)
        {            
            this.blockWriteItemList.ShowAddBox();
            // Same placement arithmetic as the other browse buttons, on this list's columns and
            // last row.
            System.Int32 posx = this.blockWriteItemList.Bounds.X + this.blockWriteItemList.Columns[0].Width + this.blockWriteItemList.Columns[1].Width - this.BWBrowseTagButton.Width + 1;
            System.Int32 posy = this.blockWriteItemList.Bounds.Y + this.blockWriteItemList.Items[this.blockWriteItemList.Items.Count - 1].Bounds.Y + 2;
            this.BWBrowseTagButton.Location = new System.Drawing.Point(posx, posy);
            this.BWBrowseTagButton.Height = 16;
            this.BWBrowseTagButton.Show();
            if (this.blockWriteItemList.Items.Count > 0)
            {
                this.BWAttrListLock.Enabled = true;
                this.BWItemExportBtn.Enabled = true;
            }
         }

        private void removeBlockWriteItemButton_Click(object sender, EventArgs e)
        {
            // The refresh recomputes the remove and export states after an item is removed.
            if (this.blockWriteItemList.RemoveItem())
            {
                HandleParentChanged("BlockWriteList", this.blockWriteList, this.removeBlockWriteButton,
                    this.blockWriteItemList, this.blockWriteAttributeHeadLabel, this.addBlockWriteItemButton,
                    this.removeBlockWriteItemButton, this.BWAttrListLock, this.BWItemImportBtn, this.BWItemExportBtn);
            }
            // An empty list disables export whether or not the removal succeeded.
            if (this.blockWriteItemList.Items.Count == 0)
            {
                this.BWItemExportBtn.Enabled = false;
            }           
        }

        private void blockWriteItemList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!this.ReadOnly)
                this.removeBlockWriteItemButton.Enabled = (this.blockWriteItemList.SelectedItems.Count > 0);
        }

        private void blockWriteItemList_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            // Hides the browse button unless the pointer is over it, so its click is not lost.
            if (!m_bMouseOnBWbrowseTagButton)
            {
                this.BWBrowseTagButton.Hide();
            }
        }

        private void BWBrowseTagButton_Click(object sender, EventArgs e)
        {
            // Uses the shared browse routine with the block write controls.
            this.OnBrowseButtonClick(this.BWBrowseTagButton, this.blockWriteList, this.blockWriteItemList);
        }

        private void BWBrowseTagButton_MouseLeave(object sender, EventArgs e)
        {            
            m_bMouseOnBWbrowseTagButton = false;
        }

        private void BWBrowseTagButton_MouseMove(object sender, MouseEventArgs e)
        {            
            m_bMouseOnBWbrowseTagButton = true;
        }
        #endregion

        #region event handlers for Block write scan group list attribute
        private void BWListLock_Click(object sender, EventArgs e)
        {
            // Same lock fan-out as block reads, over TransactionTimeout and AccessPath of every
            // block write.
            Object ob = this.GetData("BlockWriteList", "lock");
            if (ob != null)
            {
                String LockState = Convert.ToString(ob);
                for (int i = 0; i < this.blockWriteList.Items.Count; i++)
                {
                    String BlockWriteName = this.blockWriteList.Items[i].Text;
                    String attributeHierarchicalName = BlockWriteName + ".TransactionTimeout"; // Only 2 attributes available. No need for Name cast yet
                    SetData(attributeHierarchicalName, "lock", LockState);
                    attributeHierarchicalName = BlockWriteName + ".AccessPath";
                    SetData(attributeHierarchicalName, "lock", LockState);
                }
            }
        }

        private void BWAttrListLock_Click(object sender, EventArgs e)
        {
            // Needs a selected block write; an empty name skips the copy.
            String BlockWriteListName = this.blockWriteList.SelectedItems[0].Text;
            if (BlockWriteListName != "")
            {
                String ItemListAttributeHierarchicalName = BlockWriteListName + ".ItemList"; //value, valueReadOnly, lock
                String AliasAttributeHierarchicalName = BlockWriteListName + ".AliasDatabase"; //value, valueReadOnly, lock

                // The ItemList lock is mirrored onto AliasDatabase so both attributes share one
                // lock state.
                Object ob = this.GetData(ItemListAttributeHierarchicalName, "lock");

                if (ob != null)
                {
                    String LockState = Convert.ToString(ob);
                    this.SetData(AliasAttributeHierarchicalName, "lock", LockState);
                }
                // end LOCK attribute
            }
        }

        private void BWItemImportBtn_Click(object sender, EventArgs e)
        {
            this.ImportItems(this.blockWriteList, this.blockWriteItemList, this.BWItemExportBtn, this.BWDelimiterTextBox);
        }

        private void BWItemExportBtn_Click(object sender, EventArgs e)
        {
            this.ExportItems(this.blockWriteList, this.BWDelimiterTextBox);
        }
        #endregion

        #region OPCClient general
        /// <summary>
        /// Refreshes an item panel for a parent list without caching, calling SetPrimitive on every
        /// call that has a named selection.
        /// </summary>
        private void HandleParentChanged(String ListName, aaDynamicPrimitiveList Parent, aaButton RemovePrimitiveBtn,
            aaDynamicAttributeList Child, aaLabel ChildHeader, aaButton AddAttributeBtn, aaButton RemoveAttributeBtn,
            aaLockIcon LockBtn, aaButton ImportBtn, aaButton ExportBtn)
        {
            // With no selection the child list is emptied and every action button disabled; the
            // lock icon and read-only flags are left alone.
            if (Parent.SelectedItems.Count == 0)
            {
                Child.SetPrimitive("");
                ChildHeader.Text = m_sAttrGenHeader;

                RemovePrimitiveBtn.Enabled = false;
                AddAttributeBtn.Enabled = false;
                RemoveAttributeBtn.Enabled = false;
                ImportBtn.Enabled = false;
                ExportBtn.Enabled = false;
            }
            else if (Parent.SelectedItems[0].Text != "")
            {
                // clicked on a valid primitive
                String primitiveName = Parent.SelectedItems[0].Text;
                // Reached only for a non-empty name; a selected row with empty text leaves the
                // panel as it was.
                Child.SetPrimitive(primitiveName);
                ChildHeader.Text = m_sAttrHeader + " " + primitiveName + ":";

                // All item actions and the lock icon act on the primitive's ItemList attribute,
                // for example BR1.ItemList.
                String HierarchicalName = primitiveName + ".ItemList";

                LockBtn.Attribute = HierarchicalName;
                AddAttributeBtn.Attribute = HierarchicalName;
                RemoveAttributeBtn.Attribute = HierarchicalName;
                ImportBtn.Attribute = HierarchicalName;
                ExportBtn.Attribute = HierarchicalName;

                // A read-only editor disables every action regardless of the lock.
                if (this.ReadOnly)
                {
                    RemovePrimitiveBtn.Enabled = false;
                    AddAttributeBtn.Enabled = false;
                    RemoveAttributeBtn.Enabled = false;
                    ImportBtn.Enabled = false;
                    ExportBtn.Enabled = false;
                }
                else
                {
                    RemovePrimitiveBtn.Enabled = Parent.Items.Count > 0;
                    // A locked ItemList blocks add, remove and import, but export still follows
                    // the item count; locked with 3 items, only remove-primitive and export stay
                    // enabled.
                    if (LockBtn.GetLockState() == aaLockIcon.aaIconStates.State_Lock)
                    {
                        AddAttributeBtn.Enabled = false;
                        RemoveAttributeBtn.Enabled = false;
                        ImportBtn.Enabled = false;
                    }
                    else
                    {
                        AddAttributeBtn.Enabled = true;
                        RemoveAttributeBtn.Enabled = Child.Items.Count > 0;
                        ImportBtn.Enabled = true;
                    }
                    ExportBtn.Enabled = Child.Items.Count > 0;
                }

                // Read-only flags come from the model: the list attribute governs the parent and
                // the ItemList attribute the child; a null read keeps the current flag, and a
                // non-null value is cast to Boolean.
                Object ob = this.GetData(ListName, "valuereadonly");
                if (ob != null)
                {
                    Parent.ReadOnly = (Boolean)ob;
                }

                ob = this.GetData(HierarchicalName, "valuereadonly");
                if (ob != null)
                {
                    Child.ReadOnly = (Boolean)ob;
                }
            }
        }

        /// <summary>
        /// This scan group variant skips SetPrimitive when the selection matches
        /// m_CurrentPrimitiveName or is empty, unless bForceReload is set, and also enables or
        /// disables the child list.
        /// </summary>
        private void HandleParentChanged(String ListName, aaDIPrimitiveListEx Parent, aaButton RemovePrimitiveBtn,
            aaDynamicAttributeList Child, aaLabel ChildHeader, aaButton AddAttributeBtn, aaButton RemoveAttributeBtn,
            aaLockIcon LockBtn, aaButton ImportBtn, aaButton ExportBtn, bool bForceReload)
        {
            String SGName = "";
            if (Parent.SelectedItems.Count != 0)
                SGName = Parent.SelectedItems[0].Text;
            bool bReload = true;

            // With "SG1" cached, selecting "SG1" without force skips the reload, while selecting
            // "SG2" reloads and caches "SG2"; with nothing selected and force on, the child is
            // cleared and the cache becomes "".
            if ((m_CurrentPrimitiveName == SGName) || (SGName == ""))
            {
                if (!bForceReload)
                    bReload = false;
            }

            if (Parent.SelectedItems.Count == 0)
            {
                if (bReload)
                {
                    this.Cursor = Cursors.WaitCursor;

                    // The cache changes only on a reload, so later calls with the same name skip
                    // SetPrimitive.
                    m_CurrentPrimitiveName = SGName;
                    Child.SetPrimitive("");
                    ChildHeader.Text = m_sAttrGenHeader;

                    this.Cursor = Cursors.Default;
                }
                // The child list is disabled whenever nothing is selected, even when no reload ran
                // and its contents stayed.
                Child.Enabled = false;
                RemovePrimitiveBtn.Enabled = false;
                AddAttributeBtn.Enabled = false;
                RemoveAttributeBtn.Enabled = false;
                ImportBtn.Enabled = false;
                ExportBtn.Enabled = false;
            }
            else if (Parent.SelectedItems[0].Text != "")
            {
                // clicked on a valid primitive
                Child.Enabled = true;
                if (bReload)
                {
                    this.Cursor = Cursors.WaitCursor;

                    SGName = Parent.SelectedItems[0].Text;
                    // Caching the name lets repeated selection events for this group skip the
                    // reload.
                    m_CurrentPrimitiveName = SGName;
                    Child.SetPrimitive(SGName);
                    ChildHeader.Text = m_sAttrHeader + " " + SGName + ":";

                    this.Cursor = Cursors.Default;
                }

                // Bindings and button states below are recomputed on every call, whether or not a
                // reload happened.
                String HierarchicalName = SGName + ".ItemList";

                LockBtn.Attribute = HierarchicalName;
                AddAttributeBtn.Attribute = HierarchicalName;
                RemoveAttributeBtn.Attribute = HierarchicalName;
                ImportBtn.Attribute = HierarchicalName;
                ExportBtn.Attribute = HierarchicalName;

                if (this.ReadOnly)
                {
                    RemovePrimitiveBtn.Enabled = false;
                    AddAttributeBtn.Enabled = false;
                    RemoveAttributeBtn.Enabled = false;
                    ImportBtn.Enabled = false;
                    ExportBtn.Enabled = false;
                }
                else
                {
                    RemovePrimitiveBtn.Enabled = Parent.Items.Count > 0;
                    if (LockBtn.GetLockState() == aaLockIcon.aaIconStates.State_Lock)
                    {
                        AddAttributeBtn.Enabled = false;
                        RemoveAttributeBtn.Enabled = false;
                        ImportBtn.Enabled = false;
                    }
                    else
                    {
                        AddAttributeBtn.Enabled = true;
                        RemoveAttributeBtn.Enabled = Child.Items.Count > 0;
                        ImportBtn.Enabled = true;
                    }
                    ExportBtn.Enabled = Child.Items.Count > 0;
                }

                Object ob = this.GetData(ListName, "valuereadonly");
                if (ob != null)
                {
                    Parent.ReadOnly = (Boolean)ob;
                }

                ob = this.GetData(HierarchicalName, "valuereadonly");
                if (ob != null)
                {
                    Child.ReadOnly = (Boolean)ob;
                }
            }
        }

	

        /// <summary>
        /// Returns the version-independent ProgIDs of servers on the node registered under the
        /// category in Category.COM_DA_20; an empty node name queries the local machine.
        /// </summary>
        private ArrayList GetServerNames(String serverNode)
        {
            ServerList myServerList;
            ArrayList serverNames = new ArrayList();

            if (serverNode == "")
                myServerList = new ServerList();
            else
            {
                Host serverNodeHost = new Host(serverNode);
                myServerList = new ServerList(serverNodeHost);
            }

            // A null GetServer result returns an empty list without enumerating.
            if (myServerList.GetServer() != null)
            {
                Guid[] catIDs = new Guid[1];
                catIDs[0] = Category.COM_DA_20;
                IEnumGUID idEnumerator = myServerList.EnumServers(catIDs);
                UInt32 cFetch = 1;
                Guid guid;
                UInt32 cEltsFetched = 0;

                // Fetches one GUID per call; the loop ends when a call returns anything other than
                // one element, meaning the enumerator is exhausted.
                idEnumerator.RemoteNext(cFetch, out guid, out cEltsFetched);
                while (cEltsFetched == 1)
                {
                    String strVersionIndependantProgID; 
                    String strUserType; 
                    myServerList.GetClassDetails(guid, out strVersionIndependantProgID, out strUserType);
                    serverNames.Add(strVersionIndependantProgID);

                    idEnumerator.RemoteNext(cFetch, out guid, out cEltsFetched);
                }
                myServerList.Release();
            }
            return serverNames;
        }

        private void serverNameComboBox_DropDown(object sender, EventArgs e)
        {
            try
            {
                // DataSource must be cleared before Items.Clear, because Windows Forms refuses to
                // change Items while the box is data-bound.
                this.serverNameComboBox.DataSource = null;
                this.serverNameComboBox.Items.Clear();
                Cursor.Current = Cursors.WaitCursor;
                // Enumeration runs on every drop-down, so the list follows whatever node is
                // currently typed.
                ArrayList serverNames = GetServerNames(this.serverNodeTextBox.Text);
                // An empty result leaves the box unbound and empty.
                if (serverNames.Count > 0)
                {
                    this.serverNameComboBox.DataSource = serverNames;
                }
                Cursor.Current = Cursors.Default;
            }
            catch (COMException comExc)
            {
                Cursor.Current = Cursors.Default;
                // unchecked lets the HRESULT literal, which is above Int32.MaxValue, become the
                // negative int that ErrorCode holds.
                if (comExc.ErrorCode == unchecked((Int32)0x800706ba))//RPC_S_SERVER_UNAVAILABLE
                {
                    LogInfo("The server node " + this.serverNodeTextBox.Text + " is unavailable for OPCEnum.");
                }
                else if (comExc.ErrorCode == unchecked((Int32)0x80040154))//REGDB_E_CLASSNOTREG
                {
                    LogInfo("OPCEnum cannot be located on server node " + this.serverNodeTextBox.Text + ".  It is required that OPCEnum be registered for browsing OPC servers.");
                }
                else
                {
                    // Other COM failures are logged with their code in hex, so ErrorCode 255
                    // prints as 0xFF; one specific message text is replaced by wording that names
                    // the node.
                    String sMsg = comExc.Message;
                    if (sMsg == "Create instance failed")
                        sMsg = "Failed to create instance of OPCEnum on server node " + this.serverNodeTextBox.Text;
                    LogInfo(sMsg + ": " + string.Format("0x{0,0:X}", comExc.ErrorCode));   
                }
            }
            catch (System.Exception ex)
            {
                // Any other exception resets the cursor and is logged, so the drop-down still
                // opens.
                Cursor.Current = Cursors.Default;
                LogException(ex);
            }
        }
       

        private void serverNodeBrowseButton_Click(object sender, EventArgs e)
        {
            aaComputerBrowserControl cb = new aaComputerBrowserControl();
            // An empty result keeps whatever node is already typed.
            String sHostName = cb.GetComputer(this);

            if (sHostName != "")
            {
                this.serverNodeTextBox.Text = sHostName;
            }
        }
       
        #endregion
    }
}
