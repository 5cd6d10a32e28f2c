#region Using Directives

using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows;
using melretro.ArchestrAPlugIn;
using melretro.ArchestrAPlugIn.Localization;
using melretro.GBI.Common;
using melretro.GBI.Common.Extensions;
using melretro.GBI.Common.Interfaces;
using melretro.GBI.Common.Models;

#endregion

internal sealed class GraphicOperations
{
    #region Static Members

    /// <summary>
    /// Static, so all users share one dictionary keyed by string.
    /// </summary>
    private static Dictionary<string, string> entries;

    #endregion

    /// <summary>
    /// The symbols renamed by an import (old name, new name): embedded references to the old name
    /// follow the rename.
    /// </summary>
    public static Dictionary<string, string> GetSymbolMappings()
    {
        return entries ?? (entries = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase));
    }

    /// <summary>
    /// Imports the graphics one by one. A graphic whose target exists is replaced, renamed,
    /// skipped or asked about as its rule's ActionIfExists says; each rule's status tells how its
    /// import went. A failed graphic is reported and the next one goes on; cancelling stops the
    /// loop and marks the graphics not yet imported as cancelled.
    /// </summary>
    public static void Import(ArchestrAPlugin plugin, IEnumerable<IGalaxyGraphic> graphics, Galaxy galaxy, Window owner,
                              IDialogService importDialogService, CancellationToken cancellationToken, int maxElementsPerGraphic)
    {
        var importer = new GraphicImporter(maxElementsPerGraphic);
        var embeddedConfigurationInfos = new Dictionary<string, EmbeddedConfigurationInfo>();
        var cancelled = false;

        foreach (var graphic in graphics)
        {
            var rule = graphic.Bindings.GraphicRule;
            if (cancelled || cancellationToken.IsCancellationRequested)
            {
                cancelled = true;
                rule.ChangeStatus(ImportStatus.Cancelled);
                continue;
            }

            try
            {
                rule.ChangeStatus(ImportStatus.Importing);
                if (galaxy.ExistsGraphic(rule) && !ResolveExisting(rule, galaxy, owner, importDialogService))
                {
                    rule.ChangeStatus(ImportStatus.Cancelled, string.Format(Resources.msgObjectAlreadyExist, rule.BindingKey));
                    continue;
                }

                importer.ImportGraphic(graphic, galaxy, embeddedConfigurationInfos, cancellationToken, owner);
                rule.ChangeStatus(ImportStatus.Succeed);

                if (graphic.DeleteExchangeFileAfterImport && File.Exists(graphic.ExchangeFilePath))
                    File.Delete(graphic.ExchangeFilePath);
            }
            catch (OperationCanceledException)
            {
                cancelled = true;
                rule.ChangeStatus(ImportStatus.Cancelled);
            }
            catch (Exception ex)
            {
                rule.ChangeStatus(ImportStatus.Failed, ex.Message);
                ErrorLogger.AddError(new ExceptionInfo(ex, string.Format(Resources.lblImportingElement, rule.BindingKey), ErrorHandlingAction.PerformCustomOperation));
                ErrorLogger.HandleErrors(plugin);
            }
        }
    }

    /// <summary>
    /// Settles an existing target: Replace deletes it, Rename moves the rule to the first free
    /// name, Skip keeps it (false), Ask asks through the import dialog service when there is one,
    /// else with a message box (Yes replaces, No renames, Cancel skips).
    /// </summary>
    private static bool ResolveExisting(IGalaxyGraphicRule rule, Galaxy galaxy, Window owner, IDialogService importDialogService)
    {
        var action = rule.ActionIfExists;
        if (action == ActionIfExists.Ask)
            action = Ask(rule, owner, importDialogService);

        switch (action)
        {
            case ActionIfExists.Replace:
                if (rule.Context == GalaxyGraphicContext.Template)
                {
                    var template = galaxy.OpenObject(rule.AATemplate);
                    galaxy.DeleteSymbolInObject(template, rule);
                    galaxy.SaveObject(template);
                }
                else
                {
                    galaxy.DeleteObject(rule.BindingKey, rule.Context);
                }
                return true;

            case ActionIfExists.Rename:
                var original = rule.BindingKey;
                var count = 1;
                do
                {
                    rule.BindingKey = original + "_" + count;
                    count++;
                }
                while (galaxy.ExistsGraphic(rule));
                GetSymbolMappings()[original] = rule.BindingKey;
                return true;

            default:
                return false;
        }
    }

    private static ActionIfExists Ask(IGalaxyGraphicRule rule, Window owner, IDialogService importDialogService)
    {
        if (importDialogService != null)
        {
            importDialogService.ViewModel = rule;
            var answer = importDialogService.ShowDialog(owner);
            return answer.HasValue && answer.Value && rule.ActionIfExists != ActionIfExists.Ask ? rule.ActionIfExists : ActionIfExists.Skip;
        }

        var result = MessageBoxResult.Cancel;
        GalaSoft.MvvmLight.Threading.DispatcherHelper.UIDispatcher.Invoke(() =>
            result = MessageBox.Show(string.Format(Resources.msgObjectAlreadyExist, rule.BindingKey), Resources.lblActionIfExists,
                                     MessageBoxButton.YesNoCancel, MessageBoxImage.Warning, MessageBoxResult.No));
        switch (result)
        {
            case MessageBoxResult.Yes:
                return ActionIfExists.Replace;
            case MessageBoxResult.No:
                return ActionIfExists.Rename;
            default:
                return ActionIfExists.Skip;
        }
    }
}
