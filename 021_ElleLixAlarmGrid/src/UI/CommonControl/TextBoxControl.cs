using System.Windows.Forms;

namespace ElleLix.AlarmGrid.UI.CommonControl
{
    /// <summary>A text box that, set to INT, takes only digits (and control keys).</summary>
    public class TextBoxControl : TextBox
    {
        public enum Input_Type
        {
            INT,
            TEXT,
        }

        public Input_Type InputType { get; set; } = Input_Type.TEXT;

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (InputType == Input_Type.INT && !char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar))
            {
                e.Handled = true;
            }
            base.OnKeyPress(e);
        }
    }
}
