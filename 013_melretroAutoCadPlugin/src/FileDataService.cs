/*
 * Supplies plugin models to callers through a callback. One service always passes null. The other
 * builds a plugin, attaches a dialog service, calls Connect, then hands the model to the callback.
 */
using System;

using melretro.AutoCadPlugin.Models;
using melretro.AutoCadPlugin.Interfaces;
using melretro.GBI.Common.Models;


internal sealed class NullDataService : IDataService
{
    public void GetData(Action<melretro.AutoCadPlugin.Models.AutoCadPlugin> callback)
    {
        callback(null);
    }

}

internal sealed class AutoCadDataService : IDataService
{
    public void GetData(Action<melretro.AutoCadPlugin.Models.AutoCadPlugin> callback)
    {
        melretro.AutoCadPlugin.Models.AutoCadPlugin item = new melretro.AutoCadPlugin.Models.AutoCadPlugin();

        item.ConnectionDialogService = new melretro.GBI.Common.Services.AutomationDialogService() { ViewModel = StringResources.bl(1296820368) };

        // Connect runs after the dialog service is assigned and before the callback.
        item.Connect(null);

        callback(item);
    }
}
