namespace ElleLix.AlarmGrid.UI
{
    /// <summary>Strongly typed access to the FENTEVEX_Error resources.</summary>
    internal static class FENTEVEX_Error
    {
        private static global::System.Resources.ResourceManager s_resourceManager;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (s_resourceManager == null)
                {
                    s_resourceManager = new global::System.Resources.ResourceManager("ElleLix.AlarmGrid.UI.FENTEVEX_Error", typeof(FENTEVEX_Error).Assembly);
                }
                return s_resourceManager;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        internal static string Error_HideAlarm => ResourceManager.GetString("Error_HideAlarm", Culture);

        internal static string Error_InvalidColumnSet => ResourceManager.GetString("Error_InvalidColumnSet", Culture);

        internal static string Error_InvalidSortSet => ResourceManager.GetString("Error_InvalidSortSet", Culture);

        internal static string Error_NoDBName => ResourceManager.GetString("Error_NoDBName", Culture);

        internal static string Error_NoDomain => ResourceManager.GetString("Error_NoDomain", Culture);

        internal static string Error_NoServerName => ResourceManager.GetString("Error_NoServerName", Culture);

        internal static string Error_NoUserName => ResourceManager.GetString("Error_NoUserName", Culture);

        internal static string Warning_FilterLimitExceed => ResourceManager.GetString("Warning_FilterLimitExceed", Culture);

        internal static string Warning_ReSubscribe => ResourceManager.GetString("Warning_ReSubscribe", Culture);
    }
}
