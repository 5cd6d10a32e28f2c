namespace ElleLix.AlarmGrid.Properties
{
    /// <summary>Strongly typed access to the Resources resources.</summary>
    internal static class Resources
    {
        private static global::System.Resources.ResourceManager s_resourceManager;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (s_resourceManager == null)
                {
                    s_resourceManager = new global::System.Resources.ResourceManager("ElleLix.AlarmGrid.Properties.Resources", typeof(Resources).Assembly);
                }
                return s_resourceManager;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        internal static string FENTEVEX_Name => ResourceManager.GetString("FENTEVEX_Name", Culture);

        internal static global::System.Drawing.Bitmap ColorBox => (global::System.Drawing.Bitmap)ResourceManager.GetObject("ColorBox", Culture);

        internal static global::System.Drawing.Bitmap Add_2_16x16 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Add_2_16x16", Culture);

        internal static global::System.Drawing.Bitmap Alarm_Grid_24x24 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Alarm_Grid_24x24", Culture);

        internal static global::System.Drawing.Bitmap Alarm_Grid_Disabled_24x24 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Alarm_Grid_Disabled_24x24", Culture);

        internal static global::System.Drawing.Bitmap DBAlarm => (global::System.Drawing.Bitmap)ResourceManager.GetObject("DBAlarm", Culture);

        internal static global::System.Drawing.Bitmap Delete_2_16x16 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Delete_2_16x16", Culture);

        internal static global::System.Drawing.Bitmap DistributeAlarm => (global::System.Drawing.Bitmap)ResourceManager.GetObject("DistributeAlarm", Culture);

        internal static global::System.Drawing.Bitmap Down_2_16x16 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Down_2_16x16", Culture);

        internal static global::System.Drawing.Bitmap Export_16x16 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Export_16x16", Culture);

        internal static global::System.Drawing.Bitmap Freeze_Display_16x16 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Freeze_Display_16x16", Culture);

        internal static global::System.Drawing.Bitmap Generic_Person_Logon => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Generic_Person_Logon", Culture);

        internal static global::System.Drawing.Bitmap Generic_Person_Logon_Disabled => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Generic_Person_Logon_Disabled", Culture);

        internal static global::System.Drawing.Bitmap HiddenAlarm_16x16 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("HiddenAlarm_16x16", Culture);

        internal static global::System.Drawing.Bitmap Import_16x16 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Import_16x16", Culture);

        internal static global::System.Drawing.Bitmap Left_Arrow_24x24 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Left_Arrow_24x24", Culture);

        internal static global::System.Drawing.Bitmap Query_Filters_16x16 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Query_Filters_16x16", Culture);

        internal static global::System.Drawing.Bitmap Query_Filters_48x48 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Query_Filters_48x48", Culture);

        internal static global::System.Drawing.Bitmap Query_Filters_Error_16x16 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Query_Filters_Error_16x16", Culture);

        internal static global::System.Drawing.Bitmap Query_Filters_Error_48x48 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Query_Filters_Error_48x48", Culture);

        internal static global::System.Drawing.Bitmap RightArrow => (global::System.Drawing.Bitmap)ResourceManager.GetObject("RightArrow", Culture);

        internal static global::System.Drawing.Bitmap Right_Arrow_24x24 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Right_Arrow_24x24", Culture);

        internal static global::System.Drawing.Bitmap Run_TimeBehaviorError_16x16 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Run_TimeBehaviorError_16x16", Culture);

        internal static global::System.Drawing.Bitmap Run_TimeBehaviorError_48x48 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Run_TimeBehaviorError_48x48", Culture);

        internal static global::System.Drawing.Bitmap Run_Time_Behavior_16x16 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Run_Time_Behavior_16x16", Culture);

        internal static global::System.Drawing.Bitmap Run_Time_Behavior_48x48 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Run_Time_Behavior_48x48", Culture);

        internal static global::System.Drawing.Bitmap Time_Settings_16x16 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Time_Settings_16x16", Culture);

        internal static global::System.Drawing.Bitmap Time_Settings_48x48 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Time_Settings_48x48", Culture);

        internal static global::System.Drawing.Bitmap Time_Settings_Error_16x16 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Time_Settings_Error_16x16", Culture);

        internal static global::System.Drawing.Bitmap Time_Settings_Error_48x48 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Time_Settings_Error_48x48", Culture);

        internal static global::System.Drawing.Bitmap UnackAlarm_16x16 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("UnackAlarm_16x16", Culture);

        internal static global::System.Drawing.Bitmap Up_2_16x16 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Up_2_16x16", Culture);

        internal static global::System.Drawing.Bitmap btnbk => (global::System.Drawing.Bitmap)ResourceManager.GetObject("btnbk", Culture);

        internal static global::System.Drawing.Bitmap empty => (global::System.Drawing.Bitmap)ResourceManager.GetObject("empty", Culture);

        internal static global::System.Drawing.Bitmap smartcard => (global::System.Drawing.Bitmap)ResourceManager.GetObject("smartcard", Culture);

        internal static global::System.Drawing.Bitmap smartcard_disabled => (global::System.Drawing.Bitmap)ResourceManager.GetObject("smartcard_disabled", Culture);

        internal static global::System.Drawing.Bitmap Alarm_Mode_16x16 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Alarm_Mode_16x16", Culture);

        internal static global::System.Drawing.Bitmap Alarm_Mode_48x48 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Alarm_Mode_48x48", Culture);

        internal static global::System.Drawing.Bitmap Alarm_Mode_Error_16x16 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Alarm_Mode_Error_16x16", Culture);

        internal static global::System.Drawing.Bitmap Alarm_Mode_Error_48x48 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Alarm_Mode_Error_48x48", Culture);

        internal static global::System.Drawing.Bitmap Colors_16x16 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Colors_16x16", Culture);

        internal static global::System.Drawing.Bitmap Colors_48x48 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Colors_48x48", Culture);

        internal static global::System.Drawing.Bitmap Colors_Error_16x16 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Colors_Error_16x16", Culture);

        internal static global::System.Drawing.Bitmap Colors_Error_48x48 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Colors_Error_48x48", Culture);

        internal static global::System.Drawing.Bitmap Columns_16x16 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Columns_16x16", Culture);

        internal static global::System.Drawing.Bitmap Columns_48x48 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Columns_48x48", Culture);

        internal static global::System.Drawing.Bitmap Columns_Error_16x16 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Columns_Error_16x16", Culture);

        internal static global::System.Drawing.Bitmap Columns_Error_48x48 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Columns_Error_48x48", Culture);
    }
}
