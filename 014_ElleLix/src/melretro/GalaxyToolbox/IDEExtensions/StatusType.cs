/*
 * Lists five status kinds, each tagged with a description attribute naming a key in the
 * localization Resources type.
 */
namespace melretro.GalaxyToolbox.IDEExtensions {
    using MVVMHelper;
    using melretro.GalaxyToolbox.IDEExtensions.Localization;

    public enum StatusType {

        /// <summary>
        /// Each key string is separate from its member name, so renaming a member keeps the same
        /// resource key.
        /// </summary>
        [LocalizableDescription("lblCheckedOut", typeof(Resources))]
        CheckedOut,
     
        [LocalizableDescription("lblHasWarning", typeof(Resources))]
        Warning,
        
        [LocalizableDescription("lblHasError", typeof(Resources))]
        Error,
        
        [LocalizableDescription("lblUndeployed", typeof(Resources))]
        UnDeployed,
        
        [LocalizableDescription("lblPendingChanges", typeof(Resources))]
        PendingChanges,
    }
}
