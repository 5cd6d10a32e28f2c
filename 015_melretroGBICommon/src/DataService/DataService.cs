using System;
using melretro.GBI.Common.Interfaces;
using melretro.GBI.Common.Models;

namespace melretro.GBI.Common.DataService
{
    /// <summary>
    /// A service giving simple data to use in the application
    /// Do not use a static context
    /// </summary>
    public class DataService : IDataService
    {
        public void GetData(Action<ConcatenatedValue> callback)
        {
            // Hands the callback null, so callers must handle a missing value.
            callback(null);
        }
        public void GetData(Action<IGalaxyBindable> callback)
        {
            // Returns bindings built on a new template, not on any loaded data.
            callback(new GalaxyBindings(new TemplateBase("")));
        }
    }
}
