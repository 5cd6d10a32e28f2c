/*
 * Edits the table definition of a SQL data object: listBox1 holds one row per column, and
 * SQLColumns holds extra per-column info, such as nullability, keyed by column name.
 * SQLObjectEditor_EditorLoaded parses the XML stored in aaTextHidden into both stores. It also
 * keeps that XML unchanged in xmlDocOrig. Save_XML rebuilds the XML from the list and the server,
 * database and table fields, and adds DB_CHANGE or TABLE_CHANGE elements when those names differ
 * from the loaded ones. Most handlers finish by calling Save_XML, EnableDisableButtons or both;
 * EnableDisableButtons derives every control's enabled state from the connection fields, the
 * selection and the lock icons. The remaining helpers build T-SQL text that lists tables or views,
 * calls a catalog procedure or selects the top rows, escaping quotes in literals and closing
 * brackets in identifiers.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using ArchestraEditorFramework;
using System.Data.SqlClient;
using System.Text;
using System.Runtime;
using System.Drawing.Text;
using System.Diagnostics;
using System.Net.NetworkInformation;
using System.Net.Security;
using System.Collections.Generic;
using System.Security.Principal;
using SqlDataCommon;

namespace SQLDataEditor
{
	public abstract partial class SQLDataEditor : aaBaseEditorForm
	{
        /// <summary>
        /// Adds a column named NewColumnN to the list and to SQLColumns, selects it, and saves the
        /// XML at once, so the stored definition always matches the list.
        /// </summary>
        private void buttonAdd_Click(object sender, System.EventArgs e)
		{
            string newEntryName;
            int suffix = 1;
            bool foundIt;
            int i;
            // Finds the lowest unused suffix. Names are compared case-insensitively, so if
            // NewColumn1 and newcolumn2 exist, suffix goes 1 -> 2 -> 3 and the new column is
            // NewColumn3.
            do
            {
                newEntryName = "NewColumn" + suffix;
                foundIt = false;
                for (i = 0; i < listBox1.Items.Count; i++)
                {
                    //only compare against the name!!! 
                    if (listBox1.Items[i].SubItems[0].Text.ToLower() == newEntryName.ToLower())
                    {
                        foundIt = true;
                        break;
                    }
                }
                if (foundIt) suffix++;
            } while (foundIt);

            // Clears the current selection first, so the new row ends up as the only selected row
            // and the single-selection edit logic applies to it.
            if (listBox1.SelectedItems.Count > 0) listBox1.SelectedItems[0].Selected = false;

            // The subitem order set here (name, Type, Tag, Access, Unique, Visible) is read back
            // by index in Save_XML and listBox1_SelectedIndexChanged, so it must not change.
            ListViewItem item = new ListViewItem(newEntryName);
            item.Name = newEntryName;
            item.SubItems.Add(comboTypes.Items[0].ToString()).Name = "Type";
            item.SubItems.Add("---").Name = "Tag";
            // The third runtime-access choice is the default for new columns; Unique and Visible
            // are stored as Boolean.ToString text ("False"/"True") and compared against
            // true.ToString() elsewhere.
            item.SubItems.Add(comboBoxRuntimeAccess.Items[2].ToString()).Name = "Access";
            item.SubItems.Add(false.ToString()).Name = "Unique";
            item.SubItems.Add(true.ToString()).Name = "Visible";
            listBox1.Items.Add(item);
            // Columns added by hand are marked nullable, so Save_XML writes nullable="1" for them
            // and deleting them later shows only the plain confirmation.
            SQLColumnExtraInfo sqlColExtra = new SQLColumnExtraInfo();
            sqlColExtra.Nullable = true;
            SQLColumns.Add(newEntryName, sqlColExtra);
            // Selecting the item raises the list's SelectedIndexChanged event, which loads the new
            // row's values into the edit fields.
            item.Selected = true;

			// Keeps the identity column name in the query-column choices when it is set and not
			// already listed.
			if (this.textBoxIdenityColumn.Text != "" && !cbQueryColumn.Items.Contains(this.textBoxIdenityColumn.Text)) cbQueryColumn.Items.Add(this.textBoxIdenityColumn.Text);
            Save_XML();
            EnableDisableButtons();
		}

        /// <summary>
        /// Fills the editor from the stored object data once it loads: it localizes the headers,
        /// rebuilds the column list from the XML, restores the query column, credentials and names,
        /// and then sets the enabled states. The BEO:InhibitDirtySet flag is set to true at the
        /// start and back to false at the end, so it covers all of this filling.
        /// </summary>
        private void SQLObjectEditor_EditorLoaded(object sender, System.EventArgs e)
        {
            SetData("BEO:InhibitDirtySet", true);

            m_isTemplate = Convert.ToBoolean(GetData("_IsTemplate"));
			// Captured before any control is filled, so it can be written back into
			// comboBoxTableName at the end when the view option is checked.
			string saveTableName = this.aasTableName.Text;

			// Templates cannot use the diagnostics options, so those controls are disabled.
			if (m_isTemplate == true)
			{
                aaEnableDCMDiagnostics.Enabled = false;
                this.aaQueryPeriodLabel.Enabled = false;
                this.aaDCMDiagnosticsQueryPeriod.Enabled = false;
			}

            // xmlDoc is rebuilt on each Save_XML call. xmlDocOrig keeps the XML as loaded, so
            // renames can be detected against it.
            xmlDoc = new XmlDocument();
            xmlDocOrig = new XmlDocument();

            // Clears the inner text control of the tag box; listBox1_SelectedIndexChanged fills
            // the same child control later.
            this.textTag.Controls[1].Text = "";

            buttonConnect.Text = Convert.ToString(GetLocalizedText("sTestConnection", this.Dictionary));

            columnHeaderName.Text = Convert.ToString(GetLocalizedText("sColumnName", this.Dictionary));
            columnHeaderType.Text = Convert.ToString(GetLocalizedText("sColumnType", this.Dictionary));
            columnHeaderAttribute.Text = Convert.ToString(GetLocalizedText("sAttribute", this.Dictionary));
            columnHeaderUnique.Text = Convert.ToString(GetLocalizedText("sColumnUnique", this.Dictionary));
            columnHeaderVisible.Text = Convert.ToString(GetLocalizedText("sColumnVisible", this.Dictionary));

			// pull in the column definitions stored as XML in aaTextHidden
            if (this.aaTextHidden.Text != "")
            {
				xmlDocOrig.LoadXml(this.aaTextHidden.Text);
				xmlDoc.LoadXml(this.aaTextHidden.Text);

                // Each FIELD element under the TABLE root becomes one list row, in document order.
                XmlNodeList nodeList = xmlDocOrig.SelectNodes("TABLE/FIELD");

                for (int i = 0; i < nodeList.Count; i++)
                {
                    XmlNode node = nodeList.Item(i);
                    // A missing required attribute (fieldname, fieldtype, tag, primary, display)
                    // makes GetNamedItem return null, so InnerText throws before the row is added.
                    // A non-numeric access value also throws. The catch logs the error and
                    // continues with the next field, so one bad field does not stop the load.
                    try
                    {
                        String columnName = node.Attributes.GetNamedItem("fieldname").InnerText;
                        ListViewItem item = new ListViewItem(columnName);
                        item.Name = columnName;
                        item.SubItems.Add(node.Attributes.GetNamedItem("fieldtype").InnerText).Name = "Type";
                        item.SubItems.Add(node.Attributes.GetNamedItem("tag").InnerText).Name = "Tag";
                        // When the access attribute is missing, ReadWrite is used. Its integer
                        // value is used directly as an index into comboBoxRuntimeAccess, so the
                        // combo order must match RuntimeAccessMode.
                        RuntimeAccessMode accessMode = (node.Attributes.GetNamedItem("access") == null) ? RuntimeAccessMode.ReadWrite : (RuntimeAccessMode)(int.Parse(node.Attributes.GetNamedItem("access").Value));
                        // The parsed access value is used as an index, so a value outside the
                        // combo's range throws and the catch skips the field.
                        item.SubItems.Add(this.comboBoxRuntimeAccess.Items[(int)accessMode].ToString()).Name = "Access";
                        // Only the text "1" means true, so "0", "yes" or an empty value all load
                        // as False.
                        item.SubItems.Add((node.Attributes.GetNamedItem("primary").InnerText == "1").ToString()).Name = "Unique";
                        item.SubItems.Add((node.Attributes.GetNamedItem("display").InnerText == "1").ToString()).Name = "Visible";
                        listBox1.Items.Add(item);
                        //if SQLColumns doesn't have an extra info object for this column, create one.
                        SQLColumnExtraInfo sqlColExtra;
                        // An existing entry is reused, which keeps any other info already held for
                        // that name; only Nullable is overwritten below.
                        if (!SQLColumns.TryGetValue(columnName, out sqlColExtra))
                        {
                            sqlColExtra = new SQLColumnExtraInfo();
                            SQLColumns.Add(columnName, sqlColExtra);
                        }
                        // A missing nullable attribute is treated as nullable, matching how
                        // Save_XML treats columns that have no entry.
                        sqlColExtra.Nullable = ((node.Attributes.GetNamedItem("nullable") == null) || (node.Attributes.GetNamedItem("nullable").InnerText == "1"));
                    }
                    catch (Exception ex)
                    {
                        Logger.LogError("EditorLoaded: Error While Inserting Item : " + ex.Message + " " + ex.StackTrace);
                    }
                }
            }

            // Saved first, because cbQueryColumn_DropDown clears the combo text, and that change
            // is passed on to aaTextBoxQueryColumn. The value is selected again only if it is
            // still one of the column names.
            string storedQueryColumn = this.aaTextBoxQueryColumn.Text;
            cbQueryColumn_DropDown(this, e);
            if (cbQueryColumn.Items.Contains(storedQueryColumn))
            { 
                cbQueryColumn.SelectedIndex = cbQueryColumn.Items.IndexOf(storedQueryColumn);
            }

            comboBoxDatabase.Text = this.aasDataBase.Text;
            comboBoxTableName.Text = this.aasTableName.Text;
            tbDomain.Text = this.aasDomain.Text;
            tbUserName.Text = this.aasUsername.Text;
            var rpc = new RandomPermutationCipher();
            // The password is stored encrypted. It is decrypted here for display, and
            // SQLDataEditor_Applied encrypts the typed value back with the same cipher.
            tbPassword.Text = rpc.DecryptString(this.aasPassword.Text);
            if (aaUseDatabaseView.Checked)
            {
                aasTableNamePrompt.Text = GetLocalizedText("aasViewNamePrompt", this.Dictionary).ToString();
            }
            else
            {
                aasTableNamePrompt.Text = GetLocalizedText("aasTableNamePrompt", this.Dictionary).ToString();
            }

            EnableDisableButtons();

            // In view mode, the database and the table name captured at the start are written back
            // after the enabled states have been updated.
            if (aaUseDatabaseView.Checked)
            {
                comboBoxDatabase.Text = this.aasDataBase.Text;
                comboBoxTableName.Text = saveTableName;
            }
            // From here on, checkQueryString_CheckedChanged is allowed to clear the stored query
            // values; during loading it leaves them alone.
            editorLoadedComplete = true;
            SetData("BEO:InhibitDirtySet", false);
        }

		/// <summary>
		/// Deletes the selected column after confirmation. It needs exactly one selected row, which
		/// EnableDisableButtons ensures by enabling the Delete button only in that case;
		/// SelectedItems[0] throws otherwise.
		/// </summary>
		private void buttonDelete_Click(object sender, System.EventArgs e)
		{
            DialogResult result;
            System.Windows.Forms.ListView.SelectedIndexCollection themIndexes = listBox1.SelectedIndices;
            string columnName = listBox1.SelectedItems[0].Text;
            // Columns that were last read from the server as non-nullable get the longer warning.
            // Columns with no SQLColumns entry get the plain prompt.
            if ((SQLColumns.ContainsKey(columnName) == true) && (SQLColumns[columnName].Nullable == false))
            {
                result = System.Windows.Forms.MessageBox.Show("When this column's description was last retrieved from SQL Server, the column could not contain NULLS.  " +
                    Environment.NewLine +
                    Environment.NewLine +
                    "If you remove this type of column from the table definition, Insert and Update commands will only function properly if a SQL Server Default constraint or a \"Create\" trigger is specified to provide a valid value." +
                    Environment.NewLine +
                    Environment.NewLine +
                    "Are you sure you want to delete this column?",
                    "Deletion of a non-Nullable Column", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning);
            }
            else
            {
                result = System.Windows.Forms.MessageBox.Show("Are you sure you want to delete this column?", "Confirm Delete", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning);
            }
            if (result == System.Windows.Forms.DialogResult.Yes)
            {
                // Removes the row by the index captured before the dialog, then drops its extra
                // info so Save_XML no longer sees it.
                listBox1.Items.RemoveAt(themIndexes[0]);
                SQLColumns.Remove(columnName);
                // DisableRefreshRow is raised while the edit fields are cleared and lowered
                // afterwards, the same pattern listBox1_SelectedIndexChanged uses around its field
                // updates.
                DisableRefreshRow = true;
                TextBoxColumnName.Text = "";
                comboTypes.SelectedItem = null;
                this.textTag.Text = "";
                DisableRefreshRow = false;
                Save_XML();
                // Selects the first remaining row, if any, so the edit fields show a real column
                // and not the cleared values.
                if (listBox1.Items.Count > 0)
                {
                    listBox1.Items[0].Selected = true;
                }
                EnableDisableButtons();
            }
            // Don't give "Delete" ownership of the next delete operation
            buttonDelete.Select();
        }

        /// <summary>
        /// Loads the selected row into the edit fields. This happens only when exactly one row is
        /// selected; with none or several, only the enabled states are refreshed.
        /// </summary>
        private void listBox1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            System.Windows.Forms.ListView.SelectedIndexCollection themIndexes = listBox1.SelectedIndices;

            EnableDisableButtons();

            if (themIndexes.Count == 1)
            {
                DisableRefreshRow = true;
                TextBoxColumnName.Text = listBox1.Items[themIndexes[0]].SubItems[0].Text;
                // Columns mapped to "Not Supported" by ConvertDbTypeToListType show an empty type
                // combo instead of that text.
                if (listBox1.Items[themIndexes[0]].SubItems[1].Text == "Not Supported")
                {
                    comboTypes.Text = null;
                }
                else
                {
                    comboTypes.Text = listBox1.Items[themIndexes[0]].SubItems[1].Text;
                }

                this.textTag.Controls[1].Text = listBox1.Items[themIndexes[0]].SubItems[2].Text;
                comboBoxRuntimeAccess.Text = listBox1.Items[themIndexes[0]].SubItems[3].Text;
                // The row stores Boolean text, so only an exact "True" checks the box.
                this.checkUniqueKey.Checked = (listBox1.Items[themIndexes[0]].SubItems[4].Text == true.ToString() ? true : false);
                this.checkDisplayDatasheet.Checked = (listBox1.Items[themIndexes[0]].SubItems[5].Text == true.ToString() ? true : false);
                DisableRefreshRow = false;
                // Called once after the flag is lowered, so all fields of the row are handled
                // together.
                RefreshRow(this, null);
            }
        }

		/// <summary>
		/// Rebuilds the whole XML definition from scratch on each call and stores it in
		/// aaTextHidden, which SQLObjectEditor_EditorLoaded parses on the next load.
		/// </summary>
		private void Save_XML()
		{

            StringWriter sw = new StringWriter();

            xmlDoc.LoadXml("<TABLE servername='' database='' tablename='' need_ident='' />");
            // need_ident is "0" when bIdentityExist is set and "1" otherwise.
            xmlDoc.DocumentElement.Attributes.GetNamedItem("need_ident").Value = bIdentityExist ? ("0") : ("1");

			// The original names come from the XML as loaded. If nothing was loaded they stay
			// empty and no change elements are written.
			XmlNode nodeOrig = xmlDocOrig.SelectSingleNode("TABLE");
			string origTableName = "";
			string origDatabase = "";
            if (nodeOrig != null)
            {
                origTableName = nodeOrig.Attributes.GetNamedItem("tablename").Value;
                origDatabase = nodeOrig.Attributes.GetNamedItem("database").Value;
            }

            if (this.aasServerName.Text != "")
                xmlDoc.DocumentElement.SetAttribute("servername", this.aasServerName.Text);

            if (this.aasDataBase.Text != "")
            {
                xmlDoc.DocumentElement.SetAttribute("database", this.aasDataBase.Text);
                // Example: if the database was loaded as SalesA and is now SalesB, a DB_CHANGE
                // element with name_to="SalesB" and name_from="SalesA" is appended. Because
                // xmlDocOrig is not updated, this element is written on every save until the next
                // load.
                if (origDatabase != "" && origDatabase != this.aasDataBase.Text)
                {
                    XmlElement nodeDatabaseChange = xmlDoc.CreateElement("DB_CHANGE");
                    nodeDatabaseChange.SetAttribute("name_to", this.aasDataBase.Text);
                    nodeDatabaseChange.SetAttribute("name_from", origDatabase);
                    try
                    {
                        xmlDoc.DocumentElement.AppendChild(nodeDatabaseChange);
                    }
                    catch (ArgumentException)
                    {
                        MessageBox.Show("DATABASE: ArgumentException");
                    }
                    catch (InvalidOperationException)
                    {
                        MessageBox.Show("DATABASE: InvalidOperationException");
                    }
                }
            }

            if (this.aasTableName.Text != "")
            {
                xmlDoc.DocumentElement.SetAttribute("tablename", this.aasTableName.Text);
                // Same rule as for the database: a TABLE_CHANGE element is written only when there
                // was an original name and it differs from the current one.
                if (origTableName != "" && origTableName != this.aasTableName.Text)
                {
                    XmlElement nodeTableChange = xmlDoc.CreateElement("TABLE_CHANGE");
                    nodeTableChange.SetAttribute("name_to", this.aasTableName.Text);
                    nodeTableChange.SetAttribute("name_from", origTableName);
                    try
                    {
                        xmlDoc.DocumentElement.AppendChild(nodeTableChange);
                    }
                    catch (ArgumentException)
                    {
                        MessageBox.Show("TABLE: ArgumentException");
                    }
                    catch (InvalidOperationException)
                    {
                        MessageBox.Show("TABLE: InvalidOperationException");
                    }
                }
            }

            // One FIELD element per row, in list order. The id attribute is the row position, so
            // deleting or adding rows renumbers the later fields.
            for(int i = 0; i < listBox1.Items.Count; i++)
			{
                string columnName = listBox1.Items[i].SubItems[0].Text;
                XmlElement nodeField = xmlDoc.CreateElement("FIELD");
                nodeField.SetAttribute("fieldname", columnName);
                nodeField.SetAttribute("fieldtype", listBox1.Items[i].SubItems[1].Text);
                nodeField.SetAttribute("tag", listBox1.Items[i].SubItems[2].Text);
                nodeField.SetAttribute("primary", listBox1.Items[i].SubItems[4].Text == true.ToString() ? "1" : "0");
                // Access is saved as the index of the first combo item that starts with the row's
                // text, matched case-insensitively. FindString returns -1 when no item matches,
                // and the loader uses this number as a combo index.
                nodeField.SetAttribute("access", comboBoxRuntimeAccess.FindString(listBox1.Items[i].SubItems[3].Text).ToString());
                nodeField.SetAttribute("display", listBox1.Items[i].SubItems[5].Text == true.ToString() ? "1" : "0");
                nodeField.SetAttribute("id", "" + i);
                // Columns without an SQLColumns entry are written as nullable.
                bool fieldNullable = !SQLColumns.ContainsKey(columnName) || SQLColumns[columnName].Nullable;
                nodeField.SetAttribute("nullable", fieldNullable ? "1" : "0");
                try
                {
                    xmlDoc.DocumentElement.AppendChild(nodeField);
                }
                catch (ArgumentException)
                {
                    MessageBox.Show("FIELD: ArgumentException");
                }
                catch (InvalidOperationException)
                {
                    MessageBox.Show("FIELD: InvalidOperationException");
                }
            }

            xmlDoc.Save(sw);
            this.aaTextHidden.Text = sw.GetStringBuilder().ToString();
		}

        /// <summary>
        /// Returns false after showing a message for the first problem found: any ';' is checked
        /// first, then any "--". For example, "a=1; x" fails on the semicolon.
        /// </summary>
        private bool CheckRefreshInvalidChars(String strChar)
		{
			bool retVal = true;
			int index = strChar.IndexOfAny(";".ToCharArray());
			if (index != -1)
			{
                System.Windows.Forms.MessageBox.Show("Error: Filter cannot contain the character ';'");
				return false;
			}
			index = strChar.IndexOf("--");
			if (index != -1)
			{
                System.Windows.Forms.MessageBox.Show("Error: Filter cannot contain the expression '--'");
				return false;
			}
			return retVal;
		}

		/// <summary>
		/// Checks textFilter for ';' and "--" only outside quoted string constants. Example: "name
		/// = 'a;b' and x=1" finds the quote at 7, checks "name = ", finds the closing quote at 11,
		/// then checks " and x=1", so it passes. The semicolon inside the quotes is ignored.
		/// </summary>
		private bool CheckRefreshString()
		{
			bool retVal = true;

			string partToCheck = this.textFilter.Text;
			
			int index = partToCheck.IndexOfAny("'\"".ToCharArray());
			if (index == -1)
			{
				retVal = CheckRefreshInvalidChars(partToCheck);
			}
			else
			{
				// Text before the first quote is checked on its own; a failure here shows two
				// messages, the specific one and this one.
				string firstPart = partToCheck.Substring(0, index);
				if ( ! CheckRefreshInvalidChars(firstPart)) 
				{
					System.Windows.Forms.MessageBox.Show("Error: Invalid character(s) before first string");
					return false;
				}
				// Only the same quote character closes the string, so 'abc" is not a constant.
				// Characters inside quotes are never checked.
				int index2 = partToCheck.IndexOf(partToCheck[index], index+1);
				if (index2 == -1)
				{
					System.Windows.Forms.MessageBox.Show("Error: Invalid string constant");
					return false;
				}
				// Continues with the text after the closing quote; this remainder is scanned again
				// for the next quoted constant.
				partToCheck = partToCheck.Substring(index2 + 1);
				index2 = partToCheck.IndexOfAny("'\"".ToCharArray());

				// Each pass checks the text before the next opening quote, then finds the matching
				// quote of the same kind and skips past it. An unclosed quote, such as "x = 'abc",
				// fails as an invalid string constant.
				while (index2 != -1)
				{
					firstPart = partToCheck.Substring(0, index2);
					if ( ! CheckRefreshInvalidChars(firstPart))
					{
						return false;
					}
					else
					{
						index2 = partToCheck.IndexOf(partToCheck[index2], index2 + 1);
						if (index2 == -1)
						{
							System.Windows.Forms.MessageBox.Show("Error: Invalid string constant");
							return false;
						}
						else
						{
							partToCheck = partToCheck.Substring(index2 + 1);
							index2 = partToCheck.IndexOfAny("'\"".ToCharArray());
						}
					}
				}
				// The text after the last closing quote still has to pass the character checks.
				if ( ! CheckRefreshInvalidChars(partToCheck))
				{
					return false;
				}
			}

			// retVal changes only in the branch with no quotes. A filter with quotes reaches this
			// line only after every check has passed, so it returns true.
			return retVal;
		}		
		
		private void buttonRefresh_Click(object sender, System.EventArgs e)
		{
            FillDataList();
		}

        private void listDataView_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            EnableDisableButtons();

        }

        private void buttonConnect_Click(object sender, System.EventArgs e)
        {
            TestConnection();
        }

        private void buttonServerNodeBrowse_Click(object sender, System.EventArgs e)
        {
            aaComputerBrowserControl computerBrowser = new aaComputerBrowserControl();
            // An empty result means nothing was chosen, and the current server name is kept.
            string node = computerBrowser.GetComputer(this);
            if (node != "")
            {
                this.aasServerName.Text = node;
            }
        }

        /// <summary>
        /// Reloads the column definitions from the database. Confirmation is asked only when
        /// columns already exist, and the default answer is No. Afterwards the first row is
        /// selected and the XML is saved.
        /// </summary>
        private void buttonFillFromDB_Click(object sender, System.EventArgs e)
        {
            if (this.listBox1.Items.Count != 0)
            {
                DialogResult result = System.Windows.Forms.MessageBox.Show("About to load column information for '" + aasTableName.Text + "'.  Existing information (e.g. Assigned Attributes) for loaded columns will be preserved when appropriate.  Do you want to continue?", "Modifying Table/View Definition", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button2);
                if (result == System.Windows.Forms.DialogResult.No)
                {
                    return;
                }
            }
            FillTableDefinitionList();
            EnableDisableButtons();

            if (listBox1.Items.Count > 0)
            {
                listBox1.Items[0].Selected = true;
            }
            Save_XML();
        }

        private void checkQueryString_CheckedChanged(object sender, System.EventArgs e)
        {
            // The values are cleared only after loading has finished, so the initial check-state
            // change cannot wipe the stored query values. A value whose lock is forced on is kept.
            if (editorLoadedComplete)
            {
                if (aaLockIconQueryIcon.GetLockState() != AALockIcon.LOCK_FORCED_ON)
                {
                    SetData("QueryColumnName", "");
                    this.cbQueryColumn.Text = "";
                    this.cbQueryColumn.SelectedIndex = -1;
                }
                if (aaLockIconQueryValue.GetLockState() != AALockIcon.LOCK_FORCED_ON)
                {
                    SetData("QueryColumnValue", "");
                }
            }
            EnableDisableButtons();
        }

        private void cbQueryColumn_SelectedIndexChanged(object sender, EventArgs e)
        {
			this.aaTextBoxQueryColumn.Text = this.cbQueryColumn.Text;
        }

        /// <summary>
        /// Rebuilds the choices from the current column names each time the list opens, so renamed,
        /// added or deleted columns show up.
        /// </summary>
        private void cbQueryColumn_DropDown(object sender, EventArgs e)
        {
            //this triggers cbQueryColumn_SelectedIndexChanged, updating the aa component
            cbQueryColumn.Items.Clear();
            this.cbQueryColumn.Text = "";
            foreach (ListViewItem item in listBox1.Items)
            {
                cbQueryColumn.Items.Add(item.SubItems[0].Text);
            }
        }

        private void aasDataBaseLock_Click(object sender, System.EventArgs e)
        {
            EnableDisableButtons();
        }

        /// <summary>
        /// Copies the table-name lock onto the view-option lock: state 2 gives 2, any other state
        /// gives 1. A view lock that is forced on is left unchanged.
        /// </summary>
        private void aasTableNameLock_Click(object sender, System.EventArgs e)
        {
			if (this.aasTableNameLock.GetLockState() == 2)	
			{
				if (this.aaUseDatabaseViewLock.GetLockState() != AALockIcon.LOCK_FORCED_ON)
				{
					this.aaUseDatabaseViewLock.SetLockState(2);
				}
			}
			else
			{
				if (this.aaUseDatabaseViewLock.GetLockState() != AALockIcon.LOCK_FORCED_ON)
				{
					this.aaUseDatabaseViewLock.SetLockState(1);
				}
			}
            EnableDisableButtons();
        }

        /// <summary>
        /// Works in one direction only: state 2 on the view lock sets 2 on the table-name lock, and
        /// other states change nothing there.
        /// </summary>
        private void aaUseDatabaseViewLock_Click(object sender, System.EventArgs e)
        {
			if (this.aaUseDatabaseViewLock.GetLockState() == 2)	
			{
				if (this.aasTableNameLock.GetLockState() != 2)
				{
					this.aasTableNameLock.SetLockState(2);
				}

			}
            EnableDisableButtons();
        }

        /// <summary>
        /// Maps an ODBC column type to one of the editor's type names. Any type not listed returns
        /// "Not Supported", which the selection handler shows as an empty type combo.
        /// </summary>
        private string ConvertDbTypeToListType(OdbcType dataType)
        {
            switch (dataType)
            {
                case OdbcType.TinyInt:
                case OdbcType.Int:
                case OdbcType.SmallInt:
                    return "Integer";
                case OdbcType.Bit:
                    return "Boolean";
                case OdbcType.UID:
                case OdbcType.NVarChar:
                case OdbcType.NChar:
                case OdbcType.Char:
                case OdbcType.VarChar:
                    return "String";
                case OdbcType.NText:	//Extended string
                case OdbcType.LongVarChar:
                    return "BigString";
                case OdbcType.Decimal:
                case OdbcType.Float:
                case OdbcType.Real:
               return "Float";
                case OdbcType.Time:
                case OdbcType.DateTime:
                    return "DateTime";
                default:
                    return "Not Supported";
            }
        }

        private void MainTabControl_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        private void rbAuthSQL_CheckedChanged(object sender, System.EventArgs e)
        {
			// The indices 0, 1 and 2 set by these radio handlers match the cases of the switch in
			// EnableDisableButtons.
			this.cbAuthMode.SelectedIndex = 2;
			EnableDisableButtons();
        }

        private void rbAuthAchestrA_CheckedChanged(object sender, System.EventArgs e)
        {
			this.cbAuthMode.SelectedIndex = 0;
			EnableDisableButtons();
        }

        private void rbAuthWindows_CheckedChanged(object sender, System.EventArgs e)
        {
			this.cbAuthMode.SelectedIndex = 1;
			EnableDisableButtons();
        }

        private void cbAuthMode_SelectedIndexChanged(object sender, System.EventArgs e)
        {
			EnableDisableButtons();
        }

        private void cbDBReadOnly_CheckedChanged(object sender, System.EventArgs e)
        {
            EnableDisableButtons();
        }

        /// <summary>
        /// Switches the prompt and the definition label between table and view wording. It also
        /// empties the name combo and its choices, since names of the other kind no longer apply.
        /// </summary>
        private void aaUseDatabaseView_CheckedChanged(object sender, System.EventArgs e)
        {
            if (aaUseDatabaseView.Checked)
            {
                //because the check box is free standing they'll wait to use the spot holder until they need to (like, right now)
                aasTableNamePrompt.Text = GetLocalizedText("aasViewNamePrompt", this.Dictionary).ToString();
                labelTableDef.Text = GetLocalizedText("sViewDef", this.Dictionary).ToString();
            }
            else
            {
                aasTableNamePrompt.Text = GetLocalizedText("aasTableNamePrompt", this.Dictionary).ToString();
                labelTableDef.Text = GetLocalizedText("sTableDef", this.Dictionary).ToString();
            }
            comboBoxTableName.Text = "";
            comboBoxTableName.Items.Clear();

        }

        private void SQLDataEditor_Applied(object sender, EventArgs e)
        {
			// Saves the XML first; the credential fields below are copied only when they still
			// have focus and were edited.
			Save_XML();

            // The Applied event is fired AFTER the internal code of the AA objects seems
            // to have used the text boxes, so save the last-typed-in data from the choice
            // fields ONLY if they have been modified and have the focue

            if (this.tbDomain.Focused && this.tbDomain.Modified)
            {
                this.aasDomain.Text = this.tbDomain.Text;
            }

            if (this.tbUserName.Focused && this.tbUserName.Modified)
            {
                this.aasUsername.Text = this.tbUserName.Text;
            }

            if (this.tbPassword.Focused && this.tbPassword.Modified)
            {
                // Stored in encrypted form, which SQLObjectEditor_EditorLoaded decrypts for
                // display.
                this.aasPassword.Text = new RandomPermutationCipher().EncryptString(this.tbPassword.Text);
            }
        }

        /// <summary>
        /// This method manages the enabled state of the buttons and fields
        /// within the editor.  As the enabled/disabled state of certain fields
        /// is inter-dependent, this method should be used in lieu of setting
        /// individual control's Enabled property.
        /// There are three types of logic performed in this method:
        ///     1)  Some controls are enabled only if the authentication
        ///         fields, the server name, the database and the table name
        ///         have been defined.  Thus, it checks for these fields
        ///     2)  Many control states are controlled by various ValueLock
        ///         controls.  These values must be checked before enabling
        ///         a given control, and also allow Selectively Dynamic and
        ///         Dynamic values to work properly
        ///     3)  Additional logic may, at times, be necessary.  Such
        ///         logic is implemented here as well.
        /// </summary>
        private void EnableDisableButtons()
        {
            // The LogonLevel values form a chain in which each level needs the one before it.
            // Example: credentials and server set, database empty -> Level2 true, Level3 false, so
            // the database combo can be enabled but the table combo, the view option and Fill stay
            // disabled.
            bool authFieldsDefined = areAuthenticationFieldsDefined();
            bool servernameDefined = (this.aasServerName.Text != "");
            bool dbDefined = (this.aasDataBase.Text != "");
            bool tablenameDefined = (this.aasTableName.Text != "");
			bool LogonLevel1 = (authFieldsDefined);
			bool LogonLevel2 = (LogonLevel1 && servernameDefined);
			bool LogonLevel3 = (LogonLevel2 && dbDefined);
			bool LogonLevel4 = (LogonLevel3 && tablenameDefined);

            // Refreshing data also needs at least one column in the definition.
            bool refreshValid = (LogonLevel4 && (listBox1.Items.Count != 0));
            // Despite its name, this value is true when checkQueryString is unchecked, and it
            // enables the runtime query group.
            bool runTimeFilterChecked = ! this.checkQueryString.Checked;
            // Editing the definition needs the definition lock not forced on and the editor not
            // read-only.
            bool tableDefLockOff = ((aaTableDefLockIcon.GetLockState() != AALockIcon.LOCK_FORCED_ON) && ! this.ReadOnly);
			bool anyItemSelected = (listBox1.SelectedIndices.Count == 1);

            cbAuthMode.Enabled = ! (this.aaLockIcon2.GetLockState() == AALockIcon.LOCK_FORCED_ON);
			// A SelectedIndex outside 0-2 (for example -1) matches no case and leaves the three
			// credential boxes as they were.
			switch (this.cbAuthMode.SelectedIndex)
			{
				case 0: // ArchestrA authentication
					tbDomain.Enabled = false;
					tbUserName.Enabled = false;
					tbPassword.Enabled = false;
					break;
				case 1: // Windows authentication
					tbDomain.Enabled = ! (this.aaDomainLockIcon.GetLockState() == AALockIcon.LOCK_FORCED_ON);
					tbUserName.Enabled = ! (this.aasUserNameLock.GetLockState() == AALockIcon.LOCK_FORCED_ON);
					tbPassword.Enabled = ! (this.aasPasswordLock.GetLockState() == AALockIcon.LOCK_FORCED_ON);
					break;
				case 2: // SQL Server authentication
					tbDomain.Enabled = false;
					tbUserName.Enabled = ! (this.aasUserNameLock.GetLockState() == AALockIcon.LOCK_FORCED_ON);
					tbPassword.Enabled = ! (this.aasPasswordLock.GetLockState() == AALockIcon.LOCK_FORCED_ON);
					break;
			}

            aasServerName.Enabled = LogonLevel1 && ! (this.aasServerNameLock.GetLockState() == AALockIcon.LOCK_FORCED_ON);
            buttonServerNodeBrowse.Enabled = LogonLevel1 && ! (this.aasServerNameLock.GetLockState() == AALockIcon.LOCK_FORCED_ON);

            buttonConnect.Enabled = authFieldsDefined && servernameDefined;
            comboBoxDatabase.Enabled = LogonLevel2 && ! (this.aasDataBaseLock.GetLockState() == AALockIcon.LOCK_FORCED_ON);
            aaUseDatabaseView.Enabled = LogonLevel3 && !(this.aaUseDatabaseViewLock.GetLockState() == AALockIcon.LOCK_FORCED_ON);
            comboBoxTableName.Enabled = LogonLevel3 && ! (this.aasTableNameLock.GetLockState() == AALockIcon.LOCK_FORCED_ON);
            cbDBReadOnly.Enabled = LogonLevel3 && ! (this.aaDBReadOnlyLock.GetLockState() == AALockIcon.LOCK_FORCED_ON);
            this.buttonFillFromDB.Enabled = tableDefLockOff && LogonLevel4 && ! this.ReadOnly;

			this.aaLabel1.Enabled = this.TextBoxColumnName.Enabled = tableDefLockOff && anyItemSelected;
			this.labelColumnType.Enabled = this.comboTypes.Enabled = tableDefLockOff && anyItemSelected;
			this.checkUniqueKey.Enabled = tableDefLockOff && anyItemSelected;
			this.labelAttribute.Enabled = tableDefLockOff && anyItemSelected;			
			
			// The tag box follows the attribute label's state, and its inner text control is
			// greyed to match when it is read-only.
			this.textTag.ReadOnly = ! this.labelAttribute.Enabled;
			this.textTag.Controls[1].BackColor = (this.textTag.ReadOnly ? SystemColors.ButtonFace : SystemColors.Window);

			this.labelAccess.Enabled = this.comboBoxRuntimeAccess.Enabled = tableDefLockOff && anyItemSelected;
			this.checkDisplayDatasheet.Enabled = tableDefLockOff && anyItemSelected;
			this.buttonDelete.Enabled = tableDefLockOff && anyItemSelected;
			// Add needs only the unlocked definition, not a selection.
			this.buttonAdd.Enabled = tableDefLockOff;

            groupRuntimeQuery.Enabled = runTimeFilterChecked;
			cbQueryColumn.Enabled = runTimeFilterChecked && ! (this.aaLockIconQueryIcon.GetLockState() == AALockIcon.LOCK_FORCED_ON);
            aaLockIconQueryIcon.Enabled = runTimeFilterChecked;
			aaSecurityClassificationIcon1.Enabled = runTimeFilterChecked;
            aaQueryColumnValue.Enabled = runTimeFilterChecked;
			aaLockIconQueryValue.Enabled = runTimeFilterChecked;
			aaSecurityClassificationIcon2.Enabled = runTimeFilterChecked;

			this.buttonRefresh.Enabled = refreshValid; 
			this.textFilter.Enabled = refreshValid;
        }

		private void DisableDatabaseConnectionControls()
		{
			cbAuthMode.Enabled = false;
			tbDomain.Enabled = false;
			tbUserName.Enabled = false;
			tbPassword.Enabled = false;
			aasServerName.Enabled = false;
			buttonServerNodeBrowse.Enabled = false;
			comboBoxDatabase.Enabled = false;
			comboBoxTableName.Enabled = false;
		}

        /// <summary>
        /// This query will retrieve the name of a table or view. For SQL Server 2005
        /// and later, sys.tables or sys.views joined with sys.schemas is used;
        /// for SQL Server 2000, dbo.sysobjects is used.
        /// It is expected the caller of this SQL will get the 1st & only column
        /// out of executing this query.
        /// </summary>
        private String TableRetrievalQuery(String SingleTableOrViewName)
        {
            // Builds a script that reads the server's major version from
            // SERVERPROPERTY('productversion'), taking the digits before the first dot (at most 3
            // characters fit @tempVer). Versions above 8 query sys.tables or sys.views joined with
            // sys.schemas; others query dbo.sysobjects. The angle-bracket placeholders are filled
            // in by the Replace calls at the end.
            StringBuilder queryStr = new StringBuilder();
            queryStr.AppendLine("--Get Table Or View Name(s)");
            queryStr.AppendLine("declare @VersionNum " + "nvarchar" + "(80)");
            queryStr.AppendLine("declare @tempVer " + "nvarchar" + "(3)");
            queryStr.AppendLine("declare @MajorVer " + "int");
            queryStr.AppendLine("Set @VersionNum = (SELECT CONVERT(" + "nvarchar" + "(80), SERVERPROPERTY('productversion')))");
            queryStr.AppendLine("set @tempVer = SUBSTRING(@VersionNum, 1, CHARINDEX(N'.', @VersionNum) - 1 )");
            queryStr.AppendLine("Set @MajorVer = CONVERT(" + "int" + ", @tempVer, 0)");

            queryStr.AppendLine("");
            queryStr.AppendLine("use [<DDD>]");
			queryStr.AppendLine("");
			queryStr.AppendLine("if (@MajorVer > 8)");
			queryStr.AppendLine("  Select sys.schemas.name + '.' + sys.<TORV>.name as 'Table' from sys.<TORV>");
			queryStr.AppendLine("      Join sys.schemas on sys.<TORV>.schema_id = sys.schemas.schema_id");
			queryStr.AppendLine("      <WHERECLAUSE_2005>");
			queryStr.AppendLine("      order by 'Table'");
			queryStr.AppendLine("else");
			queryStr.AppendLine("  SELECT name FROM dbo.sysobjects where xtype='<VTCHAR>' <WHERECONDITION2000> order by name;");

            bool useDBView = this.aaUseDatabaseView.Checked;
            String whereClause2005 = "";
            String whereCondition2000 = "";

            // An empty name lists every table or view. A given name is split into schema and
            // object name, and both are escaped as literals for the filter.
            if (!SingleTableOrViewName.Equals(""))
            {
                String schemaName, objName;
                splitSchemaAndName(SingleTableOrViewName, out schemaName, out objName);
                whereCondition2000 = "and name = '"  + EscapeSqlLiteral(objName) + "'";
                whereClause2005 = "where sys.schemas.name = '" + EscapeSqlLiteral(schemaName) + "' and sys.<TORV>.name = '" + EscapeSqlLiteral(objName) + "'";
            }

            // The order matters: whereClause2005 itself contains <TORV>, so it must be inserted
            // before <TORV> is replaced, or that placeholder would stay in the SQL. The database
            // name is escaped because it is placed inside [ ].
            return queryStr.ToString().Replace("<DDD>", EscapeSqlIdentifier(this.comboBoxDatabase.Text)).Replace("<WHERECLAUSE_2005>", whereClause2005).Replace("<WHERECONDITION2000>", whereCondition2000)
                .Replace("<TORV>", useDBView ? "views" : "tables").Replace("<VTCHAR>", useDBView ? "V" : "U");
        }

        /// <summary>
        /// Builds a stored procedure call passing the table name and owner,
        /// split from a 1 or 2 part table or view name.
        /// </summary>
        private String SQLExecQuery(String fullTableOrViewName, String command)
        {
            // Example: for a name split into schema dbo and object O'Hara with command sp_columns,
            // the result is sp_columns @table_name = 'O''Hara', @table_owner = 'dbo'.
            string schemaName, objName;
            splitSchemaAndName(fullTableOrViewName, out schemaName, out objName);
            return command + " @table_name = '" + EscapeSqlLiteral(objName) + "', @table_owner = '" + EscapeSqlLiteral(schemaName) + "'";
        }

        /// <summary>
        /// This method builds a select top query for the user interface, using the
        /// schema qualified name for SQL Server 2005 and after and the plain name for 2000.
        /// </summary>
        /// <param name="whereClause"> may be empty </param>
        private String SQLSelectTopQuery(String columnNames, String whereClause)
        {
            // columnNames is inserted as given, and whereClause is appended right after the
            // closing bracket with no separator, so a non-empty clause must start with a space.
            // The row count is capped at MAX_SUPPORTED_NUM_RECORDS in both branches.
            StringBuilder queryStr = new StringBuilder();

            String schemaName, objName;
            // The name comes from aasTableName, not from the table combo. Newer servers get the
            // schema-qualified [schema].[name], and older ones only [name].
            splitSchemaAndName(aasTableName.Text, out schemaName, out objName);

            queryStr.AppendLine("--Select Top Query");
            queryStr.AppendLine("declare @VersionNum " + "nvarchar" + "(80)");
            queryStr.AppendLine("declare @tempVer " + "nvarchar" + "(3)");
            queryStr.AppendLine("declare @MajorVer " + "int");
            queryStr.AppendLine("Set @VersionNum = (SELECT CONVERT(" + "nvarchar" + "(80), SERVERPROPERTY('productversion')))");
            queryStr.AppendLine("set @tempVer = SUBSTRING(@VersionNum, 1, CHARINDEX(N'.', @VersionNum) - 1 )");
            queryStr.AppendLine("Set @MajorVer = CONVERT(" + "int" + ", @tempVer, 0)");

            queryStr.AppendLine("");
            queryStr.AppendLine("if (@MajorVer > 8)");
            queryStr.AppendLine("  SELECT TOP " + MAX_SUPPORTED_NUM_RECORDS + " " + columnNames + " FROM ["
                + EscapeSqlIdentifier(schemaName) + "].[" + EscapeSqlIdentifier(objName) + "]" + whereClause);
            queryStr.AppendLine("else");
            queryStr.AppendLine("  SELECT TOP " + MAX_SUPPORTED_NUM_RECORDS + " " + columnNames + " FROM ["
                + EscapeSqlIdentifier(objName) + "]" + whereClause);

            return queryStr.ToString();
        }

        private static String EscapeSqlLiteral(String value)
        {
            // Doubles single quotes for use inside a '...' literal, so O'Neil becomes O''Neil. A
            // null input is returned as null.
            return (value == null) ? value : value.Replace("'", "''");
        }

        private static String EscapeSqlIdentifier(String value)
        {
            // Doubles closing brackets for use inside [ ], so a]b becomes a]]b. A null input is
            // returned as null.
            return (value == null) ? value : value.Replace("]", "]]");
        }
    }
}
