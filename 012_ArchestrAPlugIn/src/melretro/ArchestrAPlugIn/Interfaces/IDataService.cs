/*
 * Callback-based source of Galaxy and embedded-configuration data, one overload each.
 */
using System;

namespace melretro.ArchestrAPlugIn.Interfaces
{
    public interface IDataService
    {
        void GetData(Action<Galaxy> callback);
        void GetData(Action<EmbeddedConfigurationInfo> callback);
    }
}
