namespace melretro.AutoCadPlugin.ViewModels
{
    /// <summary>
    /// Names of the properties whose changes the plug-in's view models follow.
    /// </summary>
    internal static class PropertyConstants
    {
        /// <summary>GraphicViewModel.Imported</summary>
        public const string GraphicViewModel_Imported = "Imported";

        /// <summary>GraphicViewModel.ExistsInGalaxy</summary>
        public const string GraphicViewModel_ExistsInGalaxy = "ExistsInGalaxy";
    }
}
