/*
 * Runs the import-settings dialog before a XAML export, then either exports or cancels. If no
 * dialog service was assigned, Export creates a default one whose settings view model starts at
 * width 1280 and keeps it for later calls. The dialog runs on the UI dispatcher. An accepted
 * result hands the content and the chosen size to AAXamlExporter. Any other outcome cancels the
 * caller's token source.
 */
using melretro.AutoCadPlugin.ViewModels;
using melretro.GBI.Common.Interfaces;
using melretro.GBI.Common.Services;
using GalaSoft.MvvmLight.Threading;
using System.Collections.Generic;
using System.Threading;
using System.Windows;

namespace melretro.AutoCadPlugin.Models
{
    public class XamlExport
    {
        private IDialogService exportDialog;
        public IDialogService ExportDialogService
        {
            get { return exportDialog; }
            set { exportDialog = value; }
        }

        public void Export(DwgContent content, string folderPath, CancellationTokenSource cancellationTokenSource, IEnumerable<IGalaxyGraphic> exportedGraphics, Window ownerWindow = null)
        {
            // The default service is stored in the property, so later calls reuse the same dialog
            // and view model, along with any settings already entered.
            if (ExportDialogService == null)
            {
                ExportDialogService = new StandardDialogService<melretro.AutoCadPlugin.Views.ImportSettings>()
                {
                    ViewModel = new ImportSettingsViewModel()
                    {
                        ImportedWidth = 1280
                    }
                };
            }

            bool? result = null;

            // Invoke blocks until the dialog closes, so result is set before it is read below,
            // even when Export runs off the UI thread.
            DispatcherHelper.UIDispatcher.Invoke(() => ExportDialogService.ShowDialog(out result));

            // Both a positive result and the expected view model type are needed; a null, false or
            // foreign view model falls through to cancellation.
            if (result.HasValue && result.Value && ExportDialogService.ViewModel is ImportSettingsViewModel)
            {
                AAXamlExporter sw = new AAXamlExporter(content, ((ImportSettingsViewModel)ExportDialogService.ViewModel).ImportedSize);
                sw.Export(folderPath, cancellationTokenSource.Token, exportedGraphics, ownerWindow);
            }
            else
            {
                // Cancelling here lets the caller, which owns the token source, tell a declined
                // dialog apart from a finished export.
                cancellationTokenSource.Cancel();
            }
        }
    }
}
