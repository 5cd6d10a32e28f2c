using System;

namespace melretro.GBI.Common.Interfaces
{
    /// <summary>
    /// Shared state for graphic and attribute rules: a key, an existence check and import status.
    /// </summary>
    public interface IGalaxyRule : IBindable , IKeyed, IImportable
    {
        /// <summary>
        /// If null, it has not been checked, otherwise true or false
        /// </summary>
        Boolean? ExistsInGalaxy { get; set; }
        
        /// <summary>
        /// Some value  could not exist in galaxy but it has been put directly in the value, we need to know it to correcto on galaxy 
        /// </summary>
        bool BindingKeyWasCorrected { get; }


       
    }
}
