using System;
using System.Drawing;
using System.Windows.Forms;

namespace ElleLix.HistClient.Util
{
    /// <summary>
    /// A button that shows a colour as its background; clicking it opens the colour dialog,
    /// and the chosen colour becomes the background (BackColorChanged tells the owner).
    /// </summary>
    public class aaColorButton : Button
    {
        public aaColorButton()
        {
            this.UseVisualStyleBackColor = false;
        }

        protected override void OnClick(EventArgs e)
        {
            Color color = this.BackColor;
            if (aaSandBox.ChooseColor(ref color) == DialogResult.OK)
            {
                this.BackColor = color;
            }
            base.OnClick(e);
        }
    }
}
