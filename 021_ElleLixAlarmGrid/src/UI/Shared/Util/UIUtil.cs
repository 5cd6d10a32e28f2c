/*
 * Flags a control by painting its background red on error and restores the system window color
 * otherwise.
 */
namespace ElleLix.AlarmGrid.UI.Shared.Util
{
    #region Imported Namespaces

    using System.Drawing;
    using System.Windows.Forms;

    #endregion
    
    public class UIUtil
    {
        #region Public Methods

        public static void SetControlColor(Control control, bool hasError)
        {
            if (hasError)
            {
                control.BackColor = Color.Red;
            }
            else
            {
                // The system Window color follows the current theme, so a cleared control matches
                // its neighbours.
                control.BackColor = Color.FromKnownColor(KnownColor.Window);
            }
        }

        #endregion
    }
}
