using System;
using ElleLix.Diagnostics;
using ElleLix.HistClient.Database;
using ElleLix.HistClient.Util;
using System.Windows.Forms;

using System.Reflection;
using System.IO;

namespace ElleLix.HistClient.UI
{
    /// <summary>
    /// Notify form port
    /// </summary>
    public class aaServerNotifications
    {
        #region Member Variables

        private static aaLocalizer s_localizer 
            = aaLocalizer.GetLocalizer("ElleLix.HistClient.UI.Localization");
        #endregion

        /// <summary>
        /// Private constructor
        /// </summary>
        private aaServerNotifications() { }

        /// <summary>
        /// Handles a notification from the server: shows a message, asks for new
        /// server credentials, or supplies the embedded SQL script.
        /// </summary>
        public static bool NotifyUser(IWin32Window owner, IServerInterface server, aaUserNotification notice,
                                            string message, ref object data)
        {
            // Will return true on success, false on failure or cancel
            switch (notice)
            {
                case aaUserNotification.Information:         // simple msg
                    // Information notices are shown with the Error icon.
                    aaSandBox.MessageBox(owner, message, 
                                            aaUtilities.GetNewProductName(), // new product name
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Error);
                    return true;

                // The notice is shown first, and then new details are asked for. Only OK sets data
                // and returns true. A cancel leaves data untouched.
                case aaUserNotification.ServerCredentials:  // failed security 
                    // notify of problem
                    aaSandBox.MessageBox(owner, message, 
                                            null, 
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Information);

                    // ask the user for new credentials
                    using (aaServerConnectionForm sForm = new aaServerConnectionForm(false))
                    {
                        sForm.Server = server;
                        DialogResult result = sForm.ShowDialog(owner);
                        if (result == DialogResult.OK)
                        {
                            // A new server object from the factory, under the same name, receives
                            // the entered login details. The passed-in server is never modified.
                            IServerInterface loginServer
                                = aaServerFactory.Create(server.Name) as IServerInterface;

                            sForm.ServerConnectionControl.CopyTo(loginServer);
                            data = loginServer;
                        }

                        return (result == DialogResult.OK);
                    }

                case aaUserNotification.QueryInsert:         // can optionally insert 
                    // load resources, when we are inside the .dll
                    try
                    {
                        // The resource name is the default namespace plus the folder path of the
                        // embedded file. If the file is moved or renamed, the stream is null, the
                        // reader throws, and the error is logged and false returned.
                        using (Stream input 
                            = Assembly.GetExecutingAssembly().GetManifestResourceStream(
                                       "ElleLix.HistClient.UI.ServerUtils.HistClient.SQL"))
                        {
                            // The reader is not disposed separately; the stream it wraps is closed
                            // by the using block.
                            StreamReader rd = new StreamReader(input);
                            data = rd.ReadToEnd();                        
                            return true;
                        }
                    }
                    catch (Exception ex)
                    {
                        // log
                        Logger.LogError(s_localizer.Format("UI_ServNotificatioMsg", ex.ToString()));
                    }
                    return false;

                default:
                    return false;

            }
        } 
    }
}
