/*
 * Enumerates two contexts, each tagged with a description attribute naming a key in the
 * localization Resources type.
 */
namespace melretro.GalaxyToolbox.IDEExtensions {
    using MVVMHelper;
    using melretro.GalaxyToolbox.IDEExtensions.Localization;

    public enum GalaxyContext {

        [LocalizableDescription("lblAutomation", typeof(Resources))]
        Automation,

        [LocalizableDescription("lblGraphicToolbox", typeof(Resources))]
        GraphicToolbox,
    }
}
