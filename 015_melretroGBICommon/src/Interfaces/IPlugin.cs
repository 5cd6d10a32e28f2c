/*
 * Joins connection, owner window, thumbnail, key and disposal for a plug-in, and adds error
 * handling.
 */
using melretro.GBI.Common.Models;
using System;

namespace melretro.GBI.Common.Interfaces
{
    public interface IPlugin : IConnectable, IOwned , IThumbnailed, IKeyed , IDisposable
    {
        void HandleError(ExceptionInfo errorInfo);
    }
}
