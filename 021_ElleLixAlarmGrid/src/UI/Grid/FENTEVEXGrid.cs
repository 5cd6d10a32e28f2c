using System.Windows.Forms;

namespace ElleLix.AlarmGrid.UI.Grid
{
    public class FENTEVEXGrid : Infragistics.Win.UltraWinGrid.UltraGrid
    {
        /// <summary>
        /// Win32 message codes compared against msg.Msg below.
        /// </summary>
        private const int WM_KEYDOWN = 0x100;    
        private const int WM_KEYUP = 0x101; 

        /// <summary>
        /// Set while the Left press sent after a move is on its way back to this grid.
        /// </summary>
        private bool m_LeftSent;

        /// <summary>
        /// Arrow keys are never treated as input keys; instead each one moves the active cell,
        /// Left/Up to the cell above and Right/Down to the cell below. The Left press sent after
        /// a move goes to the base handling, so it does not move the cell again.
        /// </summary>
        protected override bool IsInputKey(Keys keyData)
        {
            if (keyData == Keys.Left && m_LeftSent)
            {
                m_LeftSent = false;
                return base.IsInputKey(keyData);
            }
            switch (keyData)
            {
                case Keys.Left:
                case Keys.Up:
                    PerformAction(Infragistics.Win.UltraWinGrid.UltraGridAction.AboveCell);
                    // Both branches send a Left key press after the move.
                    m_LeftSent = true;
                    SendKeys.Send("{LEFT}");                                               
                    return false;
                case Keys.Right:
                case Keys.Down:
                    PerformAction(Infragistics.Win.UltraWinGrid.UltraGridAction.BelowCell);
                    m_LeftSent = true;
                    SendKeys.Send("{LEFT}");
                    return false;
                default:
                    return base.IsInputKey(keyData);
            }
        }

        public override bool PreProcessMessage(ref Message msg)
        {
            // WParam carries the virtual key code for key messages.
            Keys keydata = (Keys)(int)msg.WParam;

            // Arrow keys go to the base handling so IsInputKey sees them.
            switch (keydata)
            {
                case System.Windows.Forms.Keys.Left:
                case System.Windows.Forms.Keys.Down:
                case System.Windows.Forms.Keys.Up:
                case System.Windows.Forms.Keys.Right:
                    break;
                default:
                    {
                        // Other key downs and ups are raised straight as KeyDown/KeyUp, with the
                        // modifier keys held, and marked handled, so base preprocessing never sees them.
                        if (msg.Msg == WM_KEYUP)
                        {
                            this.OnKeyUp(new KeyEventArgs(keydata | ModifierKeys));
                            return true;
                        }
                        else if (msg.Msg == WM_KEYDOWN)
                        {
                            this.OnKeyDown(new KeyEventArgs(keydata | ModifierKeys));
                            return true;
                        }
                    }
                    break;
            }
            return base.PreProcessMessage(ref msg);
        }

    }
}
