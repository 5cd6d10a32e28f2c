/*
 * Observable list of DwgBlock objects that DwgContent indexes by key.
 */
using System.Collections.ObjectModel;
using melretro.GBI.Common.Interfaces;

namespace melretro.AutoCadPlugin.Models
{
    public class DwgBlocks : ObservableCollection<DwgBlock>
    {
    }
}
