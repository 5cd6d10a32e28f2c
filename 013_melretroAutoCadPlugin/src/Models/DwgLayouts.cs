/*
 * Holds DwgLayout objects and raises collection-change notifications when items are added, removed
 * or replaced.
 */
using System.Collections.ObjectModel;

namespace melretro.AutoCadPlugin.Models
{
    public class DwgLayouts : ObservableCollection<DwgLayout>
    {

    }
}
