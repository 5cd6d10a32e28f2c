/*
 * Imports and exports an item list of name/reference pairs for whichever primitive is selected in
 * a primitive list control, and lets the user pick OPC items through an external browser. Import
 * reads a delimited file line by line through CheckLine, which parses each line and appends the
 * pair to the shared nameArray and refArray fields. ImportItems then reconciles those pairs
 * against the primitive's existing ItemList, removes rejected rows from both lists in step, hands
 * the rest to the attribute list control and clears both fields. Export walks the same ItemList
 * and writes one quoted pair per line in a shape CheckLine accepts. Primitive attributes are read
 * and written through GetData and SetData, using names built from the selected primitive's text.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;


namespace OPCClientEditor
{
    public partial class OPCClientEditor : ArchestraEditorFramework.aaBaseEditorForm
    {
        #region Legacy event handlers

        /// <summary>
        /// Enables the restart-alarm settings panel only while its check box is checked; an
        /// indeterminate state also disables it.
        /// </summary>
        private void detectRestartAlarmCheckBox_CheckStateChanged(object sender, EventArgs e)
        {
            detectRestartAlarmGroupPanel.Enabled = (this.detectRestartAlarmCheckBox.CheckState == CheckState.Checked);
        }

        /// <summary>
        /// Same enable rule for the connection-alarm settings panel.
        /// </summary>
        private void detectConnectionAlarmCheckBox_CheckStateChanged(object sender, EventArgs e)
        {
            detectConnectionAlarmGroupPanel.Enabled = (this.detectConnectionAlarmCheckBox.CheckState == CheckState.Checked);
        }
        #endregion

        /// <summary>
        /// Asks for a file, parses it into nameArray/refArray through CheckLine, and resolves
        /// clashes with the selected primitive's existing items. It then appends the surviving
        /// pairs to attrList and enables ExportBtn. DelimiterTextBox supplies the separator that
        /// CheckLine looks for. A primitive must be selected: SelectedItems[0] is read before the
        /// try block, so an empty selection throws out of this method instead of reaching the error
        /// box below.
        /// </summary>
        private void ImportItems(DeviceIntegration.aaDIPrimitiveListEx primList, ArchestraEditorFramework.aaDynamicAttributeList attrList, ArchestraEditorFramework.aaButton ExportBtn, ArchestraEditorFramework.aaTextBox DelimiterTextBox)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            // The start folder is fixed to the C: drive root; RestoreDirectory puts the process's
            // current directory back after the dialog closes.
            openFileDialog1.InitialDirectory = "c:\\";
            openFileDialog1.Filter = "CSV files (*.csv)|*.csv|All files (*.*)|*.*";
            openFileDialog1.FilterIndex = 1;
            openFileDialog1.RestoreDirectory = true;

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                string selectedPrimitive = primList.SelectedItems[0].Text;
                string primItemList = selectedPrimitive + ".ItemList";
                string primAliasRef = selectedPrimitive + "._AliasReference";
                string primItemRemove = selectedPrimitive + "._ItemRemove";
                // The existing item names. This is null when the value is missing or not an array,
                // and then every parsed pair is treated as new.
                Array existingItemList = GetData(primItemList, "value") as System.Array;

                try
                {
                    //Read the contents of the file into a stream
                    string filename = openFileDialog1.FileName;
                    using (StreamReader sr = new StreamReader(filename))
                    {
                        int lineCounter = 0;
                        bool fileInvalid = false;
                        string line;
                        // Every line goes through CheckLine, which validates it and, on success,
                        // appends the parsed name and reference to nameArray and refArray; a
                        // rejected line adds nothing.
                        while ((line = sr.ReadLine()) != null)
                        {
                            // Bad lines are logged one by one and skipped; the import goes on with
                            // the remaining lines.
                            if (!CheckLine(line, DelimiterTextBox))
                            {
                                fileInvalid = true;
                                string errorMessage = "  Ignoring invalid line '" + line.ToString() + "'";
                                LogWarning(errorMessage);
                            }
                            else
                            {
                                lineCounter++;
                            }
                        }
                        // Only one message box is shown, however many lines failed; the details
                        // stay in the log.
                        if (fileInvalid == true)
                        {
                            string allErrorMessage = "At least one invalid line found in file '" + filename + "'.  See logger for detail.";
                            MessageBox.Show(allErrorMessage);
                        }

                        string infoMessage = "ArrayList Info: " + nameArray.Count.ToString() + " " + refArray.Count.ToString();
                        // Zero here means the file was empty or every line was rejected, so
                        // nothing is imported.
                        if (nameArray.Count > 0)
                        {
                            ArrayList deletedEntries = new ArrayList();
                            if ((existingItemList != null) && (existingItemList.Length > 0))
                            {
                                //Handle potential name conflicts
                                foreach (object itemName in existingItemList)
                                {
                                    // Each existing item is compared with the imported names
                                    // ignoring case, so "Tag1" clashes with "TAG1". Every outcome
                                    // ends in a break, so only the first matching imported row is
                                    // handled for each existing item.
                                    for (int i = 0; i < nameArray.Count; i++)
                                    {
                                        if (String.Compare((string)itemName, (string)nameArray[i], true) == 0)
                                        {
                                            //Found a conflict
                                            //Find the current attribute ref
                                            SetData(primAliasRef, "", itemName);
                                            // Writing the item name to _AliasReference and then
                                            // reading _AliasReference back is how the code obtains
                                            // that item's current reference; the export uses the
                                            // same pair of calls.
                                            string exisRef = Convert.ToString(GetData(primAliasRef));

                                            // References are also compared ignoring case. A match
                                            // means the imported row adds nothing new, so its
                                            // index is queued for removal.
                                            if (String.Compare(exisRef, (string)refArray[i], true) == 0)
                                            {
                                                //It is identical, don't worry about it
                                                LogInfo("Duplicate entry ignored: " + (string)itemName);
                                                deletedEntries.Add(i);
                                                break;
                                            }
                                            else
                                            {
                                                string messageNew = "Replace '" + exisRef + "' with '" + refArray[i] + "'?";
                                                string titleNew = "Resolve Item Reference Conflict for '" + (string)itemName + "'";
                                                MessageBoxButtons buttonsNew = MessageBoxButtons.YesNo;
                                                // Yes keeps the imported row and removes the
                                                // existing item through _ItemRemove, which takes an
                                                // object array of names, so the new pair can be
                                                // added later without a clash. No queues the
                                                // imported row for removal and leaves the existing
                                                // item unchanged.
                                                DialogResult dialogResultNew = MessageBox.Show(this, messageNew, titleNew, buttonsNew, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                                                if (dialogResultNew == DialogResult.Yes)
                                                {
                                                    //Remove the original because the new info will go in
                                                    object[] itemsToRemove = new object[1];
                                                    itemsToRemove[0] = (string)itemName;
                                                    SetData(primItemRemove, "", itemsToRemove);
                                                    // Repaints the form before the loop can raise the
                                                    // next prompt.
                                                    this.Refresh();
                                                    break;
                                                }
                                                else
                                                {
                                                    //Remove the new as we will not add it
                                                    deletedEntries.Add(i);
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            if (deletedEntries.Count > 0)
                            {
                                //Sort and Reserse the list to remove the items last to first
                                deletedEntries.Sort();
                                deletedEntries.Reverse();
                                for (int i = 0; i < deletedEntries.Count; i++)
                                {
                                    // The same index is removed from both lists, so each name
                                    // stays paired with its reference.
                                    nameArray.RemoveAt(((int)deletedEntries[i]));
                                    refArray.RemoveAt(((int)deletedEntries[i]));
                                }
                            }
                            infoMessage = "ArrayList Info2: " + nameArray.Count.ToString() + " " + refArray.Count.ToString();

                            if (nameArray.Count > 0)
                            {
                                // AddList takes object arrays, so the remaining pairs are copied
                                // out of the ArrayLists in matching order.
                                object[] names = new object[nameArray.Count];
                                nameArray.CopyTo(0, names, 0, nameArray.Count);
                                object[] refs = new object[refArray.Count];
                                refArray.CopyTo(0, refs, 0, refArray.Count);
                                attrList.AddList(names, refs);
                                // Both fields are emptied after use, so the next import, whose
                                // CheckLine calls append to them, starts from nothing.
                                nameArray.Clear();
                                refArray.Clear();
                                // The attribute list now holds items, so exporting becomes
                                // available.
                                ExportBtn.Enabled = true;
                            }
                        }
                    }
                }
                catch (Exception readEx)
                {
                    // Any failure inside the try lands here, from opening the file through the
                    // prompts and list updates. Partial results in the two shared lists are
                    // discarded so they cannot carry into the next import.
                    string message1 = "The file could not be read: Reason = " + readEx.Message;
                    MessageBox.Show(message1);
                    LogWarning(message1);
                    nameArray.Clear();
                    refArray.Clear();
                }
            }
        }

        /// <summary>
        /// Asks for a target file and writes each item of the selected primitive's ItemList with
        /// its current reference, one line per item. The dialog's OpenFile call creates the chosen
        /// file, which is closed at once so File.GetAttributes can check it and StreamWriter can
        /// reopen it by path. Unlike the import, the selected-primitive lookup sits inside the try,
        /// so a missing selection is reported through the error box.
        /// </summary>
        private void ExportItems(DeviceIntegration.aaDIPrimitiveListEx primList, ArchestraEditorFramework.aaTextBox DelimiterTextBox)
        {

            System.IO.Stream myStream;
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();

            saveFileDialog1.Filter = "CSV files (*.csv)|*.csv|All files (*.*)|*.*";
            saveFileDialog1.FilterIndex = 1;
            saveFileDialog1.RestoreDirectory = true;

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // A null stream skips the export without any message.
                    if ((myStream = saveFileDialog1.OpenFile()) != null)
                    {
                        string selectedPrimitive = primList.SelectedItems[0].Text;
                        string primItemList = selectedPrimitive + ".ItemList";
                        string primAliasRef = selectedPrimitive + "._AliasReference";
                        System.Array itemList = GetData(primItemList, "value") as System.Array;
                        string filename = saveFileDialog1.FileName;
                        myStream.Close();

                        // A read-only target is turned into an exception so it reaches the same
                        // error box and log entry as other write failures.
                        if ((File.GetAttributes(filename) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                        {
                            throw new UnauthorizedAccessException("File is ReadOnly");
                        }

                        // With no items nothing is written, and the file stays as OpenFile left
                        // it.
                        if ((itemList != null) && (itemList.Length > 0))
                        {
                            using (StreamWriter sw = new StreamWriter(filename))
                            {
                                string delimiter = DelimiterTextBox.Text.ToString();
                                // Each element is cast to string; a non-string element throws and
                                // is reported by the catch below.
                                foreach (string item in itemList)
                                {
                                    SetData(primAliasRef, "", item);
                                    string itemRef = Convert.ToString(GetData(primAliasRef));
                                    // Both fields are wrapped in quotes around the delimiter. For
                                    // example, item Tag1 with reference Dev.Item and delimiter ","
                                    // gives "Tag1","Dev.Item", which CheckLine reads back through
                                    // its fully quoted case.
                                    sw.WriteLine("\"" + item + "\"" + delimiter + "\"" + itemRef + "\"");
                                }
                            }
                        }

                    }
                }
                catch (Exception writeEx)
                {
                    // All write failures, including the read-only case, are shown to the user and
                    // logged.
                    string message2 = "The file could not be witten: Reason = " + writeEx.Message;
                    MessageBox.Show(message2);
                    LogWarning(message2);
                }
            }
        }

        /// <summary>
        /// Runs the same import steps as the overload taking aaDIPrimitiveListEx, but for an
        /// aaDynamicPrimitiveList selection. Both overloads share nameArray, refArray and
        /// CheckLine, so a change to the conflict or cleanup logic has to be made in both.
        /// </summary>
        private void ImportItems(ArchestraEditorFramework.aaDynamicPrimitiveList primList, ArchestraEditorFramework.aaDynamicAttributeList attrList, ArchestraEditorFramework.aaButton ExportBtn, ArchestraEditorFramework.aaTextBox DelimiterTextBox)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.InitialDirectory = "c:\\";
            openFileDialog1.Filter = "CSV files (*.csv)|*.csv|All files (*.*)|*.*";
            openFileDialog1.FilterIndex = 1;
            openFileDialog1.RestoreDirectory = true;

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                string selectedPrimitive = primList.SelectedItems[0].Text;
                string primItemList = selectedPrimitive + ".ItemList";
                string primAliasRef = selectedPrimitive + "._AliasReference";
                string primItemRemove = selectedPrimitive + "._ItemRemove";
                // As in the other overload, null here means every parsed pair is treated as new.
                Array existingItemList = GetData(primItemList, "value") as System.Array;

                try
                {
                    //Read the contents of the file into a stream
                    string filename = openFileDialog1.FileName;
                    using (StreamReader sr = new StreamReader(filename))
                    {
                        int lineCounter = 0;
                        bool fileInvalid = false;
                        string line;
                        while ((line = sr.ReadLine()) != null)
                        {
                            if (!CheckLine(line, DelimiterTextBox))
                            {
                                fileInvalid = true;
                                string errorMessage = "  Ignoring invalid line '" + line.ToString() + "'";
                                LogWarning(errorMessage);
                            }
                            else
                            {
                                lineCounter++;
                            }
                        }
                        if (fileInvalid == true)
                        {
                            string allErrorMessage = "At least one invalid line found in file '" + filename + "'.  See logger for detail.";
                            MessageBox.Show(allErrorMessage);
                        }

                        string infoMessage = "ArrayList Info: " + nameArray.Count.ToString() + " " + refArray.Count.ToString();
                        if (nameArray.Count > 0)
                        {
                            ArrayList deletedEntries = new ArrayList();
                            if ((existingItemList != null) && (existingItemList.Length > 0))
                            {
                                //Handle potential name conflicts
                                foreach (object itemName in existingItemList)
                                {
                                    for (int i = 0; i < nameArray.Count; i++)
                                    {
                                        // The case-insensitive name match against each existing
                                        // item is handled exactly as in the other overload.
                                        if (String.Compare((string)itemName, (string)nameArray[i], true) == 0)
                                        {
                                            //Found a conflict
                                            //Find the current attribute ref
                                            SetData(primAliasRef, "", itemName);
                                            string exisRef = Convert.ToString(GetData(primAliasRef));

                                            if (String.Compare(exisRef, (string)refArray[i], true) == 0)
                                            {
                                                //It is identical, don't worry about it
                                                LogInfo("Duplicate entry ignored: " + (string)itemName);
                                                deletedEntries.Add(i);
                                                break;
                                            }
                                            else
                                            {
                                                string messageNew = "Replace '" + exisRef + "' with '" + refArray[i] + "'?";
                                                string titleNew = "Resolve Item Reference Conflict for '" + (string)itemName + "'";
                                                MessageBoxButtons buttonsNew = MessageBoxButtons.YesNo;
                                                DialogResult dialogResultNew = MessageBox.Show(this, messageNew, titleNew, buttonsNew, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                                                if (dialogResultNew == DialogResult.Yes)
                                                {
                                                    //Remove the original because the new info will go in
                                                    object[] itemsToRemove = new object[1];
                                                    itemsToRemove[0] = (string)itemName;
                                                    SetData(primItemRemove, "", itemsToRemove);
                                                    this.Refresh();
                                                    break;
                                                }
                                                else
                                                {
                                                    //Remove the new as we will not add it
                                                    deletedEntries.Add(i);
                                                    break;
                                                }
                                            }
                                        }
                                    }

                                }
                            }

                            if (deletedEntries.Count > 0)
                            {
                                //Sort and Reserse the list to remove the items last to first
                                deletedEntries.Sort();
                                // Descending order keeps the remaining indices valid while rows
                                // are removed from both lists.
                                deletedEntries.Reverse();
                                for (int i = 0; i < deletedEntries.Count; i++)
                                {
                                    nameArray.RemoveAt(((int)deletedEntries[i]));
                                    refArray.RemoveAt(((int)deletedEntries[i]));
                                }
                            }
                            infoMessage = "ArrayList Info2: " + nameArray.Count.ToString() + " " + refArray.Count.ToString();

                            if (nameArray.Count > 0)
                            {
                                object[] names = new object[nameArray.Count];
                                nameArray.CopyTo(0, names, 0, nameArray.Count);
                                object[] refs = new object[refArray.Count];
                                refArray.CopyTo(0, refs, 0, refArray.Count);
                                attrList.AddList(names, refs);
                                nameArray.Clear();
                                refArray.Clear();
                                ExportBtn.Enabled = true;
                            }
                        }
                    }
                }
                catch (Exception readEx)
                {
                    string message1 = "The file could not be read: Reason = " + readEx.Message;
                    MessageBox.Show(message1);
                    LogWarning(message1);
                    // Clearing here keeps a failed import's partial pairs out of the next import.
                    nameArray.Clear();
                    refArray.Clear();
                }
            }
        }

        /// <summary>
        /// Exports for an aaDynamicPrimitiveList selection, identical to the aaDIPrimitiveListEx
        /// overload, including the create-close-reopen of the chosen file and the read-only check.
        /// </summary>
        private void ExportItems(ArchestraEditorFramework.aaDynamicPrimitiveList primList, ArchestraEditorFramework.aaTextBox DelimiterTextBox)
        {
            System.IO.Stream myStream;
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();

            saveFileDialog1.Filter = "CSV files (*.csv)|*.csv|All files (*.*)|*.*";
            saveFileDialog1.FilterIndex = 1;
            saveFileDialog1.RestoreDirectory = true;

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    if ((myStream = saveFileDialog1.OpenFile()) != null)
                    {
                        string selectedPrimitive = primList.SelectedItems[0].Text;
                        string primItemList = selectedPrimitive + ".ItemList";
                        string primAliasRef = selectedPrimitive + "._AliasReference";
                        System.Array itemList = GetData(primItemList, "value") as System.Array;
                        string filename = saveFileDialog1.FileName;
                        myStream.Close();

                        if ((File.GetAttributes(filename) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                        {
                            throw new UnauthorizedAccessException("File is ReadOnly");
                        }

                        if ((itemList != null) && (itemList.Length > 0))
                        {
                            using (StreamWriter sw = new StreamWriter(filename))
                            {
                                string delimiter = DelimiterTextBox.Text.ToString();
                                foreach (string item in itemList)
                                {
                                    SetData(primAliasRef, "", item);
                                    string itemRef = Convert.ToString(GetData(primAliasRef));
                                    // Uses the same quoted line shape as the other export, so
                                    // files from either overload can be imported through either
                                    // one.
                                    sw.WriteLine("\"" + item + "\"" + delimiter + "\"" + itemRef + "\"");
                                }
                            }
                        }

                    }
                }
                catch (Exception writeEx)
                {
                    string message2 = "The file could not be witten: Reason = " + writeEx.Message;
                    MessageBox.Show(message2);
                    LogWarning(message2);
                }
            }
        }

        /// <summary>
        /// Parses one line into a name and a reference, appends both to nameArray and refArray and
        /// returns true; otherwise it returns false and appends nothing. The delimiter is the text
        /// box content, and the index arithmetic below assumes it is one character long. With | as
        /// the delimiter, the accepted shapes are "name"|"ref", name|ref with no quotes and a
        /// single delimiter, "name"|ref and name|"ref". In every shape both parts are trimmed and
        /// must not be empty.
        /// </summary>
        private bool CheckLine(string inStr, ArchestraEditorFramework.aaTextBox DelimiterTextBox)
        {
            int nameStartIndex = -1;
            int nameEndIndex = -1;
            int refStartIndex = -1;
            int refEndIndex = -1;

            string userDelim = DelimiterTextBox.Text.ToString();
            string userDelimFull = "\"" + userDelim + "\"";
            // tempIndex also serves as a found flag. It stays -1 when no supported shape matches,
            // and the final check rejects the line on that.
            int tempIndex = inStr.IndexOf(userDelimFull);

            if (tempIndex != -1)
            {
                // We found the delimiter enclosed in quotes, i.e. "name"|"reference"
                nameStartIndex = inStr.IndexOf("\"") + 1;
                nameEndIndex = tempIndex - 1;
                refStartIndex = tempIndex + 3;
                refEndIndex = inStr.LastIndexOf("\"") - 1;
            }
            else if (inStr.IndexOf(userDelim) == inStr.LastIndexOf(userDelim) && inStr.IndexOf("\"") == -1)
            {
                // We found the Delim only once and no quotes, Variable and reference may have spaces
                nameStartIndex = 0;
                // Unquoted case. IndexOf also equals LastIndexOf when the delimiter is absent
                // (both -1), which gives a name end of -2 and so a rejected line. For
                // Tag1|Dev.Item the delimiter is at 4, so the name spans 0..3 and the reference
                // runs from 5 to the end.
                nameEndIndex = inStr.IndexOf(userDelim) - 1;
                refStartIndex = inStr.IndexOf(userDelim) + 1;
                refEndIndex = inStr.Length - 1;

                // Setting 0 keeps the -1 check below from rejecting this case.
                tempIndex = 0; // No delim specific index to check
            }
            else
            {
                // at this point some combination of our delim exists in one or more
                // position and there are quotes.
                // determine if one of these selections fit the few cases we support

                // first case = "name"|reference
                userDelimFull = "\"" + userDelim;
                // A quote followed by the delimiter marks the end of a quoted name; the delimiter
                // followed by a quote marks the start of a quoted reference. The first and last
                // positions of each are compared to tell the two mixed shapes apart.
                int firstIndex = inStr.IndexOf(userDelimFull);
                int lastIndex = inStr.LastIndexOf(userDelimFull);

                userDelimFull = userDelim + "\"";
                int firstSecondIndex = inStr.IndexOf(userDelimFull);
                int lastSecondIndex = inStr.LastIndexOf(userDelimFull);

                bool firstCaseFound = false;

                if (firstIndex != -1 && lastIndex != -1 && firstIndex <= lastIndex)
                {
                    // The quoted-name shape is chosen when no delimiter-quote exists, or when the
                    // first one lies before the last quote-delimiter. For "Tag1"|Dev.Item, "| is
                    // at 5 and |" is absent, so the name spans 1..4 and the reference runs from 7
                    // to the end.
                    if ((firstSecondIndex == -1 && lastSecondIndex == -1) || 
                        (firstSecondIndex != -1 && firstSecondIndex < lastIndex))
                    {
                        // Quote-delim is the last occurance of that pattern
                        // and no delim-quote follows it.

                        tempIndex = lastIndex;
                        nameStartIndex = inStr.IndexOf("\"") + 1;
                        nameEndIndex = tempIndex - 1;
                        refStartIndex = tempIndex + 2;
                        refEndIndex = inStr.Length - 1;
                        firstCaseFound = true;
                    }
                }

                //second case = name|"reference"
                if (!firstCaseFound && firstSecondIndex != -1 && lastSecondIndex != -1 && firstSecondIndex <= lastSecondIndex)
                {
                    // Otherwise the quoted-reference shape needs a delimiter-quote with no
                    // quote-delimiter before it. For Tag1|"Dev.Item", |" is at 4, so the name
                    // spans 0..3 and the reference runs from 6 to just before the last quote.
                    if ((firstIndex == -1 && lastIndex == -1) ||
                        (firstIndex != -1 && firstIndex > firstSecondIndex))
                    {
                        // Delim-quote is the first occurance of that pattern
                        // and no quote-delim precedes it.

                        tempIndex = firstSecondIndex;
                        nameStartIndex = 0;
                        nameEndIndex = tempIndex - 1;
                        refStartIndex = tempIndex + 2;
                        refEndIndex = inStr.LastIndexOf("\"") - 1;
                    }
                }
            }

            // Rejects empty or inverted spans, and the mixed case where neither shape matched,
            // since tempIndex is still -1 there.
            if (nameStartIndex > nameEndIndex || refStartIndex > refEndIndex || tempIndex == -1)
            {
                return false;
            }

            string name = inStr.Substring(nameStartIndex, nameEndIndex - nameStartIndex + 1);
            string reference = inStr.Substring(refStartIndex, refEndIndex - refStartIndex + 1);
            // Trimming lets spaces around the delimiter or inside the quotes pass; a part that is
            // blank after trimming rejects the line.
            name = name.Trim();
            reference = reference.Trim();

            if (name.Length == 0 || reference.Length == 0)
            {
                return false;
            }

            // Successful parses accumulate here until ImportItems consumes and clears both lists.
            nameArray.Add(name);
            refArray.Add(reference);
            return true;
        }

        /// <summary>
        /// Fills m_ImportButtonImageList and m_ExportButtonImageList with one bitmap each, read as
        /// embedded resources from the assembly that defines aaBaseEditorForm. Each list is created
        /// if null and set to 32x19 at 24-bit colour. Each image is loaded in its own try, so a
        /// failure on the import image does not stop the export image, and every failure is only
        /// logged.
        /// </summary>
        private void LoadImagesFromResource()
        {
            // load images from the resource that this assembly uses.
            try
            {
                // The images are in the framework assembly.
                Type _t = typeof(ArchestraEditorFramework.aaBaseEditorForm);

                if (_t != null)
                {
                    System.Reflection.Assembly assembly = System.Reflection.Assembly.GetAssembly(_t);

                    if (assembly != null)
                    {
                        System.IO.Stream resourceStream = null;

                        #region n-1 import images

                        if (m_ImportButtonImageList == null)
                        {
                            m_ImportButtonImageList = new ImageList();
                        }

                        if (m_ImportButtonImageList != null)
                        {
                            // Images added to the list are shown at this size, whatever the
                            // bitmap's own dimensions.
                            m_ImportButtonImageList.ImageSize = new System.Drawing.Size(32, 19);
                            m_ImportButtonImageList.ColorDepth = ColorDepth.Depth24Bit;

                            // try to get an image that is generated for this specific page
                            try
                            {
                                // A resource that is not found yields a null stream, so the Bitmap
                                // constructor fails and the catch below logs it.
                                resourceStream = assembly.GetManifestResourceStream("Import_16x16_8bit.bmp");

                                // add the specific editor image to the caller's list of images
                                m_ImportButtonImageList.Images.Add(new System.Drawing.Bitmap(resourceStream));

                                resourceStream.Close();
                            }
                            catch (Exception resEx)
                            {
                                // log
                                LogException(resEx);
                            }
                        }
                        #endregion n-1 import images

                        #region n-1 export images
                        if (m_ExportButtonImageList == null)
                        {
                            m_ExportButtonImageList = new ImageList();
                        }

                        if (m_ExportButtonImageList != null)
                        {
                            m_ExportButtonImageList.ImageSize = new System.Drawing.Size(32, 19);
                            m_ExportButtonImageList.ColorDepth = ColorDepth.Depth24Bit;

                            // try to get an image that is generated for this specific page
                            try
                            {
                                resourceStream = assembly.GetManifestResourceStream("Export_16x16_8bit.bmp");

                                // add the specific editor image to the caller's list of images
                                m_ExportButtonImageList.Images.Add(new System.Drawing.Bitmap(resourceStream));

                                resourceStream.Close();
                            }
                            catch (Exception resEx)
                            {
                                // log
                                LogException(resEx);
                            }
                        }
                        #endregion n-1 export images

                        resourceStream = null;
                        assembly = null;
                    }
                    _t = null;
                }
            }
            catch (Exception ex)
            {
                LogException(ex);
            }
        }

        /// <summary>
        /// Opens the external OPC item browser for the server named in serverNameComboBox and the
        /// node in serverNodeTextBox, then applies the returned references to the selected
        /// primitive. With no item selected, the browser allows multiple selection and the results
        /// are appended. With exactly one item selected and one result, that item's reference is
        /// overridden. Other combinations, such as several selected items, change nothing.
        /// </summary>
        private void OnBrowseButtonClick(ArchestraEditorFramework.aaButton browseButton, ArchestraEditorFramework.aaDynamicPrimitiveList aaDIPrimitiveList, ArchestraEditorFramework.aaDynamicAttributeList aaDIItemList)
        {
            // Hide the browse button
            browseButton.Hide();

            // The request string is built in three pieces: the server name, then the node text
            // inserted between the ServerNode tags, then the host id and browse options.
            string serverInfo = "<OPCBrowser2.0><ServerName>";
            string serverName;

            // This is the combo box above the server node
            serverName = this.serverNameComboBox.Text;

            serverInfo += serverName + "</ServerName><ServerNode>";

            // Get client hostname
            object hostName = GetData("HierarchicalName", "value");
            string ServerNodeString = string.Empty;

            // MultiSelect is 1 only when no item is selected, which matches the append branch
            // below; otherwise it is 0, for the single-item override.
            if (aaDIItemList.SelectedItems.Count == 0)
            {
                // We want to allow multi select
                ServerNodeString =
                    "</ServerNode>"
                    + "<HostID>" + hostName.ToString()
                    + "</HostID>"
                    + "<RequestedBrowseType>Hierarchical</RequestedBrowseType>"
                    + "<StartPosition></StartPosition>"
                    + "<ChildBrowsing>1</ChildBrowsing>"
                    + "<MultiSelect>1</MultiSelect>"
                    + "</OPCBrowser2.0>";
            }
            else
            {
                ServerNodeString =
                    "</ServerNode>"
                    + "<HostID>" + hostName.ToString()
                    + "</HostID>"
                    + "<RequestedBrowseType>Hierarchical</RequestedBrowseType>"
                    + "<StartPosition></StartPosition>"
                    + "<ChildBrowsing>1</ChildBrowsing>"
                    + "<MultiSelect>0</MultiSelect>"
                    + "</OPCBrowser2.0>";
            }

            string strbrowseTag = serverInfo + this.serverNodeTextBox.Text + ServerNodeString;
            // The request goes to GetData under the browser key, and the answer comes back as an
            // array of references.
            Array refItems = GetData("IExternalBrowser:OPCItemBrowser.OPCItemBrowserCtrl", strbrowseTag) as System.Array;

            // A null or empty result ends the method with no change.
            if ((refItems != null) && (refItems.Length > 0))
            {
                // Each returned reference serves as both the new attribute name and its reference,
                // so the two arrays are identical copies.
                object[] names = new object[refItems.Length];
                refItems.CopyTo(names, 0);
                object[] fqrefs = new object[refItems.Length];
                refItems.CopyTo(fqrefs, 0);
                Refresh();

                Cursor.Current = Cursors.WaitCursor;
                string selectedPrimitive = aaDIPrimitiveList.SelectedItems[0].Text;

                // The override writes "ADD:" + selected name + TOKEN_DELIMITER + reference to the
                // primitive's AliasDatabase and marks the editor dirty. The grid cell showing the
                // reference is updated only when IsSuccess reports that the write worked.
                if (aaDIItemList.SelectedItems.Count == 1 && refItems.Length == 1)
                {
                    // Only one attribute was returned from browse.  It seems as if we are doing a Change Attribute
                    // Reference type operation.  Add an Alias Database override to the selected item
                    string attrAliasDatabase = selectedPrimitive + ".AliasDatabase";
                    string selectedName = aaDIItemList.SelectedItems[0].SubItems[0].Text;
                    SetData(attrAliasDatabase, "ADD:" + selectedName + TOKEN_DELIMITER + Convert.ToString(fqrefs[0]));
                    MarkDirty();
                    if (IsSuccess())
                    {
                        aaDIItemList.SelectedItems[0].SubItems[1].Text = Convert.ToString(fqrefs[0]);
                    }
                }
                else if (aaDIItemList.SelectedItems.Count == 0)
                {
                    // Add unique attribute names and references to the end of existing list
                    string primitiveItemList = selectedPrimitive + ".ItemList";
                    // Without existing items, the results are added as they are. Otherwise each
                    // returned name is checked against the existing names ignoring case, and only
                    // the non-clashing ones are added.
                    Array existingItemList = GetData(primitiveItemList, "value") as System.Array;
                    if ((existingItemList != null) && (existingItemList.Length > 0))
                    {
                        ArrayList mergedNames = new ArrayList();
                        ArrayList mergedRefs = new ArrayList();
                        ArrayList existingNames = new ArrayList();
                        //Handle potential name conflicts where matching fully qualified ref does not fix the new one
                        foreach (object itemName in refItems)
                        {
                            bool foundMatch = false;
                            foreach (string existingName in existingItemList)
                            {
                                if (String.Compare(existingName, Convert.ToString(itemName), true) == 0)
                                {
                                    foundMatch = true;
                                    existingNames.Add(Convert.ToString(itemName));
                                    break;
                                }
                            }
                            if (foundMatch == false)
                            {
                                // No conflict found, add the item to the list for the attribute
                                mergedNames.Add(itemName);
                                mergedRefs.Add(itemName);
                            }
                        }

                        // If every returned name clashes, one fixed message replaces the list;
                        // otherwise the clashing names are listed one per line under the heading.
                        string nameConflictList = "The following attribute(s) cause a name conflict and are not added:";
                        if (existingNames.Count > 0)
                        {
                            if (existingNames.Count == refItems.Length)
                            {
                                nameConflictList = "None of the attribute(s) were added as they cause a name conflict with existing attributes.";
                            }
                            else
                            {
                                foreach (string clashingItem in existingNames)
                                {
                                    nameConflictList += System.Environment.NewLine + "    - " + clashingItem;
                                }
                            }
                            MessageBox.Show(nameConflictList,
                                    "ArchestrA IDE",
                                     MessageBoxButtons.OK,
                                     MessageBoxIcon.Asterisk);
                        }

                        if (mergedNames.Count > 0)
                        {
                            // Only clashes with existing items are filtered; repeated names within
                            // the browser result itself are passed on as returned.
                            aaDIItemList.AddList(mergedNames.ToArray(), mergedRefs.ToArray());
                        }

                    }
                    else
                    {
                        // Do not worry about name conflicts.  OPCEditor should sort that out
                        aaDIItemList.AddList(names, fqrefs);
                    }

                }
                // Restores the normal cursor, which is set to wait only inside this result branch.
                Cursor.Current = Cursors.Default;
            }
        }


    }
}
