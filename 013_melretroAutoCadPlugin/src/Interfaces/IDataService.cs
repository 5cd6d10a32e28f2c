/*
 * Hands the plug-in's data model to a caller through a callback.
 */
using System;

namespace melretro.AutoCadPlugin.Interfaces
{
    public interface IDataService
    {
        void GetData(Action<Models.AutoCadPlugin> callback);
    }
}
