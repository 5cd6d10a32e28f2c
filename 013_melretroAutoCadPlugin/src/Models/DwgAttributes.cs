/*
 * Observable list of DwgAttribute items that a DwgInstance owns and turns into a key-indexed
 * dictionary on each read.
 */
using System.Collections.ObjectModel;
using melretro.GBI.Common.Interfaces;

namespace melretro.AutoCadPlugin.Models
{
    public class DwgAttributes : ObservableCollection<DwgAttribute>
    {
    }
}
