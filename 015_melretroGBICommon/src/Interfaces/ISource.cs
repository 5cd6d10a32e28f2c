/*
 * A source plug-in that shows its own control and help topic, checks and lists its bindables,
 * lists its imported graphics, and exports graphics through a dialog service towards an assigned
 * target.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;

namespace melretro.GBI.Common.Interfaces
{
    /// <summary>
    /// Represents a Source plug-in for PlugIns architecture
    /// </summary>
    public interface ISource : IPlugin , IConnectable, IOwned , IThumbnailed , IKeyed, IDisposable
    {
        IDialogService ExportDialogService { get; set; }

        /// <summary>
        /// This takes the token source itself rather than a token, so an implementation can both
        /// watch for cancellation and trigger it.
        /// </summary>
        void Export(IEnumerable<IGalaxyGraphic> exportedGraphics, System.Threading.CancellationTokenSource cancellationTokenSource);

        UserControl SourceUI { get; }

        ITarget Target { get; set; }
        int HelpTopicIndex { get; }

        bool CheckBindables();

        IEnumerable<IGalaxyBindable> GetBindableList();

        IEnumerable<IGalaxyGraphic> GetImportedGraphicsList();
        
    }
}
