/*
 * Refreshes the rule status of each bindable against the galaxy on a task executor and reports
 * whether at least one exists. Per-item failures go to ErrorLogger and do not stop the loop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using melretro.ArchestrAPlugIn.Localization;
using melretro.GBI.Common;
using melretro.GBI.Common.Interfaces;
using melretro.GBI.Common.Models;
using MVVMHelper;

namespace melretro.ArchestrAPlugIn
{
    public static class BindableExistenceChecker
    {
        public static bool Check(IEnumerable<IGalaxyBindable> bindings, Galaxy galaxy, Window ownerWindow = null)
        {
            var result = false;
            try
            {

                var executer = new TaskExecutorBaseClass();

                // The collection is enumerated once here and again inside the task.
                var total = bindings.Count();

                // A progress bar is shown only when there is more than one bindable, and the
                // executor is visible only when an owner window is given.
                executer.HasProgressBar = total > 1;
                executer.OwnerWindow = ownerWindow;
                executer.IsVisible = ownerWindow != null;
                executer.Task = (args) =>
                    {
                        var existsResult = false;
                        var cnt = 0;
                        foreach (IGalaxyBindable bindable in bindings)
                        {
                            cnt++;
                            // CheckBindable is called before the OR, so every bindable is
                            // refreshed even after one has already been found to exist.
                            existsResult = CheckBindable(bindable, galaxy) || existsResult;
                            if (total > 1)
                                executer.ReportProgress((cnt * 100) / total);
                        }
                        return existsResult;
                    };

                executer.TaskLabel = Resources.lblCheckingGraphics;
                // Any exception, including one from this cast, is swallowed and the method returns
                // false.
                result = (bool)executer.Execute();
            }
            catch
            {
            }

            return result;
        }

        private static bool CheckBindable(IGalaxyBindable item, Galaxy galaxy)
        {
            try
            {
                // A failed refresh is logged with Skip and SkipAll actions, and the item's
                // existing status is still read below.
                galaxy.RefreshRuleStatus(item);
            }
            catch (Exception ex)
            {
                var title = string.Format(Resources.lblChecking, item.GraphicRule.BindingKey);
                var info = new ExceptionInfo(ex, title, ErrorHandlingAction.Skip | ErrorHandlingAction.SkipAll);
                ErrorLogger.AddError(info);
            }
            // Only a value equal to true counts as existing.
            return (item.GraphicRule.ExistsInGalaxy == true);
        }
    }
}
