using System.Windows.Forms;
using ElleLix.AlarmGrid.Common.Log;
using ElleLix.AlarmGrid.Common.Util;

namespace ElleLix.AlarmGrid.UI.Shared.Util 
{
    /// <summary>
    /// This class displays needed types of messages and 
    /// logs the same
    /// </summary>
    public class MessageUtil
    {
        /// <summary>
        /// Default Constructor
        /// </summary>
        public MessageUtil()
        {
        }
        /// <summary>
        ///  This method Displays Info Message and logs it
        /// </summary>
        /// <param name="message"> Info message to be displayed</param>
        public static void DisplayInfoMessage(string message)
        {
            // Logged before the dialog opens, because MessageBox.Show blocks this thread until the
            // operator dismisses it. The log entry exists even while the dialog is still open.
            LogInfoMessage(message);
            MessageBox.Show(message,
                StringUtil.GetLocalizationString("Info"),
                MessageBoxButtons.OK,
                MessageBoxIcon.Information);
        }
        /// <summary>
        /// this method displays Error Message and logs it
        /// </summary>
        /// <param name="message">Error message to be
        /// displayed</param>
        public static void DisplayErrorMessage(string message)
        {
            // Same order as DisplayInfoMessage: the error reaches the log before the modal dialog
            // blocks.
            LogErrorMessage(message);
            MessageBox.Show(message,
                StringUtil.GetLocalizationString("Error"),
                MessageBoxButtons.OK,
                MessageBoxIcon.Error);
        }

        /// <summary>
        /// this method displays Error Dialog
        /// </summary>
        /// <param name="message">Error message to be
        /// displayed</param>
        public static void DisplayErrorDialog(string message)
        {
            // Unlike DisplayErrorMessage, nothing is logged here. Callers that need a log entry
            // must write it themselves.
            MessageBox.Show(message, StringUtil.GetLocalizationString("Error"),
                MessageBoxButtons.OK,
                MessageBoxIcon.Error);
        }
        /// <summary>
        /// This method logs Warning Messages
        /// </summary>
        /// <param name="message">Warning Message</param>
        public static void LogWarningMessage(string message)
        {
            // Each Log method writes at the logger level of the same name, and none of them shows
            // a dialog.
            Logger.GetLog().Warn(message);
        }
        /// <summary>
        /// This method logs Error Message
        /// </summary>
        /// <param name="message">Error Message</param>
        public static void LogErrorMessage(string message)
        {
            Logger.GetLog().Error(message);
        }
        /// <summary>
        /// This method logs Info Messages
        /// </summary>
        /// <param name="message">Info Message</param>
        public static void LogInfoMessage(string message)
        {
            Logger.GetLog().Info(message);
        }
        /// <summary>
        /// This method logs Trace Message
        /// </summary>
        /// <param name="message">Trace Message</param>
        public static void LogTraceMessage(string message)
        {
            Logger.GetLog().Trace(message);
        }
        /// <summary>
        /// This method Display Warning Message and logs it
        /// </summary>
        /// <param name="message">Warning Message to be displayed</param>
        public static void DisplayWarningMessage(string message)
        {
            // Writes the same entry LogWarningMessage would, then blocks on the dialog.
            Logger.GetLog().Warn(message);
            MessageBox.Show(message,
                StringUtil.GetLocalizationString("Warning"),
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning);
        }
        /// <summary>
        /// This method displays Warning message and log it
        /// </summary>
        /// <param name="owner">
        /// Owner window for message dialog 
        /// </param>
        /// <param name="message">warning message</param>
        public static void DisplayWarningMessage(System.Windows.Forms.IWin32Window owner, string message)
        {
            Logger.GetLog().Warn(message);
            // Passing owner makes the dialog modal to that window and keeps it in front of it.
            MessageBox.Show(owner, message, StringUtil.GetLocalizationString("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// This Method displays Yes/No message
        /// </summary>
        /// <param name="message">Message to be Displayed</param>
        /// <param name="caption">Caption for the Message</param>
        public static DialogResult DisplayYesNoMessage(
            string message, string caption)
        {
            // Prompts are not logged, and the caption is shown as given rather than localized. A
            // Yes/No box has no Cancel button, so the result is DialogResult.Yes or
            // DialogResult.No.
            return (MessageBox.Show(message, caption,
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question));


        }

        /// <summary>
        /// This Method displays Yes/No message with a owner window
        /// </summary>
        /// <param name="owner">owner window of the message dialog</param>
        /// <param name="message">Message to be Displayed</param>
        /// <param name="caption">Caption for the Message</param>
        public static DialogResult DisplayYesNoMessage(IWin32Window owner,
            string message, string caption)
        {
            return (MessageBox.Show(owner, message, caption,
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question));
        }

        /// <summary>
        /// This Method displays Yes/No/Cancel message 
        /// </summary>
        /// <param name="message">Message to be Displayed</param>
        /// <param name="caption">Caption for the Message</param>
        public static DialogResult DisplayYesNoCancelMessage(
            string message, string caption)
        {
            // Closing the box or pressing Escape returns DialogResult.Cancel, so callers must
            // handle Cancel as well as Yes and No.
            return (MessageBox.Show(message, caption,
                MessageBoxButtons.YesNoCancel,
                MessageBoxIcon.Question));


        }

        /// <summary>
        /// This Method displays Yes/No/Cancel message with a owner window
        /// </summary>
        /// <param name="owner">owner window of message dialog</param>
        /// <param name="message">Message to be Displayed</param>
        /// <param name="caption">Caption for the Message</param>
        public static DialogResult DisplayYesNoCancelMessage(
            IWin32Window owner, string message, string caption)
        {
            return (MessageBox.Show(owner, message, caption,
                MessageBoxButtons.YesNoCancel,
                MessageBoxIcon.Question));


        }

        /// <summary>
        /// Displays an Error Message 
        /// </summary>
        /// <param name="message">Error message to be displayed</param>
        public static void ShowErrorMessage(string message)
        {
            // Shows the same dialog as DisplayErrorDialog and, like it, writes nothing to the log.
            MessageBox.Show(message,
                           StringUtil.GetLocalizationString("Error"),
                           MessageBoxButtons.OK,
                           MessageBoxIcon.Error);
        }

       
    }


}
