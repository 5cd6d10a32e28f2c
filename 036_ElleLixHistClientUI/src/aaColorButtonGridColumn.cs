/*
 * A grid column that edits a Color property of pen items through one shared aaColorButton in
 * cell-preview mode. Paint draws each cell as a rectangle filled with the row item's property
 * value, which is read by name through TypeDescriptor. Edit moves the button over the cell, loads
 * the row's PenColor and performs a click, so the color dialog opens at once. When the button
 * loses focus, Leave writes its color back into the row recorded by Edit and hides the button.
 * m_rowNum links the Edit call to the later Leave.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace ElleLix.HistClient.UI
{
    internal class aaColorButtonGridColumn : aaDataGridTextBoxColumn
    {
        #region private variables
        /// <summary>
        /// One button instance is reused for every row and repositioned over whichever cell is
        /// being edited.
        /// </summary>
        private aaColorButton m_colorButton;
        private IDataGridItem m_dataGridItem;
        /// <summary>
        /// This is the name of the Color property that is read and written reflectively on each
        /// aaPenItem.
        /// </summary>
        private string m_propertyName;
        /// <summary>
        /// Edit records the row here so that the later Leave handler commits the color to the same
        /// item.
        /// </summary>
        private int m_rowNum;
        #endregion

        private System.ComponentModel.IContainer components;

        public aaColorButtonGridColumn(IDataGridItem item, string propertyName)
        {
            
            m_colorButton = new aaColorButton();
            m_colorButton.CellPreview = true;
            m_colorButton.Leave += new EventHandler(m_colorButton_Leave);
            m_colorButton.Enter += new EventHandler(m_colorButton_Enter);
            m_dataGridItem = item;
            m_propertyName = propertyName;
        }

        /// <summary>
        /// Leaving the button commits the edit: it writes the color to the recorded row's property
        /// and hides the button.
        /// </summary>
        void m_colorButton_Leave(object sender, EventArgs e)
        {
            m_isEditing = false;

            if (m_colorButton != null)
            {
                aaPenItem editingItem = m_dataGridItem.GetItem(this.m_rowNum);
                SetPenItemValue(editingItem, this.m_colorButton.Color);
                this.m_colorButton.Visible = false;
            }
        }

        void m_colorButton_Enter(object sender, EventArgs e)
        {
            m_isEditing = true;
            // This tells the base column that editing has started, with the button as the editing
            // control.
            ColumnStartedEditing((Control)sender);
      
        }

        /// <summary>
        /// The base Edit runs first; when the base reports that editing is not allowed, the button
        /// stays as it was. Any exception thrown in this method is caught and discarded.
        /// </summary>
        protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible)
        {
            try
            {
                base.Edit(source, rowNum, bounds, readOnly, instantText, cellIsVisible);
                if (!m_allowEditing)
                {
                    return;
                }
                m_isEditing = true;
                
                if (m_colorButton != null)
                {
                    if (readOnly == false && cellIsVisible != false)
                    {
                        m_rowNum = rowNum;
                        // Parenting the button to the text box's parent puts the cell bounds and
                        // the button into the same coordinate space.
                        m_colorButton.Parent = this.TextBox.Parent;

                        m_colorButton.Bounds = bounds;
                        m_colorButton.Visible = true;
                        m_colorButton.BringToFront();
                        aaPenItem editingItem = m_dataGridItem.GetItem(this.m_rowNum);
                        // The button is seeded from PenColor, while Leave writes the color back
                        // through the property named m_propertyName.
                        this.m_colorButton.Color = editingItem.PenColor;
                        this.m_colorButton.Focus();
                        // Performing the click runs aaColorButton's dialog handler straight away,
                        // so one edit gesture opens the picker.
                        this.m_colorButton.PerformClick();

                    }
                    else
                    {
                        // Read-only or invisible cells hide the button instead of showing it.
                        this.m_colorButton.Visible = false;
                    }
                }
                
            }
            catch
            {
            }
        }

        protected override void Paint(System.Drawing.Graphics g, System.Drawing.Rectangle bounds, System.Windows.Forms.CurrencyManager source, int rowNum, System.Drawing.Brush backBrush, System.Drawing.Brush foreBrush, bool alignToRight)
        {
            aaPenItem penItem = m_dataGridItem.GetItem(rowNum);
           
            Rectangle r = bounds;
            // Each cell is painted in three steps: the background, an outline in the button's
            // BackColor, then the color inset by one pixel. A 100x20 cell gets a 98x18 fill at
            // +1,+1.
            g.FillRectangle(backBrush, r);
            g.DrawRectangle(new Pen(m_colorButton.BackColor), r);
            r.Inflate(-1, -1);
            g.FillRectangle(new SolidBrush(GetPenItemValue(penItem)), r);


        }

        #region helper methods
        private void SetPenItemValue(aaPenItem item, Color value)
        {
            PropertyDescriptorCollection propertyDescriptorCollection = TypeDescriptor.GetProperties(item, false);
            // Find is called with ignoreCase set to true, so "pencolor" would also match
            // "PenColor".
            PropertyDescriptor propertyDescriptor = propertyDescriptorCollection.Find(m_propertyName, true);
            propertyDescriptor.SetValue(item, value);
        }

        private Color GetPenItemValue(aaPenItem item)
        {
            PropertyDescriptorCollection propertyDescriptorCollection = TypeDescriptor.GetProperties(item, false);
            PropertyDescriptor propertyDescriptor = propertyDescriptorCollection.Find(m_propertyName, true);

            Color resColor = Color.Empty;

            object res = propertyDescriptor.GetValue(item);

            // When the property returns null, Color.Empty is used instead of casting.
            if (res != null)
            {
                resColor = (Color)res;
            }
            else
            {
                resColor = Color.Empty;
            }

            return resColor;
        }
        #endregion
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only when it has been created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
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
        #endregion
    }
}
