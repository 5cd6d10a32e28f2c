/*
 * Exposes a WPF Image control that serves as the thumbnail.
 */
using System.Windows.Controls;


namespace melretro.GBI.Common.Interfaces
{
    public interface IThumbnailed
    {
        Image Thumbnail { get; }
    }
}
