using System;
using System.Collections.Generic;

namespace melretro.GBI.Common.Interfaces
{
    /// <summary>
    /// Represents a Target plug-in for PlugIns architecture
    /// </summary>
    public interface ITarget : IPlugin, IConnectable, IOwned, IThumbnailed, IKeyed, IDisposable
    {
        /// <summary>
        /// Dialog services are assigned from outside so the target can open modal windows.
        /// </summary>
        IDialogService ImportDialogService { get; set; }
        IDialogService GalaxyBindingEditorDialogService { get; set; }

        /// <summary>
        /// maxElementsPerGraphic limits how many elements each graphic may hold during import.
        /// </summary>
        void Import(IEnumerable<IGalaxyGraphic> graphics,System.Threading.CancellationTokenSource cancellationTokenSource, int maxElementsPerGraphic);

        /// <summary>
        /// The source is passed so the editor can read source data; the edited bindings are
        /// returned.
        /// </summary>
        IGalaxyBindable EditBindings(IGalaxyBindable bindings, ISource source);
        string BrowseGraphic();
        /// <summary>
        /// Browsing an attribute needs its owning graphic rule to narrow the choices.
        /// </summary>
        String BrowseAttribute(IGalaxyGraphicRule graphicRule, IGalaxyAttributeRule attributeRule);
        /// <summary>
        /// Checks existence of bindable items in the target
        /// </summary>
        /// <remarks>
        /// Using sets becasue the number of bindables to check can be hight --> avoid redundancy
        /// </remarks>
        bool CheckExistence(IEnumerable<IGalaxyBindable> bindingsCollection);
    }
}
