/*
 * A data-grid column that edits a named property of each row's pen item through the check-and-text
 * editor control, and paints its cells itself. Edit lays the editor over the cell and loads the
 * property value. The editor's Enter marks the column as editing, and its Leave writes the text
 * and checked state back to the same row through SetPenItemValue and then hides the editor.
 * Property reads and writes go through TypeDescriptor by the name given at construction, so one
 * class serves any string or Int32 property. Paint colours the cell red for an empty or failing
 * limit expression; otherwise it follows the pen editor page's editing state and selected row.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace ElleLix.HistClient.UI
{
    class aaCheckTextEditGridColumn : aaDataGridTextBoxColumn
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// item supplies the pen item for each row number, and propertyName names the property that
        /// is shown and edited. bShowCheckBox decides whether the item's Show flag is also drawn
        /// and written.
        /// </summary>
        public aaCheckTextEditGridColumn(IDataGridItem item, string propertyName, bool bShowCheckBox)
        {
            m_checkTextEditControl = new aaCheckTextEditControl();
            m_checkTextEditControl.Leave += new EventHandler(m_checkTextEditControl_Leave);
            m_checkTextEditControl.Enter += new EventHandler(m_checkTextEditControl_Enter);
            m_dataGridItem = item;
            m_propertyName = propertyName;
            m_checkTextEditControl.ShowCheckBox = bShowCheckBox;
        }

        private void m_checkTextEditControl_Leave(object sender, EventArgs e)
        {
            // Leaving the editor ends the edit, so a later Edit call made while the grid scrolls
            // is blocked again by the base class.
            m_isEditing = false;
            if (m_checkTextEditControl != null)
            {
                // Writes back to the row stored in m_rowNum by the last Edit call.
                aaPenItem item = m_dataGridItem.GetItem(m_rowNum);
                if (item != null)
                {
                    SetPenItemValue(item, m_checkTextEditControl.Expression, m_checkTextEditControl.Checked);
                }
                m_checkTextEditControl.Visible = false;
            }
        }

        private void m_checkTextEditControl_Enter(object sender, EventArgs e)
        {
            // allow editing
            m_isEditing = true;
            // Informs the DataGrid that the user has begun editing this column.
            ColumnStartedEditing((Control)sender);
        }
        #region Member Variables

        private aaCheckTextEditControl m_checkTextEditControl;
        private IDataGridItem m_dataGridItem;
        private string m_propertyName;
        /// <summary>
        /// Row number of the cell being edited; it is set in Edit and read in Leave.
        /// </summary>
        private int m_rowNum;

        #endregion

        #region Overrides
        protected override void Edit(
            CurrencyManager source,
            int rowNum, System.Drawing.Rectangle bounds,
            bool readOnly,
            string instantText,
            bool cellIsVisible)
        {
            try
            {
                // The base call sets m_allowEditing from the grid's scrolling state, so it has to
                // run before the check below.
                base.Edit(source, rowNum, bounds, readOnly, instantText, cellIsVisible);

                if (!m_allowEditing)
                {
                    return;
                }
                m_isEditing = true;

                if (m_checkTextEditControl != null)
                {
                    // A read-only or hidden cell keeps the editor hidden instead of showing it.
                    if ((!readOnly) && cellIsVisible != false)
                    {
                        m_rowNum = rowNum;
                        // The editor takes the built-in text box's parent and the cell bounds so
                        // it sits exactly over the cell. The built-in text box is hidden so that
                        // only one editor shows.
                        m_checkTextEditControl.Parent = this.TextBox.Parent;
                        m_checkTextEditControl.Bounds = bounds;
                        this.TextBox.Visible = false;
                        m_checkTextEditControl.Visible = true;
                        m_checkTextEditControl.BringToFront();
                        m_checkTextEditControl.Focus();

                        // get the attributes from the row
                        if (m_dataGridItem != null)
                        {
                            aaPenItem item = m_dataGridItem.GetItem(rowNum);
                            if (item != null)
                            {
                                // Loads the current property value; when there is no item, the
                                // editor keeps the text it already had.
                                m_checkTextEditControl.Expression = GetPenItemValue(item);
                            }
                        }

                        aaDataGridBaseControl dataGridControl = null;
                        if (this.DataGridTableStyle != null && this.DataGridTableStyle.DataGrid != null
                            && this.DataGridTableStyle.DataGrid.Parent != null
                            && this.DataGridTableStyle.DataGrid.Parent is aaDataGridBaseControl)
                        {
                            dataGridControl = this.DataGridTableStyle.DataGrid.Parent as aaDataGridBaseControl;
                        }

                        // Focus moves to the inner text box with all its text selected only when
                        // the grid is hosted in an aaDataGridBaseControl; otherwise the editor
                        // itself keeps the focus it was given above.
                        if (dataGridControl != null && m_checkTextEditControl.InlineTextBox != null)
                        {
                            m_checkTextEditControl.InlineTextBox.Focus();
                            m_checkTextEditControl.InlineTextBox.SelectAll();
                        }
                    }
                    else
                    {
                        m_checkTextEditControl.Visible = false;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        protected override void Paint(
            Graphics g,
            Rectangle bounds,
            CurrencyManager source,
            int rowNum,
            Brush backBrush,
            Brush foreBrush,
            bool alignToRight)
        {
            // item is used again below for the check box state and the text that is drawn.
            aaPenItem item = m_dataGridItem.GetItem(rowNum);
            Rectangle newBounds = bounds;
            Brush newBackBrush = backBrush;
            if (m_dataGridItem != null)
            {
                aaPenItem currItem = m_dataGridItem.GetItem(rowNum);
                // A limit cell (MinimumLimitStr or MaximumLimitStr) counts as invalid only once
                // the pen has been validated, and then only if its text is empty or its parsed
                // expression reports an error.
                bool bInvalidLimit = false;
                if (currItem != null && currItem.PenValidated)
                {
                    if (m_propertyName == "MinimumLimitStr")
                    {
                        if (String.IsNullOrEmpty(currItem.MinimumLimitStr) || currItem.MinLimitExpression.HasError)
                        {
                            bInvalidLimit = true;
                        }
                    }
                    else if (m_propertyName == "MaximumLimitStr")
                    {
                        if (String.IsNullOrEmpty(currItem.MaximumLimitStr) || currItem.MaxLimitExpression.HasError)
                        {
                            bInvalidLimit = true;
                        }
                    }
                }

                bool bProcessed = false;
                if (bInvalidLimit)
                {
                    bProcessed = true;
                    // The red background takes priority over any selection colouring.
                    newBackBrush = new SolidBrush(Color.Red);
                }

                if (bProcessed == false)
                {
                    // While the pen pane is being edited, only the selected row gets caption
                    // colours and the other rows keep the brushes passed in. When the pane is not
                    // being edited, every row is painted in plain window colours.
                    if (aaPenEditorPage.iseditingPenPane)
                    {
                        if (aaPenEditorPage.selrow >= 0)
                        {
                            if (rowNum == aaPenEditorPage.selrow)
                            {
                                foreBrush = new SolidBrush(Color.FromKnownColor(KnownColor.ActiveCaptionText));
                                newBackBrush = new SolidBrush(Color.FromKnownColor(KnownColor.ActiveCaption));
                            }
                        }
                    }
                    else
                    {
                        foreBrush = new SolidBrush(Color.FromKnownColor(KnownColor.WindowText));
                        newBackBrush = new SolidBrush(Color.FromKnownColor(KnownColor.Window));
                    }
                }
            }
            g.FillRectangle(newBackBrush, newBounds);

            // Insets the text area by 2 pixels on each side and 1 pixel at the top and bottom.
            newBounds.Inflate(-2, -1);

            // When the check box is shown, it is drawn near the cell's left edge in the item's
            // Show state, and the text moves right past it. For cell bounds (0,0,100,20), the
            // first inset gives (2,1,96,18), the shift gives X 17 and width 84, and the second
            // inset leaves (19,2,80,16).
            if (m_checkTextEditControl.ShowCheckBox)
            {
                CheckBoxRenderer.DrawCheckBox(g, new Point(bounds.Left + 2, bounds.Top + 7),
                     item.Show == true ? System.Windows.Forms.VisualStyles.CheckBoxState.CheckedNormal :
                     System.Windows.Forms.VisualStyles.CheckBoxState.UncheckedNormal);
                newBounds.X = newBounds.Left + 15;
                newBounds.Width = newBounds.Width - 12;
                newBounds.Inflate(-2, -1);
            }

            using (StringFormat stringFormat = new StringFormat())
            {
                stringFormat.Alignment = StringAlignment.Near;
                stringFormat.LineAlignment = StringAlignment.Center;
                // Text is drawn left-aligned and vertically centred in a fixed font, whatever font
                // the grid uses.
                using (Font textFont = new Font("Tahoma", 8.25F, FontStyle.Regular))
                {
                    g.DrawString(
                        GetPenItemValue(item),
                        textFont,
                        foreBrush,
                        newBounds,
                        stringFormat);
                }
            }
        }
        #endregion

        private void SetPenItemValue(aaPenItem item, string value, bool bChecked)
        {
            // Looks the property up by name, ignoring case, so m_propertyName must name a property
            // of the item.
            PropertyDescriptorCollection col = TypeDescriptor.GetProperties(item, false);
            PropertyDescriptor prop = col.Find(m_propertyName, true);
            // Int32 properties are parsed from the text. Empty, non-numeric or out-of-range text
            // leaves the value as it was.
            if (prop.PropertyType.ToString() == "System.Int32")
            {
                int number;
                if (Int32.TryParse(value, out number))
                {
                    prop.SetValue(item, number);
                }
            }
            else
            {
                // Any property type other than Int32 receives the raw string.
                prop.SetValue(item, value);
            }
            // The Show property is written only when the check box is shown, so a hidden box never
            // changes it.
            if (m_checkTextEditControl.ShowCheckBox)
            {
                prop = col.Find("Show", true);
                prop.SetValue(item, bChecked);
            }
        }

        private string GetPenItemValue(aaPenItem item)
        {
            try
            {
                PropertyDescriptorCollection col = TypeDescriptor.GetProperties(item, false);
                PropertyDescriptor prop = col.Find(m_propertyName, true);
                // If Find matches no property, prop is null and the resulting exception is caught
                // below, so the method returns an empty string.
                object obj = prop.GetValue(item);
                if (obj != null)
                {
                    return obj.ToString();
                }
                else
                {
                    return String.Empty;
                }
            }
            catch
            {
                return String.Empty;
            }
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        /// <summary>
        /// Disposes the components container when it exists, then the base column.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
