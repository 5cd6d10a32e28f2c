using melretro.GBI.Common.Models;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;

namespace melretro.GBI.Common.Interfaces
{
    /// <summary>
    /// The rule for one graphic, with thumbnails and placement options; it raises property-change
    /// notifications so bound views refresh.
    /// </summary>
    public interface IGalaxyGraphicRule : IGalaxyRule, IBindable, IKeyed, IImportable, IContextualisable<GalaxyGraphicContext>, INotifyPropertyChanged
    {

        /// <summary>
        /// The AA Template path of the graphic, must be relative to the Active Factory folder
        /// </summary>
        String AATemplate { get; }
        /// <summary>
        /// The published AA Graphic corresponding to the graphic if exists,
        /// This Graphic can be a full graphic, or a modified smartsymbol 
        /// </summary>
        String AAGraphic { get; }

        /// <summary>
        /// Unlike the read-only template and graphic paths, the folder path can be set.
        /// </summary>
        String FolderPath { get; set; }

        ImageSource SourceThumbnail { get; set; }
        ImageSource TargetThumbnail { get; set; }
      

        /// <summary>
        /// What to do if the graphic already exists on the target
        /// </summary>
        ActionIfExists ActionIfExists { get; set; }

        /// <summary>
        /// These are the import choices; the Get methods map them to WPF alignment values.
        /// </summary>
        ImportHorizontalAlignment HorizontalAlignment { get; set; }
        ImportVerticalAlignment VerticalAlignment { get; set; }

         /// <summary>
         /// Both methods return WPF layout types, so callers can apply the result directly to
         /// elements.
         /// </summary>
         HorizontalAlignment GetHorizontalAlignment();

         VerticalAlignment GetVerticalAlignment();

    }
}
