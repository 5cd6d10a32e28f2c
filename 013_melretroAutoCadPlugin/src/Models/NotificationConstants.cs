namespace melretro.AutoCadPlugin.Models
{
    /// <summary>
    /// Notification texts of the messages the plug-in's view models exchange.
    /// </summary>
    public static class NotificationConstants
    {
        /// <summary>Sent with a bindings object when its list of attribute rules changed.</summary>
        public const string GalaxyGraphicAttributesListChanged = "GalaxyGraphicAttributesListChanged";
    }
}
