/*
 * Declares a dual COM interface with a fixed GUID exposing five queries: four returning strings
 * and one boolean MDACOk check.
 */
using System;
using System.Security.Permissions;
using System.Runtime.InteropServices;

namespace ElleLix.HistClient.Util
{
   /// <summary>
   /// Interface ID for 'IHistClientGlobalFunctions'
   /// </summary>
   [ComVisible(true)]
   [Guid("672460C3-28C3-44c6-8B2C-6E9A9ABAC118")]
   [InterfaceType(ComInterfaceType.InterfaceIsDual)]
   public interface IHistClientGlobalFunctions
   {
      string GetAFVersion();
      string GetDictionaryPath();
      string GetInstallPath();
      bool MDACOk();
      string GetWorkstationName();
   }
}
