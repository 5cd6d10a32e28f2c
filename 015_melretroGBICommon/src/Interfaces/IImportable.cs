/*
 * Tracks an item's import progress: whether it was imported, its status value and text, and
 * whether it is still being processed.
 */
using melretro.GBI.Common.Models;
using System;

namespace melretro.GBI.Common.Interfaces
{
    public interface IImportable
    {
        bool Imported { get; set; }
        ImportStatus ImportStatus { get; set; }
        String ImportStatusString { get; set; } 
        bool Processing { get; set; }


      
    }
}
