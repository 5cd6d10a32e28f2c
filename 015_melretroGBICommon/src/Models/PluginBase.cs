/*
 * Supplies default plugin behavior: a thumbnail image, a connection model, and error handling
 * driven by ErrorHandlingAction flags. The connection reports disconnected until a subclass
 * overrides Connected, Connect and Disconnect. Subclasses raise ConnectionChanged through
 * OnConnectionChanged. They must also implement LogError, which derived HandleError overrides call
 * for their own log flags.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using melretro.GBI.Common.Interfaces;
using melretro.GBI.Common.Localization;
using MVVMHelper;

namespace melretro.GBI.Common.Models
{
    public abstract class PluginBase : IPlugin
    {
        private System.Windows.Controls.Image m_Image = new Image();

        public PluginBase() {

            // getImageSource is virtual and called here, so an override runs before the derived
            // constructor body and must not depend on its fields.
            m_Image.Source = getImageSource();
        }

        protected virtual ImageSource getImageSource()
        {
            return Properties.Resources.plugin.ToImageSource();
        }

        #region IConnectable Members

        public virtual bool Connected
        {
            get { return false; }
        }

        public virtual string ConnectionStatus
        {
            get { return Connected ? Resources.lblConnected : Resources.lblNotConnected; }
        }

        /// <summary>
        /// Makes no connection attempt and reports Connected, which is false unless overridden.
        /// </summary>
        public virtual bool Connect(object parameter = null) { return this.Connected; }

        public virtual bool Disconnect() { return false; }

        public event EventHandler ConnectionChanged;

        public virtual IDialogService ConnectionDialogService { get; set; }

        #endregion

        #region IOwned members

        public virtual Window OwnerWindow { get; set; }

        #endregion

        #region IThumbnailed Members

        public System.Windows.Controls.Image Thumbnail
        {
            get { return m_Image; }
        }

        #endregion

        #region IKeyed Members

        public virtual string Key
        {
            get { return Resources.lblPluginBaseKey; }
        }

        #endregion

        #region IDisposable Members

        public virtual void Dispose()
        {
        }

        #endregion

        #region virtual methods

        /// <summary>
        /// Passes on the given sender rather than this, so listeners see whichever object reported
        /// the change.
        /// </summary>
        public virtual void OnConnectionChanged(object sender, EventArgs e)
        {
            // Verify if our ConnectionChanged has been initialized (not null)
            if (ConnectionChanged != null)
            {
                // After initialization, trigger the eventhandler
                ConnectionChanged(sender, e);
            }
        }

        public virtual bool CanDisconnect
        {
            get { return true; }
        }

        public virtual string ConnectString { get { return Resources.lblConnect; } }

        public virtual string DisconnectString { get { return Resources.lblDisconnect; } }

        #endregion

        #region handle errors

        /// <summary>
        /// Does nothing when errorInfo or its Error is null. ShowMessageBox shows an error dialog.
        /// LogGlobal writes to the Windows Application event log under a fixed source, creating the
        /// source first if it is missing. Creating a source usually needs administrator rights, so
        /// any failure is swallowed.
        /// </summary>
        public virtual void HandleError(ExceptionInfo errorInfo)
        {
            if (errorInfo != null && errorInfo.Error != null)
            {
                if ((errorInfo.ExceptionAction & ErrorHandlingAction.ShowMessageBox) == ErrorHandlingAction.ShowMessageBox)
                {
                    System.Windows.MessageBox.Show(errorInfo.ErrorMessage, errorInfo.Title, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                }
                if ((errorInfo.ExceptionAction & ErrorHandlingAction.LogGlobal) == ErrorHandlingAction.LogGlobal)
                {
                    try
                    {
                        // With a title, the entry is "Title:", a blank line, then the message;
                        // without one it is the message alone.
                        string wholeMsg = string.IsNullOrWhiteSpace(errorInfo.Title) ? errorInfo.ErrorMessage : string.Format("{0}:{2}{2}{1}", errorInfo.Title, errorInfo.ErrorMessage, System.Environment.NewLine);
                        // Create the source, if it does not already exist.
                        if (!System.Diagnostics.EventLog.SourceExists("GalaxyToolbox"))
                        {
                            System.Diagnostics.EventLog.CreateEventSource("GalaxyToolbox", "Application");
                        }

                        System.Diagnostics.EventLog.WriteEntry("GalaxyToolbox", wholeMsg);
                    }
                    catch (Exception)
                    {
                        // Catch all
                    }
                }

            }
        }

        public abstract void LogError(ExceptionInfo errorInfo);

        #endregion

    }
}
