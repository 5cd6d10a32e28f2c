namespace ElleLix.AlarmGrid.UI
{
    /// <summary>Strongly typed access to the FENTEVEX resources.</summary>
    internal static class FENTEVEX
    {
        private static global::System.Resources.ResourceManager s_resourceManager;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (s_resourceManager == null)
                {
                    s_resourceManager = new global::System.Resources.ResourceManager("ElleLix.AlarmGrid.UI.FENTEVEX", typeof(FENTEVEX).Assembly);
                }
                return s_resourceManager;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        internal static string DefaultTimeFormat => ResourceManager.GetString("DefaultTimeFormat", Culture);

        internal static string StatusBar_Connected => ResourceManager.GetString("StatusBar_Connected", Culture);

        internal static string StatusBar_NotConnected => ResourceManager.GetString("StatusBar_NotConnected", Culture);

        internal static string StatusBar_InProgress => ResourceManager.GetString("StatusBar_InProgress", Culture);

        internal static string StatusBar_CurrentAlarms => ResourceManager.GetString("StatusBar_CurrentAlarms", Culture);

        internal static string StatusBar_RecentAlarmsAndEvents => ResourceManager.GetString("StatusBar_RecentAlarmsAndEvents", Culture);

        internal static string StatusBar_HistoricalAlarms => ResourceManager.GetString("StatusBar_HistoricalAlarms", Culture);

        internal static string StatusBar_HistoricalEvents => ResourceManager.GetString("StatusBar_HistoricalEvents", Culture);

        internal static string StatusBar_HistoricalAlarmsAndEvents => ResourceManager.GetString("StatusBar_HistoricalAlarmsAndEvents", Culture);
    }
}
