/*
 * Keeps the editor form's connection fields and its column grid consistent with each other and
 * with the saved configuration. The text handlers for database, table, server and username strip
 * the first disallowed character, warn, and write the corrected text back. The database, table and
 * username handlers also mirror the text into the matching aas control, and each handler ends with
 * EnableDisableButtons. Column edits flow from TextBoxColumnName, comboTypes, textTag,
 * comboBoxRuntimeAccess and the two check boxes into the selected listBox1 row through RefreshRow,
 * which then calls Save_XML. The DisableRefreshRow flag suppresses that write-back, and several
 * handlers require the identity column to be unique and never BigString.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;
using ArchestraEditorFramework;
using SqlDataCommon;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace SQLDataEditor
{
    public abstract partial class SQLDataEditor : aaBaseEditorForm
    {
        /// <summary>
        /// Extra per-column settings kept in SQLColumns, keyed by column name; a new entry counts
        /// as nullable until set otherwise.
        /// </summary>
        internal class SQLColumnExtraInfo
        {
            internal bool Nullable = true;
        }

        /// <summary>
        /// Numbered from zero, so m_eAuthWindows is 1 and m_eAuthSQL is 2.
        /// </summary>
        enum eAuthTypes
        {
            m_eAuthArchestrA = 0,   // This is the default - ARchestrA security is used to access the data source
            m_eAuthWindows,			// Uses Windows NT authentication when connecting to SQL Server.
            m_eAuthSQL				// Uses SQL Server authentication when connecting to the server.
        };
        // Reference material:
        // http://msdn.microsoft.com/en-us/library/aa933115%28v=sql.80%29.aspx
        // http://msdn.microsoft.com/en-us/library/aa326313%28v=vs.71%29.aspx
        private enum OdbcType
        {
            /// <summary>
            /// Values are the ODBC SQL data type codes, with the core types positive and the
            /// extended and Unicode types negative, so they are not contiguous and cannot serve as
            /// array indexes.
            /// </summary>
            Char = 1,
            Decimal = 3,
            Double = 8,
            Float = 6,
            Int = 4,
            Numeric = 2,
            Real = 7,
            SmallInt = 5,
            VarChar = 12,

            BigInt = -5,
            Binary = -2,
            Bit = -7,
            Date = 9,
            LongVarBinary = -4,
            LongVarChar = -1,
            Time = 10,
            DateTime = 11,
            TinyInt = -6,
            VarBinary = -3,
            NVarChar = -9,
            NChar = -8,
            NText = -10,
            UID = -11,
        }
        /// <summary>
        /// Numbered 0 to 2 in order of increasing access.
        /// </summary>
        enum RuntimeAccessMode
        {
            None = 0,
            ReadOnly = 1,
            ReadWrite = 2,
        }
        /// <summary>
        /// Byte-packed sequential layout matching a Windows TOKEN_PRIVILEGES block with exactly one
        /// LUID and attribute pair: 4 + 8 + 4 = 16 bytes with no padding, so the field order must
        /// not change when it is passed to native code.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        internal struct TokPriv1Luid
        {
            public int Count;
            public long Luid;
            public int Attr;
        }

        private void comboBoxDatabase_TextChanged(object sender, System.EventArgs e)
        {
            string sTempDbName = comboBoxDatabase.Text;

            // Only the first invalid character is removed per pass; assigning Text raises this
            // handler again, so a name with two invalid characters shows the warning twice before
            // the clean text reaches the final branch.
            int nIndex = sTempDbName.IndexOfAny( sInvalidTableChars.ToCharArray() );

            if ( nIndex > -1 )
            {

                sTempDbName = sTempDbName.Remove( nIndex,1 );
                MessageBox.Show("Database Name cannot contain any of the following characters: "+sInvalidTableChars);
                comboBoxDatabase.Text = sTempDbName;

                comboBoxDatabase.Focus();

            }
            else if (sTempDbName.Length > MAX_LENGTH_OF_DB_NAME)
            {
                // A name over the limit is cut to exactly MAX_LENGTH_OF_DB_NAME characters; the
                // re-raised TextChanged then passes both checks and copies it into aasDataBase
                // before this warning appears.
                comboBoxDatabase.Text = sTempDbName.Substring(0, MAX_LENGTH_OF_DB_NAME);

                MessageBox.Show("Warning: Database name was truncated because it cannot exceed " + MAX_LENGTH_OF_DB_NAME + " characters");
            }
            else
            {
                // Only a name that passed both checks reaches aasDataBase, whose own TextChanged
                // handler checks it again.
                aasDataBase.Text = comboBoxDatabase.Text;
            }
            EnableDisableButtons();
        }
        private void comboBoxTableName_DropDown(object sender, System.EventArgs e)
        {
            // Refills the table list every time the drop-down opens rather than once.
            FillTablesAvailable();
        }
        private void comboBoxTableName_Leave(object sender, System.EventArgs e)
        {
            // Normalizes the table name through prependDBOIfNeeded when focus leaves; changing
            // Text here re-raises comboBoxTableName_TextChanged.
            comboBoxTableName.Text = prependDBOIfNeeded(comboBoxTableName.Text);
            EnableDisableButtons();
        }
        private void comboBoxTableName_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // KeyPress fires before the key is applied, so button state here reflects the text
            // prior to this keystroke; TextChanged updates it again afterwards.
            EnableDisableButtons();
        }
        private void comboBoxTableName_SelectedIndexChanged(object sender, System.EventArgs e)
        {

            // An empty selection leaves aasTableName unchanged rather than clearing it.
            if (comboBoxTableName.Text != "")
            {
                aasTableName.Text = prependDBOIfNeeded(comboBoxTableName.Text);
            }
            
            EnableDisableButtons();
        }
        private void comboBoxTableName_TextChanged(object sender, System.EventArgs e)
        {
            if (comboBoxTableName.Text != null)
            {
                int nIndex;
                string sTempTableName = comboBoxTableName.Text;
                // Same one-character-per-pass removal as the database box; only names with no
                // invalid character are copied to aasTableName, after prependDBOIfNeeded.
                nIndex = sTempTableName.IndexOfAny(sInvalidTableChars.ToCharArray());
                if (nIndex > -1)
                {
                    sTempTableName = sTempTableName.Remove(nIndex, 1);
                    MessageBox.Show("Table Name cannot contain any of the following characters: " + sInvalidTableChars);
                    comboBoxTableName.Text = sTempTableName;

                    comboBoxTableName.Focus();

                }
                else
                {
                    aasTableName.Text = prependDBOIfNeeded(comboBoxTableName.Text);
                }
            }
            EnableDisableButtons();
        }
        private void tbDomain_Leave(object sender, System.EventArgs e)
        {
            // The domain is copied without any character check, unlike the username.
            aasDomain.Text = tbDomain.Text;
            EnableDisableButtons();
        }
        private void tbUserName_Leave(object sender, System.EventArgs e)
        {
            aasUsername.Text = tbUserName.Text;
            EnableDisableButtons();
        }
        private void tbUserName_TextChanged(object sender, System.EventArgs e)
        {
            int nIndex;

            nIndex = tbUserName.Text.IndexOfAny(sInvalidUsernameChars.ToCharArray());

            if (nIndex > -1)
            {
                MessageBox.Show("Username cannot contain any of the following characters: " + sInvalidUsernameChars);
                // Get rid of the offending character.
                string sTempUsername = tbUserName.Text.Remove(nIndex, 1);
                tbUserName.Text = sTempUsername;
                
                tbUserName.Focus();
            }
            // Runs after the invalid-character branch too; by then the nested handler call has
            // left tbUserName clean, so the value copied is the corrected one.
            aasUsername.Text = tbUserName.Text;
            EnableDisableButtons();
        }
        private void tbPassword_Leave(object sender, System.EventArgs e)
        {
            // Only the enciphered form goes into aasPassword; the plain text stays in tbPassword.
            aasPassword.Text = new RandomPermutationCipher().EncryptString(tbPassword.Text);
            EnableDisableButtons();
        }
        private void tbPassword_TextChanged(object sender, System.EventArgs e)
        {
            // The password is stored enciphered on every keystroke and again when focus leaves.
            aasPassword.Text = new RandomPermutationCipher().EncryptString(tbPassword.Text);
            EnableDisableButtons();
        }
        private void aasServerName_TextChanged(object sender, System.EventArgs e)
        {
            int nIndex;
            string sTempServerName = aasServerName.Text;

            // Server names use their own set sInvalidServerChars, and no length limit applies
            // here, unlike the database combo box.
            nIndex = sTempServerName.IndexOfAny(sInvalidServerChars.ToCharArray());

            if (nIndex > -1)
            {
                MessageBox.Show("Server Name cannot contain any of the following characters: " + sInvalidServerChars);
                sTempServerName = sTempServerName.Remove(nIndex, 1);
                aasServerName.Text = sTempServerName;

                aasServerName.Focus();
            }
            EnableDisableButtons();
        }
        private void aasDataBase_TextChanged(object sender, System.EventArgs e)
        {
            int nIndex;
            string sTempDataBase = aasDataBase.Text;

            // Repeats the table-character check on aasDataBase itself, so text arriving through
            // comboBoxDatabase is checked twice.
            nIndex = sTempDataBase.IndexOfAny(sInvalidTableChars.ToCharArray());

            if (nIndex > -1)
            {
                MessageBox.Show("Database Name cannot contain any of the following characters: " + sInvalidTableChars);
                sTempDataBase = sTempDataBase.Remove(nIndex, 1);
                aasDataBase.Text = sTempDataBase;

                aasDataBase.Focus();
            }
            EnableDisableButtons();
        }
        private void aasTableName_TextChanged(object sender, System.EventArgs e)
        {
            int nIndex;
            string sTempTableName = aasTableName.Text;

            // Same check on aasTableName, which receives text already passed through
            // comboBoxTableName_TextChanged.
            nIndex = sTempTableName.IndexOfAny(sInvalidTableChars.ToCharArray());

            if (nIndex > -1)
            {
                MessageBox.Show("Table Name cannot contain any of the following characters: " + sInvalidTableChars);
                sTempTableName = sTempTableName.Remove(nIndex, 1);
                aasTableName.Text = sTempTableName;                

                aasTableName.Focus();
            }
            EnableDisableButtons();
        }
        private void aasDataBase_SaveData(object sender, System.EventArgs e)
        {
            // Saving either the database or the table field writes the whole configuration through
            // Save_XML before button states are recomputed.
            Save_XML();
            EnableDisableButtons();
        }
        private void aasTableName_SaveData(object sender, System.EventArgs e)
        {
            Save_XML();
            EnableDisableButtons();
        }
        /// <summary>
        /// Copies the editor controls into the first selected row (sub-item 0 name, 1 type, 2 tag,
        /// 3 runtime access, 4 unique, 5 visible), then persists through Save_XML. It does nothing
        /// while DisableRefreshRow is set or nothing is selected, and only one row is written even
        /// with several selected.
        /// </summary>
        private void RefreshRow(object sender, System.EventArgs e)
        {
            if (DisableRefreshRow)
                return;
            ListViewItem lwFirstInSelectedRows;

            if (listBox1.SelectedIndices.Count > 0)
            {
                lwFirstInSelectedRows = listBox1.SelectedItems[0];
            }
            else
            {
                return;
            }
            lwFirstInSelectedRows.SubItems[0].Text = this.TextBoxColumnName.Text;
            // An empty type combo is shown as "Not Supported" rather than a blank cell.
            lwFirstInSelectedRows.SubItems[1].Text = (comboTypes.Text == "" ? "Not Supported" : comboTypes.Text);
            // The tag text comes from the second child control of textTag, not from textTag
            // itself.
            lwFirstInSelectedRows.SubItems[2].Text = textTag.Controls[1].Text;

            // Flags are stored as the strings "True" and "False", which other handlers compare
            // against literally.
            if (checkUniqueKey.Checked) lwFirstInSelectedRows.SubItems[4].Text = "True";
            else lwFirstInSelectedRows.SubItems[4].Text = "False";

            lwFirstInSelectedRows.SubItems[3].Text = comboBoxRuntimeAccess.Text;

            if (checkDisplayDatasheet.Checked) lwFirstInSelectedRows.SubItems[5].Text = "True";
            else lwFirstInSelectedRows.SubItems[5].Text = "False";

            Save_XML();
        }
        private void TextBoxColumnName_Enter(object sender, System.EventArgs e)
        {
            // Remembers the name on entry so Validating can restore it on a duplicate and move the
            // SQLColumns entry from the old key to the new one.
            LastColumnName = TextBoxColumnName.Text;
        }

        private void TextBoxColumnName_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (sInvalidColumnNameChars.Contains(e.KeyChar.ToString()))
            {
                MessageBox.Show("A column name cannot contain any of the following characters: " + sInvalidColumnNameChars);
                // Setting Handled drops the keystroke, so the invalid character never reaches the
                // text box.
                e.Handled = true;
            }
        }
        private void TextBoxColumnName_Validating(object sender, CancelEventArgs e)
        {
            // Each other row is compared by its text against the edited name; the selected row
            // itself is skipped so keeping its own name is not a duplicate, and with no selection
            // nothing can match.
            foreach (ListViewItem listViewItem in listBox1.Items)
                if (listBox1.SelectedItems.Count > 0
                        && listViewItem != listBox1.SelectedItems[0]
                        && listViewItem.Text == TextBoxColumnName.Text)
                {
                    MessageBox.Show("Column names must be unique", "Duplicate Column Name",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);

                    // Reverts to the name held since Enter, refocuses the box and saves, returning
                    // early so SQLColumns keeps the old key.
                    TextBoxColumnName.Text = LastColumnName;
                    TextBoxColumnName.Select();

                    Save_XML();
                    return;
                }

            // rename the item in the SQLColumns dictionary
            if (SQLColumns.ContainsKey(LastColumnName))
            {
                // Moving the entry keeps its Nullable setting attached to the renamed column; if
                // the old name was never a key, nothing is moved.
                SQLColumnExtraInfo extra = SQLColumns[LastColumnName];
                SQLColumns.Remove(LastColumnName);
                SQLColumns.Add(TextBoxColumnName.Text, extra);
            }
        }

        private void TextBoxColumnName_TextChanged(object sender, EventArgs e)
        {
            // While DisableRefreshRow is set, text changes leave the row untouched.
            if (DisableRefreshRow)
                return;
            // Name is the key used by Items.ContainsKey and IdentityColumnSelected, so it must
            // change together with the visible text.
            listBox1.SelectedItems[0].Name = TextBoxColumnName.Text;
            listBox1.SelectedItems[0].SubItems[0].Text = TextBoxColumnName.Text;
            // Re-runs the identity check with the new name, which may force the matching row's
            // Unique cell to True; the next line mirrors that onto checkUniqueKey.
            textBoxIdenityColumn_Validating(this, new CancelEventArgs(false));
            if (IdentityColumnSelected() && listBox1.SelectedItems[0].SubItems[4].Text == "True")
                checkUniqueKey.Checked = true;
            // RefreshRow writes the control values back and saves; sorting afterwards moves the
            // renamed row into order.
            RefreshRow(this, null);
            //Sort the listview of columns whenever there is a change of column name
            listBox1.Sort();
        }

        private void listBox1_DoubleClick(object sender, System.EventArgs e)
        {
            // Uses the item and sub-item recorded by the latest MouseMove, so the focused control
            // matches the cell that was double-clicked; the name column and any other sub-item
            // name fall to the default.
            if (CurrentMouseHoverItem != null)
            {
                CurrentMouseHoverItem.Selected = true;
                switch (CurrentMouseHoverSubItem.Name)
                {
                    case "Type":
                        comboTypes.Select();
                        break;
                    case "Tag":
                        textTag.Controls[1].Select();
                        break;
                    case "Access":
                        comboBoxRuntimeAccess.Select();
                        break;
                    case "Unique":
                        checkUniqueKey.Select();
                        break;
                    case "Visible":
                        checkDisplayDatasheet.Select();
                        break;
                    default:
                        TextBoxColumnName.Select();
                        break;
                }
            }
        }

        private void listBox1_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // HitTest yields a null item when the pointer is not over a row, which makes the
            // double-click handler do nothing.
            ListViewHitTestInfo hitTestInfo = listBox1.HitTest(e.Location);
            CurrentMouseHoverItem = hitTestInfo.Item;
            CurrentMouseHoverSubItem = hitTestInfo.SubItem;
        }

        private void comboTypes_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        private void comboTypes_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The identity check takes precedence over the unique check; both are skipped while
            // DisableRefreshRow is set, so programmatic type changes raise no errors.
            if (comboTypes.Text == "BigString" && IdentityColumnSelected() && !DisableRefreshRow)
            {
                MessageBox.Show("The Identity Column cannot be a BigString.", "Identity Configuration Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Reverts to the type accepted before; previousSelectedDataType then records that
                // restored value at the end.
                comboTypes.Text = previousSelectedDataType;
            }
            else if (comboTypes.Text == "BigString" && checkUniqueKey.CheckState == CheckState.Checked && !DisableRefreshRow)
            {
                MessageBox.Show("Columns with datatype \"BigString\" cannot be defined as \"Unique\".", "",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Here the column stays BigString and loses its Unique flag instead.
                checkUniqueKey.CheckState = CheckState.Unchecked;
            }
            previousSelectedDataType = comboTypes.Text;
        }

        private void comboBoxRuntimeAccess_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        private void checkUniqueKey_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Unchecking Unique on the identity row is undone and the configuration saved again.
            if (IdentityColumnSelected() && checkUniqueKey.CheckState == CheckState.Unchecked)
            {
                MessageBox.Show("The Identity Column must be defined as unique.", "Identity Configuration Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                checkUniqueKey.CheckState = CheckState.Checked;
                Save_XML();
            }
        }

        private void checkUniqueKey_CheckedChanged(object sender, System.EventArgs e)
        {

            // Checking Unique on a BigString column is undone before the message; setting
            // CheckState re-raises this handler, whose nested RefreshRow records False.
            if (checkUniqueKey.CheckState == CheckState.Checked &&
                comboTypes.Text == "BigString")
            {
                checkUniqueKey.CheckState = CheckState.Unchecked;
                checkUniqueKey.Select();

                MessageBox.Show("Columns with datatype \"BigString\" cannot be defined as unique.", "",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Every change, including the reversal above, is written to sub-item 4 and saved
            // through RefreshRow.
            RefreshRow(this, null);
        }

        private void textBoxIdenityColumn_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            const string UNIQUE = "Unique";

            // Text that matches no row key is ignored, so a partly typed identity name triggers
            // nothing until it names an existing column.
            if (listBox1.Items.ContainsKey(textBoxIdenityColumn.Text))
            {
                ListViewItem newIdentityItem = listBox1.Items[textBoxIdenityColumn.Text];
                //Check if this new column is unique
                if (newIdentityItem.SubItems[UNIQUE].Text == "False")
                {
                    //If the column selected is not unique, display message and 
                    //Force the column to be unique.
                    if (newIdentityItem.SubItems[1].Text == "BigString")
                    {
                        // A BigString column cannot be unique, so the identity choice is cleared
                        // instead of forcing the flag.
                        MessageBox.Show("The Identity Column cannot be set to a column with BigString datatype", "Identity Configuration Error",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                        textBoxIdenityColumn.Text = "";
                    }
                    else
                    {
                        MessageBox.Show("The Identity Column must be defined as unique.", "Identity Configuration Error",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);

                        // Only the list cell changes here; checkUniqueKey follows separately in
                        // TextBoxColumnName_TextChanged when the identity row is selected.
                        newIdentityItem.SubItems[UNIQUE].Text = "True";
                    }
                    // Saves in both branches, whether the identity name was cleared or the Unique
                    // cell was forced.
                    Save_XML();
                }
            }
        }
        /// <summary>
        ///  returns true if the currently selected item in listView1 is the Idenity Column
        /// </summary>
        private bool IdentityColumnSelected()
        {
            // Matching uses the row's Name key, which TextBoxColumnName_TextChanged keeps in step
            // with the displayed column name.
            return listBox1.SelectedItems.Count > 0 && listBox1.SelectedItems[0].Name == textBoxIdenityColumn.Text;
        }

        private void textBoxIdenityColumn_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Same keystroke filter as the column name box, since the identity entry must match a
            // column name.
            if (sInvalidColumnNameChars.Contains(e.KeyChar.ToString()))
            {
                MessageBox.Show("A column name cannot contain any of the following characters: " + sInvalidColumnNameChars);
                e.Handled = true;
            }
        }
    }
}

/// <summary>
/// Exposes the editor to COM under a fixed GUID and ProgId; AutoDual generates a dual class
/// interface so clients can bind early or late.
/// </summary>
[Guid("92979A53-9BC7-4DFE-8A89-68492655A799")]
[ProgId("Galleto.SQLData.3")]
[ClassInterface(ClassInterfaceType.AutoDual)]
public sealed class _SQLDataEditor : SQLDataEditor.SQLDataEditor
{
    public _SQLDataEditor()
    {
        // Sets the base Dictionary to a fixed resource path; this sealed class adds nothing else.
        base.Dictionary = "Galleto:SQLData3.aaDCT";
    }
}
