using melretro.AutoCadPlugin.Models;

namespace melretro.AutoCadPlugin.Interfaces
{
    /// <summary>
    /// Reads a drawing file into its layers, blocks, instances and layouts.
    /// </summary>
    public interface IDwgReader
    {
        DwgContent Read(string filePath, System.Windows.Window ownerWindow = null);
    }
}
