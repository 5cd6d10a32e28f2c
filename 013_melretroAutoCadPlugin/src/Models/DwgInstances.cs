/*
 * Observable list of DwgInstance objects that DwgContent exposes read-only and that blocks and
 * layers filter.
 */
using System.Collections.ObjectModel;
using melretro.GBI.Common.Interfaces;

namespace melretro.AutoCadPlugin.Models
{
    public class DwgInstances : ObservableCollection<DwgInstance>
    {
    }
}
