using System;
using ArchestrA.Configuration;
using melretro.ArchestrAPlugIn.Interfaces;

namespace melretro.ArchestrAPlugIn.DataService
{
    public class DataService : IDataService
    {
        #region Constructor
        public DataService()
        {
        }
        #endregion

        #region IDataService Members
        /// <summary>
        /// Galaxy data retreival method
        /// </summary>
        /// <param name="callback"></param>
        public void GetData(Action<Galaxy> callback)
        {
            callback(new Galaxy());
        }

        /// <summary>
        /// Galaxy data retreival method for embedded
        /// </summary>
        /// <param name="callback"></param>
        public void GetData(Action<EmbeddedConfigurationInfo> callback)
        {
            callback(new EmbeddedConfigurationInfo());
        }
        #endregion
    }
}
