/*
 * Observable list of DwgLayer objects that DwgContent indexes by key.
 */
using System.Collections.ObjectModel;
using melretro.GBI.Common.Interfaces;

namespace melretro.AutoCadPlugin.Models
{
    public class DwgLayers : ObservableCollection<DwgLayer>
    {
    }
}
