/*
 * Hands data back through callbacks, with one overload per result type.
 */
using melretro.GBI.Common.Models;
using System;

namespace melretro.GBI.Common.Interfaces
{
    public interface IDataService
    {
        void GetData(Action<ConcatenatedValue> callback);
        void GetData(Action<IGalaxyBindable> callback);
    }
}
