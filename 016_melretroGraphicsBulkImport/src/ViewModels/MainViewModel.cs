/*
 * Drives the bulk-import wizard. On construction it creates the plug-ins found beside the
 * executable and sorts them into sources and targets; selecting a source or target hooks its
 * ConnectionChanged event and keeps the source pointed at the chosen target. CurrentStep moves one
 * step at a time through Next and Back, and CanLeaveStep decides when moving forward is allowed.
 * RunImport exports the checked graphics and then imports the survivors on a background task,
 * counting progress from status changes on each graphic's rule, and Cleanup disconnects and
 * disposes every plug-in.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.CommandWpf;
using melretro.GBI.Common;
using melretro.GBI.Common.Attributes;
using melretro.GBI.Common.Extensions;
using melretro.GBI.Common.Interfaces;
using melretro.GBI.Common.Models;
using melretro.GraphicsBulkImport.Localization;
using melretro.GraphicsBulkImport.Properties;

namespace melretro.GraphicsBulkImport.ViewModels
{
    /// <summary>
    /// The wizard: choose a source and a target plug-in, connect both, set up the bindings of the
    /// source's graphics, then export them from the source and import them into the target.
    /// </summary>
    public class MainViewModel : ViewModelBase
    {
        /// <summary>
        /// Step indices in wizard order; Next and Back add or subtract one, and CanLeaveStep
        /// switches on these values, so the numbering has to stay consecutive.
        /// </summary>
        public const int PluginSelectionStep = 0;
        public const int PluginConnectionStep = 1;
        public const int SettingsStep = 2;
        public const int ProcessingStep = 3;

        private readonly ObservableCollection<ISource> _sources = new ObservableCollection<ISource>();
        private readonly ObservableCollection<ITarget> _targets = new ObservableCollection<ITarget>();
        /// <summary>
        /// Each created plug-in's Guid key; the selected source's key is saved as LastPlugin so it
        /// can be reselected on the next start.
        /// </summary>
        private readonly Dictionary<IPlugin, Guid> _pluginIds = new Dictionary<IPlugin, Guid>();
        private readonly ObservableCollection<string> _steps = new ObservableCollection<string>();
        private ISource _selectedSource;
        private ITarget _selectedTarget;
        private int _currentStep;
        private Window _ownerWindow;
        private bool _isImporting;
        private int _progress;
        /// <summary>
        /// Stays 1 until RunImport sets it to twice the number of graphics.
        /// </summary>
        private int _progressMaximum = 1;
        private string _statusMessage;
        /// <summary>
        /// Graphics of the current or last run; replaced at the start of each RunImport and read by
        /// the background task and the closing message.
        /// </summary>
        private List<IGalaxyGraphic> _importing = new List<IGalaxyGraphic>();
        private CancellationTokenSource _cancellation;
        /// <summary>
        /// Sets, so a rule counts at most once per phase; _exported also serves as the lock for
        /// both.
        /// </summary>
        private readonly HashSet<IGalaxyGraphicRule> _exported = new HashSet<IGalaxyGraphicRule>();
        private readonly HashSet<IGalaxyGraphicRule> _imported = new HashSet<IGalaxyGraphicRule>();
        /// <summary>
        /// True while source.Export runs; it decides which set a settled status goes into, and the
        /// worker clears it before the import starts.
        /// </summary>
        private bool _exporting;
        private RelayCommand<IConnectable> _connect;
        private RelayCommand _next, _back, _import, _cancel;

        public MainViewModel()
        {
            // In the designer no plug-ins are loaded and the collections stay empty.
            if (IsInDesignMode)
                return;
            LoadPlugins(AppDomain.CurrentDomain.BaseDirectory);
        }

        #region Plug-ins

        public ObservableCollection<ISource> Sources => _sources;

        public ObservableCollection<ITarget> Targets => _targets;

        /// <summary>Creates each plug-in found beside the wizard and selects the last source used.</summary>
        private void LoadPlugins(string folder)
        {
            // Each entry pairs a Guid key with a plug-in type; a type that fails to construct is
            // logged and skipped so the remaining plug-ins still load.
            foreach (var entry in PluginCatalog.FindPluginTypes(PluginCatalog.LoadPluginAssemblies(folder)))
            {
                IPlugin plugin;
                try
                {
                    // A type that is not an IPlugin yields null here and is skipped below.
                    plugin = Activator.CreateInstance(entry.Value) as IPlugin;
                }
                catch (Exception ex)
                {
                    ErrorLogger.AddError(new ExceptionInfo(ex, entry.Value.FullName, ErrorHandlingAction.LogGlobal));
                    continue;
                }
                if (plugin == null)
                    continue;
                _pluginIds[plugin] = entry.Key;
                // A plug-in that is both an ISource and an ITarget is listed only as a source.
                if (plugin is ISource)
                    _sources.Add((ISource)plugin);
                else if (plugin is ITarget)
                    _targets.Add((ITarget)plugin);
            }
            // Reselects the remembered source, falls back to the first one, or gives null when
            // there are none; going through the setter saves LastPlugin again.
            SelectedSource = _sources.FirstOrDefault(s => _pluginIds[s] == Settings.Default.LastPlugin) ?? _sources.FirstOrDefault();
            SelectedTarget = _targets.FirstOrDefault();
        }

        public ISource SelectedSource
        {
            get { return _selectedSource; }
            set
            {
                // The guard also keeps the handler from being attached twice to the same source.
                if (_selectedSource == value)
                    return;
                // Detached so the old source's connection changes no longer refresh the list.
                if (_selectedSource != null)
                    _selectedSource.ConnectionChanged -= PluginConnectionChanged;
                _selectedSource = value;
                if (_selectedSource != null)
                {
                    _selectedSource.ConnectionChanged += PluginConnectionChanged;
                    _selectedSource.OwnerWindow = _ownerWindow;
                    _selectedSource.Target = _selectedTarget;
                    // The value has to come from Sources, since only created plug-ins have a key
                    // in _pluginIds; the choice is saved on every change.
                    Settings.Default.LastPlugin = _pluginIds[_selectedSource];
                    Settings.Default.Save();
                }
                RaisePropertyChanged(() => SelectedSource);
                RaisePropertyChanged(() => ImportList);
            }
        }

        public ITarget SelectedTarget
        {
            get { return _selectedTarget; }
            set
            {
                if (_selectedTarget == value)
                    return;
                if (_selectedTarget != null)
                    _selectedTarget.ConnectionChanged -= PluginConnectionChanged;
                _selectedTarget = value;
                if (_selectedTarget != null)
                {
                    _selectedTarget.ConnectionChanged += PluginConnectionChanged;
                    _selectedTarget.OwnerWindow = _ownerWindow;
                }
                // The source always follows the current target, including when the target is set
                // to null.
                if (_selectedSource != null)
                    _selectedSource.Target = _selectedTarget;
                RaisePropertyChanged(() => SelectedTarget);
            }
        }

        public Window OwnerWindow
        {
            get { return _ownerWindow; }
            set
            {
                _ownerWindow = value;
                // Pushed to every plug-in, not only the selected ones, so a later selection
                // already has it.
                foreach (IPlugin plugin in _sources.Cast<IPlugin>().Concat(_targets))
                    plugin.OwnerWindow = value;
            }
        }

        /// <summary>The graphics the source read, each with its bindings and import status.</summary>
        public IEnumerable<IGalaxyGraphic> ImportList
        {
            // Every read calls GetImportedGraphicsList again; CanLeaveStep, RunImport and the
            // bindings all go through here.
            get { return _selectedSource != null && _selectedSource.Connected ? _selectedSource.GetImportedGraphicsList() : Enumerable.Empty<IGalaxyGraphic>(); }
        }

        /// <summary>
        /// Raised only by the selected source or target; StatusMessage depends on their connection
        /// state, so it is refreshed together with the list.
        /// </summary>
        private void PluginConnectionChanged(object sender, EventArgs e)
        {
            RaisePropertyChanged(() => ImportList);
            RaisePropertyChanged(() => StatusMessage);
            ErrorLogger.HandleErrors(sender as IPlugin);
        }

        public RelayCommand<IConnectable> Connect => _connect ?? (_connect = new RelayCommand<IConnectable>(plugin =>
        {
            // Toggles the connection; a connected plug-in that cannot disconnect gets Connect
            // called again.
            if (plugin.Connected && plugin.CanDisconnect)
                plugin.Disconnect();
            else
                plugin.Connect();
            ErrorLogger.HandleErrors(plugin as IPlugin);
        }, plugin => plugin != null && !IsImporting));

        /// <summary>Has the selected source open the given files without its file dialog.</summary>
        public void OpenSourceFiles(IEnumerable<string> files)
        {
            if (_selectedSource == null)
                return;
            _selectedSource.Connect(files);
            ErrorLogger.HandleErrors(_selectedSource);
            // Only advances from the selection step to the connection step and never moves back;
            // if the source did not connect, the step stays where it was.
            if (_selectedSource.Connected && CurrentStep < PluginConnectionStep)
                CurrentStep = PluginConnectionStep;
        }

        #endregion

        #region Steps

        public ObservableCollection<string> Steps => _steps;

        /// <summary>Lists the wizard's steps and starts at the first.</summary>
        public void InitStepsUI()
        {
            // Cleared first so the list can be rebuilt; the entries' order matches the step
            // constants.
            _steps.Clear();
            _steps.Add(Resources.lblPluginSelectionStepDescription);
            _steps.Add(Resources.lblPluginConnectionStepDescription);
            _steps.Add(Resources.lblSettingsUIStepDescription);
            _steps.Add(Resources.lblProcessingStepDescription);
            CurrentStep = PluginSelectionStep;
        }

        public int CurrentStep
        {
            get { return _currentStep; }
            set
            {
                // Set returns true only when the value changed, and StatusMessage depends on the
                // step.
                if (Set(ref _currentStep, value))
                    RaisePropertyChanged(() => StatusMessage);
            }
        }

        /// <summary>A step can be left forward once what it sets up is there.</summary>
        public bool CanLeaveStep(int step)
        {
            // ProcessingStep and any unknown value return false, so Next stops at the last step.
            switch (step)
            {
                case PluginSelectionStep:
                    return _selectedSource != null && _selectedTarget != null;
                case PluginConnectionStep:
                    return _selectedSource != null && _selectedSource.Connected && _selectedTarget != null && _selectedTarget.Connected;
                case SettingsStep:
                    // At least one graphic has to be checked for import.
                    return ImportList.Any(g => g.Bindings.GraphicRule.Imported);
                default:
                    return false;
            }
        }

        /// <summary>
        /// Example: at SettingsStep (2) with one checked graphic, Next moves to 3; at 3 Next is
        /// disabled, and Back is disabled at 0.
        /// </summary>
        public RelayCommand Next => _next ?? (_next = new RelayCommand(() => CurrentStep++, () => !IsImporting && CurrentStep < ProcessingStep && CanLeaveStep(CurrentStep)));

        public RelayCommand Back => _back ?? (_back = new RelayCommand(() => CurrentStep--, () => !IsImporting && CurrentStep > PluginSelectionStep));

        /// <summary>What is missing before the wizard can go on, or how the import went.</summary>
        public string StatusMessage
        {
            get
            {
                // A stored message (the import result or the cancelling note) takes precedence
                // over the step hints, and only the start of RunImport clears it.
                if (_statusMessage != null)
                    return _statusMessage;
                // The source is checked before the target, so only one hint shows at a time.
                if (CurrentStep == PluginConnectionStep && (_selectedSource == null || !_selectedSource.Connected))
                    return Resources.msgNoSourceAvailable;
                if (CurrentStep == PluginConnectionStep && (_selectedTarget == null || !_selectedTarget.Connected))
                    return Resources.msgNoTargetAvailable;
                return null;
            }
            private set { Set(ref _statusMessage, value); }
        }

        #endregion

        #region Settings

        public int MaxElementsPerGraphic
        {
            get { return Settings.Default.MaxElementsPerGraphic; }
            set
            {
                // Zero, negative or unchanged values are ignored without notification, so only
                // positive values are saved.
                if (value <= 0 || value == Settings.Default.MaxElementsPerGraphic)
                    return;
                Settings.Default.MaxElementsPerGraphic = value;
                Settings.Default.Save();
                RaisePropertyChanged(() => MaxElementsPerGraphic);
            }
        }

        #endregion

        #region Import

        public bool IsImporting
        {
            get { return _isImporting; }
            private set { Set(ref _isImporting, value); }
        }

        public int Progress
        {
            get { return _progress; }
            private set { Set(ref _progress, value); }
        }

        public int ProgressMaximum
        {
            get { return _progressMaximum; }
            private set { Set(ref _progressMaximum, value); }
        }

        /// <summary>
        /// Allowed only on the processing step and while at least one graphic is checked.
        /// </summary>
        public RelayCommand Import => _import ?? (_import = new RelayCommand(() => RunImport(), () => !IsImporting && CurrentStep == ProcessingStep && CanLeaveStep(SettingsStep)));

        public RelayCommand Cancel => _cancel ?? (_cancel = new RelayCommand(() =>
        {
            StatusMessage = Resources.lblCancelling;
            // This only signals the token handed to Export and Import; RunImport replaces the
            // message with the result once they return.
            _cancellation.Cancel();
        }, () => IsImporting && _cancellation != null && !_cancellation.IsCancellationRequested));

        /// <summary>
        /// Exports the checked graphics from the source and imports those that exported into the
        /// target, off the UI thread; the progress counts the graphics that are done.
        /// </summary>
        public async Task RunImport()
        {
            var source = _selectedSource;
            var target = _selectedTarget;
            // The checked graphics are taken once here, so checks changed during the run don't
            // alter the set being processed.
            _importing = ImportList.Where(g => g.Bindings.GraphicRule.Imported).ToList();
            // Nothing to do leaves the message, progress and statuses unchanged.
            if (source == null || target == null || _importing.Count == 0)
                return;
            _cancellation = new CancellationTokenSource();
            // Read on the UI thread before the task starts, so the background work uses one fixed
            // value.
            var maxElements = MaxElementsPerGraphic;
            StatusMessage = null;
            Progress = 0;
            // Two counts per graphic, one for export and one for import: 3 graphics give a maximum
            // of 6.
            ProgressMaximum = 2 * _importing.Count;
            _exported.Clear();
            _imported.Clear();
            _exporting = true;
            foreach (var graphic in _importing)
            {
                // Ready is ignored by GraphicStatusChanged, so this reset adds no progress.
                graphic.Bindings.GraphicRule.ChangeStatus(ImportStatus.Ready);
                graphic.Bindings.GraphicRule.PropertyChanged += GraphicStatusChanged;
            }
            IsImporting = true;
            try
            {
                await Task.Run(() =>
                {
                    // Runs on a worker thread, so status changes, and GraphicStatusChanged with
                    // them, arrive on that thread.
                    source.Export(_importing, _cancellation);
                    // From here on, settled statuses are counted as imports.
                    _exporting = false;
                    // Graphics that are Failed or Cancelled after the export are left out: with 5
                    // checked and 1 failed, 4 go to the target, and the maximum of 10 is never
                    // reached by counting alone.
                    var exported = _importing.Where(g => !IsFinished(g.Bindings.GraphicRule.ImportStatus)).ToList();
                    // The import is skipped after a cancel or when nothing is left.
                    if (!_cancellation.IsCancellationRequested && exported.Count > 0)
                        target.Import(exported, _cancellation, maxElements);
                });
            }
            catch (Exception ex)
            {
                // An exception from the export or the import is logged, and the closing steps
                // still run.
                ErrorLogger.AddError(new ExceptionInfo(ex, Resources.lblImportingDialogTitle));
            }
            finally
            {
                // Always unsubscribed, so later status changes no longer move this run's progress.
                foreach (var graphic in _importing)
                    graphic.Bindings.GraphicRule.PropertyChanged -= GraphicStatusChanged;
                IsImporting = false;
            }
            // The error count is read before HandleErrors is called for the source.
            var hadErrors = ErrorLogger.ErrorCount > 0 || _importing.Any(g => g.Bindings.GraphicRule.ImportStatus == ImportStatus.Failed);
            ErrorLogger.HandleErrors(source);
            StatusMessage = ImportResultMessage(_importing, _cancellation.IsCancellationRequested, hadErrors);
            // The bar is filled at the end even when failed or skipped graphics left the count
            // short.
            Progress = ProgressMaximum;
            // The message box appears only when an owner window has been set.
            if (_ownerWindow != null)
                MessageBox.Show(_ownerWindow, StatusMessage, Resources.ImportDoneCaption, MessageBoxButton.OK, hadErrors ? MessageBoxImage.Warning : MessageBoxImage.Information);
        }

        /// <summary>
        /// Succeed is not counted here, so graphics that finished their export continue to the
        /// import.
        /// </summary>
        private static bool IsFinished(ImportStatus status)
        {
            return status == ImportStatus.Failed || status == ImportStatus.Cancelled;
        }

        // A graphic counts once when the export has settled its status, and once when the import has.
        private void GraphicStatusChanged(object sender, PropertyChangedEventArgs e)
        {
            var rule = sender as IGalaxyGraphicRule;
            // Other properties and the in-progress statuses are ignored; only a settled status
            // counts.
            if (e.PropertyName != "ImportStatus" || rule == null)
                return;
            var status = rule.ImportStatus;
            if (status == ImportStatus.Ready || status == ImportStatus.Exporting || status == ImportStatus.Importing)
                return;
            // Events come from the worker thread, so the lock keeps the two counts and Progress
            // consistent.
            lock (_exported)
            {
                (_exporting ? _exported : _imported).Add(rule);
                // Capped so a status that settles more than once can't push Progress past its
                // maximum.
                Progress = Math.Min(_exported.Count + _imported.Count, ProgressMaximum);
            }
        }

        /// <summary>The closing message: cancelled (with what was imported), with errors, or completed.</summary>
        public static string ImportResultMessage(IEnumerable<IGalaxyGraphic> graphics, bool cancelled, bool hadErrors)
        {
            // Taken as a list once, since both branches filter it.
            var rules = graphics.Select(g => g.Bindings.GraphicRule).ToList();
            // A cancel takes precedence over errors and lists the BindingKey of each graphic that
            // succeeded, one per line.
            if (cancelled)
                return Resources.ImportCancelledMessage + Environment.NewLine
                    + string.Join(Environment.NewLine, rules.Where(r => r.ImportStatus == ImportStatus.Succeed).Select(r => r.BindingKey));
            // Each graphic that did not succeed appears as "key: status string" on its own line.
            if (hadErrors)
                return Resources.ImportCompletedWithErrorMessage + Environment.NewLine
                    + string.Join(Environment.NewLine, rules.Where(r => r.ImportStatus != ImportStatus.Succeed).Select(r => r.BindingKey + ": " + r.ImportStatusString));
            return Resources.ImportCompletedMessage;
        }

        #endregion

        public override void Cleanup()
        {
            // Each plug-in has its own try, so one failure doesn't stop the others from being
            // disconnected and disposed; only connected plug-ins are disconnected first.
            foreach (IPlugin plugin in _sources.Cast<IPlugin>().Concat(_targets))
            {
                try
                {
                    if (plugin.Connected)
                        plugin.Disconnect();
                    plugin.Dispose();
                }
                catch (Exception ex)
                {
                    ErrorLogger.AddError(new ExceptionInfo(ex, plugin.Key, ErrorHandlingAction.LogGlobal));
                }
            }
            base.Cleanup();
        }
    }
}
