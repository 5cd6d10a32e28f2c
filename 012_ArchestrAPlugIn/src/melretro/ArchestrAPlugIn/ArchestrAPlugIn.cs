/*
 * Connects the host application to a Galaxy and exposes that connection through the
 * PluginTargetBase overrides. One Galaxy instance, held in _galaxy, is shared by every member.
 * Connect gathers a client name and a galaxy name through a dialog service and then connects on a
 * task executor. Binding editing, import, existence checks and browsing hand that same instance to
 * dialogs and helper classes. Connection changes are announced through OnConnectionChanged, and
 * Dispose ends the instance's lifetime.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using melretro.ArchestrAPlugIn.Localization;
using melretro.ArchestrAPlugIn.ViewModels;
using melretro.ArchestrAPlugIn.Views;
using melretro.GBI.Common;
using melretro.GBI.Common.Attributes;
using melretro.GBI.Common.Interfaces;
using melretro.GBI.Common.Models;
using melretro.GBI.Common.Services;
using melretro.GBI.Common.ViewModels;
using MVVMHelper;
using MVVMHelper.Commands;

namespace melretro.ArchestrAPlugIn
{
    [GBIPlugin("AE49C52D-C7B7-44CB-8582-F37019437E88")]
    public class ArchestrAPlugin : PluginTargetBase
    {
        /// <summary>
        /// Created together with the plugin and set to null only by Dispose; after that, Connected
        /// is false and ConnectionStatus is an empty string.
        /// </summary>
        private Galaxy _galaxy = new Galaxy();

        public ArchestrAPlugin()
            : base()
        {
            // Registers this exception type name with the error reporter's filter at construction,
            // before any connection is attempted.
            ErrorReporter.AddErrorTypeToFilter("ArchestrA.GEDataAccess.aaGR_EDataException");
        }

        /// <summary>
        /// Plugin key
        /// </summary>
        public override string Key
        {
            get
            {
                return Localization.Resources.lblArchestrAKey;
            }
        }

        /// <summary>
        /// Gets the ArchestrA image
        /// </summary>
        /// <returns>image</returns>
        protected override ImageSource getImageSource()
        {
            return ImageResources.GetPluginIconBitmap().ToImageSource();
        }

        /// <summary>
        /// Is the plugin connected?
        /// </summary>
        public override bool Connected
        {
            // The null check covers the state after Dispose.
            get { return _galaxy != null && _galaxy.Connected; }
        }

        /// <summary>
        /// Connection status
        /// </summary>
        public override string ConnectionStatus
        {
            get
            {
                if (_galaxy == null)
                    return string.Empty;

                return _galaxy.ConnectionStatus;
            }
        }

        /// <summary>
        /// Connect to a Galaxy Repository
        /// </summary>
        /// <param name="parameter">Optional parameters for use by the plugin, if needed.</param>
        /// <returns>Connection successful</returns>
        public override bool Connect(object parameter = null)
        {
            var result = false;

            // A string sequence carries the galaxy name first and the client name second; any
            // other parameter type falls through to whatever dialog service is already set.
            if (parameter is IEnumerable<string>)
            {
                var connectionInfo = parameter as IEnumerable<string>;
                // Example: {"G1"} gives client = Environment.MachineName and galaxy "G1"; {"G1",
                // "PC2"} gives client "PC2". An empty sequence gives an empty galaxy name.
                var clientName = connectionInfo.Count() > 1 ? connectionInfo.ElementAt(1) : Environment.MachineName;
                var galaxyName = connectionInfo.Count() > 0 ? connectionInfo.First() : string.Empty;

                // Only a non-empty galaxy name replaces ConnectionDialogService with an automation
                // service pre-filled with both names; otherwise the current service is kept.
                if (galaxyName != string.Empty)
                {
                    ConnectionDialogService = new AutomationDialogService()
                    {
                        ViewModel = new GalaxyConnectionInfoViewModel()
                        {
                            Model = new GalaxyConnectionInfo(clientName, galaxyName)
                        }
                    };
                }
            }

            // The fallback standard dialog is stored in the property, so later calls reuse it
            // instead of building a new one.
            if (ConnectionDialogService == null)
                ConnectionDialogService = new StandardDialogService<ConnectionForm>();

            var showDialogResult = ConnectionDialogService.ShowDialog(OwnerWindow);
            // If the dialog is cancelled or returns another view model type, result stays false:
            // nothing is disconnected, no event is raised and the current connection state is
            // returned.
            if (showDialogResult.HasValue && showDialogResult.Value
                && ConnectionDialogService.ViewModel is GalaxyConnectionInfoViewModel)
            {
                result = true;
                // Any existing connection is closed first; if one was open, Disconnect raises its
                // own ConnectionChanged, so a reconnect can raise the event twice.
                Disconnect();

                var viewModel = ConnectionDialogService.ViewModel as GalaxyConnectionInfoViewModel;
                GalaxyConnectionInfo connectionInfo = viewModel.Model;

                var executer = new TaskExecutorBaseClass();

                executer.TaskLabel = string.Format("{0} ({1})", Localization.Resources.lblConnectionForm, connectionInfo.GalaxyName);
                executer.OwnerWindow = OwnerWindow;
                // The executor runs _galaxy.Connect with the names from the dialog; Connect
                // ignores the task's return value and reads _galaxy.Connected afterwards.
                executer.Task = (args) =>
                {
                    return _galaxy.Connect(connectionInfo.ClientName, connectionInfo.GalaxyName);
                };

                executer.Execute();
            }

            // Raised whenever the dialog was confirmed, even if the connection attempt itself
            // failed.
            if (result)
                OnConnectionChanged(this, new EventArgs());

            return _galaxy != null && _galaxy.Connected;
        }

        /// <summary>
        /// Disconnect from Galaxy
        /// </summary>
        /// <returns>Disconnect successful</returns>
        public override bool Disconnect()
        {
            // Returns true without doing anything when there is no connection to close.
            if (Connected)
            {
                _galaxy.Disconnect();
                
                OnConnectionChanged(this, new EventArgs());
                return !_galaxy.Connected;
            }
            return true;
        }

        /// <summary>
        /// Dispose
        /// </summary>
        public override void Dispose()
        {
            // Disconnects regardless of Connected, then disposes and clears the field, so a second
            // Dispose does nothing.
            if (_galaxy != null)
            {
                _galaxy.Disconnect();
                _galaxy.Dispose();
                _galaxy = null;
            }
        }

        /// <summary>
        /// Edit Galaxy bindings
        /// </summary>
        /// <param name="bindings">IGalaxyBindable</param>
        /// <returns>IGalaxyBindable</returns>
        public override IGalaxyBindable EditBindings(IGalaxyBindable bindings, ISource source)
        {
            // The incoming bindings are wrapped in a new GalaxyBindings model, and the original
            // object is returned unchanged when the dialog is not confirmed.
            var galaxyBindingsViewModel = new GalaxyBindingsViewModel(this, source)
            {
                Model = new GalaxyBindings(bindings)
            };

            if (GalaxyBindingEditorDialogService == null)
                GalaxyBindingEditorDialogService = new StandardDialogService<GalaxyBindingEditor>();

            // Only a StandardDialogService gets this view model injected; any other service keeps
            // its own view model, and that is the one read back after the dialog closes.
            if (GalaxyBindingEditorDialogService is StandardDialogService<GalaxyBindingEditor>)
            {
                (GalaxyBindingEditorDialogService as StandardDialogService<GalaxyBindingEditor>).ViewModel = galaxyBindingsViewModel;
            }

            var result = GalaxyBindingEditorDialogService.ShowDialog(OwnerWindow);
            if (result.HasValue && result.Value)
            {
                var viewModel = GalaxyBindingEditorDialogService.ViewModel as GalaxyBindingsViewModel;

                return viewModel.Model;
            }

            return bindings;
        }

        /// <summary>
        /// Import collection of IGalaxyGraphics
        /// </summary>
        /// <param name="graphics">Collection of IGalaxyGraphics</param>
        public override void Import(IEnumerable<IGalaxyGraphic> graphics, System.Threading.CancellationTokenSource cancellationTokenSource, int maxElementsPerGraphic)
        {
            // Takes the token from the caller's CancellationTokenSource and passes it, with the
            // shared galaxy and the import dialog service, to GraphicOperations.
            GraphicOperations.Import(this, graphics, _galaxy, OwnerWindow, ImportDialogService, cancellationTokenSource.Token, maxElementsPerGraphic);
        }

        /// <summary>
        /// Can the plugin disconnect from galxay
        /// </summary>
        public override bool CanDisconnect
        {
            get
            {
                // A galaxy that reports Embedded cannot be disconnected by the plugin.
                return !_galaxy.Embedded;
            }
        }

        /// <summary>
        /// Check the existence of the IGaalxyBindables and update the status if they are bound
        /// </summary>
        /// <param name="bindingsCollection">Collection of IGalaxyBindables</param>
        /// <returns>True if any exist</returns>
        public override bool CheckExistence(IEnumerable<IGalaxyBindable> bindingsCollection)
        {
            bool result = false;
            // Takes a snapshot of the error count so that errors logged by the checker for
            // individual bindables can be detected afterwards.
            int errorCountBefore = ErrorLogger.ErrorCount;

            result = BindableExistenceChecker.Check(bindingsCollection, _galaxy, OwnerWindow);

            if (ErrorLogger.ErrorCount > errorCountBefore)
            {
                // If any per-item error was added, one summary error is appended and all collected
                // errors are handled together.
                ErrorLogger.AddError(new ExceptionInfo(new Exception(Resources.msgErrorCheckingExistence),
                                                     Resources.lblCheckingGraphics, ErrorHandlingAction.Ok));
                ErrorLogger.HandleErrors(this);
            }

            return result;
        }

        #region IArchestraProvider Members

        /// <summary>
        /// Browse graphic.
        /// </summary>
        /// <returns>Symbol name</returns>
        public override string BrowseGraphic()
        {
            return _galaxy.BrowseSymbol();
        }

        /// <summary>
        /// Browse attribute.
        /// </summary>
        /// <param name="graphicRule"></param>
        /// <param name="attributeRule"></param>
        /// <returns>Attribute name</returns>
        public override string BrowseAttribute(IGalaxyGraphicRule graphicRule, IGalaxyAttributeRule attributeRule)
        {
            return _galaxy.BrowseAttribute(graphicRule, attributeRule);
        }

        /// <summary>
        /// Get connect string.
        /// </summary>
        public override string ConnectString
        {
            get
            {
                var str = Resources.lblConnectString;

                // When embedded, the launch message replaces the normal connect text.
                if (_galaxy.Embedded)
                    str = Resources.msgLaunchedfromIDE;

                return str;
            }
        }

        /// <summary>
        /// Log an error
        /// </summary>
        /// <param name="errorInfo">ExceptionInfo representing the error.</param>
        public override void LogError(ExceptionInfo errorInfo)
        {
            // Example: title "Import" with message "Failed" gives "Import" and "Failed" on two
            // lines; a blank or whitespace title gives just "Failed".
            var title = string.IsNullOrWhiteSpace(errorInfo.Title) ? errorInfo.ErrorMessage : errorInfo.Title + Environment.NewLine + errorInfo.ErrorMessage;
            ErrorReporter.AddError(title);
        }
        #endregion
    }
}
