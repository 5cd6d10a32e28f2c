/*
 * Holds WinForms helpers of the alarm grid. DragHelper routes three comctl32 drag-image calls
 * through one guard that turns a missing DLL or entry point into false. A button column and cell
 * pair paint disabled cells as grey buttons. NeedSerializeAttribute marks properties, and
 * reflection gathers them into a name-to-value map. CustomOpenFileDialog chains a file dialog with
 * a small append-or-overwrite form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml.Serialization;
using ElleLix.AlarmGrid.Common.Constants;

namespace ElleLix.AlarmGrid.Common.Util
{
    /// <summary>The drag image of the filter tree (comctl32). Where comctl32 is absent the
    /// calls do nothing and the drag shows no image.</summary>
    public static class DragHelper
    {
        [DllImport("comctl32.dll", EntryPoint = "ImageList_DragShowNolock")]
        private static extern bool NativeDragShowNolock(bool fShow);

        [DllImport("comctl32.dll", EntryPoint = "ImageList_DragEnter")]
        private static extern bool NativeDragEnter(IntPtr hwndLock, int x, int y);

        [DllImport("comctl32.dll", EntryPoint = "ImageList_DragLeave")]
        private static extern bool NativeDragLeave(IntPtr hwndLock);

        public static bool ImageList_DragShowNolock(bool show) => Call(() => NativeDragShowNolock(show));

        public static bool ImageList_DragEnter(IntPtr hwndLock, int x, int y) => Call(() => NativeDragEnter(hwndLock, x, y));

        public static bool ImageList_DragLeave(IntPtr hwndLock) => Call(() => NativeDragLeave(hwndLock));

        /// <summary>
        /// P/Invoke binds on the first call, not at load, so these exceptions surface here;
        /// catching them makes each wrapper return false instead of breaking the drag.
        /// </summary>
        private static bool Call(Func<bool> call)
        {
            try
            {
                return call();
            }
            catch (DllNotFoundException)
            {
                return false;
            }
            catch (EntryPointNotFoundException)
            {
                return false;
            }
        }
    }

    /// <summary>A button column whose cells can be disabled.</summary>
    public class DataGridViewDisableButtonColumn : DataGridViewButtonColumn
    {
        public DataGridViewDisableButtonColumn()
        {
            // The grid clones new cells of this column from the template, so they come out as
            // DataGridViewDisableButtonCell.
            CellTemplate = new DataGridViewDisableButtonCell();
        }
    }

    /// <summary>A button cell that is drawn grey and ignores clicks when disabled.</summary>
    public class DataGridViewDisableButtonCell : DataGridViewButtonCell
    {
        public bool Enabled { get; set; } = true;

        /// <summary>
        /// The grid copies cells through Clone. base.Clone does not know Enabled, so it is copied
        /// here; without this, a disabled template or cell would clone back to enabled.
        /// </summary>
        public override object Clone()
        {
            var cell = (DataGridViewDisableButtonCell)base.Clone();
            cell.Enabled = Enabled;
            return cell;
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
            DataGridViewElementStates elementState, object value, object formattedValue, string errorText,
            DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            if (Enabled)
            {
                base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, value, formattedValue, errorText,
                    cellStyle, advancedBorderStyle, paintParts);
                return;
            }
            // Disabled path, drawn by hand: the back colour, the border, then a disabled push
            // button inset two pixels on each side (a 100×22 cell gives a 96×18 button) with the
            // text in grey.
            using (var back = new SolidBrush(cellStyle.BackColor))
            {
                graphics.FillRectangle(back, cellBounds);
            }
            PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);
            Rectangle button = Rectangle.Inflate(cellBounds, -2, -2);
            ButtonRenderer.DrawButton(graphics, button, System.Windows.Forms.VisualStyles.PushButtonState.Disabled);
            // Convert.ToString turns a null formatted value into an empty string, so an empty cell
            // draws a blank button.
            TextRenderer.DrawText(graphics, Convert.ToString(formattedValue), cellStyle.Font, button, SystemColors.GrayText);
        }
    }

    /// <summary>Marks a property saved in the XML configuration under the given name.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class NeedSerializeAttribute : Attribute
    {
        public NeedSerializeAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }

        /// <summary>Saved name to value of each marked property of the object; a colour is saved as
        /// its RGB text, the form the loader reads it in.</summary>
        public static Dictionary<string, object> GetProperties(object target)
        {
            var result = new Dictionary<string, object>();
            // NonPublic is included, so private and protected marked properties are saved too;
            // static properties are not scanned.
            foreach (PropertyInfo p in target.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                var mark = (NeedSerializeAttribute)GetCustomAttribute(p, typeof(NeedSerializeAttribute));
                // Indexers are skipped because GetValue without index arguments would throw on
                // them.
                if (mark != null && p.GetIndexParameters().Length == 0)
                {
                    object value = p.GetValue(target, null);
                    // Two properties with the same saved name leave only the later one in the map.
                    // Color.FromArgb(255, 0, 0) is stored as "255,0,0", which drops the alpha.
                    result[mark.Name] = value is System.Drawing.Color color ? StringUtil.ConvertColorToRGB(color) : value;
                }
            }
            return result;
        }
    }

    /// <summary>A list that the XML serializer writes as its items.</summary>
    [Serializable]
    public class SerializableList<T> : List<T>
    {
        /// <summary>
        /// The XML serializer needs this parameterless constructor to rebuild the list.
        /// </summary>
        public SerializableList()
        {
        }

        public SerializableList(IEnumerable<T> items) : base(items)
        {
        }
    }

    /// <summary>The file dialog of the filter import: an open-file dialog followed by the choice
    /// to append the file's filters or overwrite the present ones.</summary>
    public class CustomOpenFileDialog : Form
    {
        /// <summary>
        /// Append starts checked, so pressing OK without touching the radio buttons gives Append.
        /// </summary>
        private readonly RadioButton m_append = new RadioButton { Text = "Append", Checked = true, AutoSize = true, Location = new Point(12, 12) };
        private readonly RadioButton m_overwrite = new RadioButton { Text = "Overwrite", AutoSize = true, Location = new Point(12, 38) };

        public CustomOpenFileDialog()
        {
            Text = "Import";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(240, 104);
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(72, 70) };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(156, 70) };
            Controls.AddRange(new Control[] { m_append, m_overwrite, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>
        /// The inner file dialog. Callers read the chosen file from it after ShowDialog returns OK.
        /// </summary>
        public OpenFileDialog OpenDialog { get; } = new OpenFileDialog();

        public FilterImportType ImportOption => m_overwrite.Checked ? FilterImportType.Overwrite : FilterImportType.Append;

        /// <summary>
        /// Declared with new, so the two-step flow runs only through a reference typed as
        /// CustomOpenFileDialog. The choice form appears only after OK in the file dialog; any
        /// other result of the file dialog is returned as is.
        /// </summary>
        public new DialogResult ShowDialog(IWin32Window owner)
        {
            DialogResult result = OpenDialog.ShowDialog(owner);
            return result == DialogResult.OK ? base.ShowDialog(owner) : result;
        }

        /// <summary>
        /// The file dialog is not in Controls, so it is disposed here; the radio buttons and
        /// buttons are in Controls and are disposed by the base.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                OpenDialog.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>A small box showing a colour of the colour table.</summary>
    public class TrueTableColorBox : Label
    {
        public TrueTableColorBox()
        {
            BorderStyle = BorderStyle.FixedSingle;
            Size = new Size(16, 16);
        }
    }
}
