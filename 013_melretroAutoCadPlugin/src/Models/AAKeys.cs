namespace melretro.AutoCadPlugin.Models
{
    /// <summary>
    /// Keys the plug-in writes into the drawing.
    /// </summary>
    public static class AAKeys
    {
        /// <summary>
        /// The extended-data application id that tags a block insert with its instance key. The
        /// exporter tells instances from other inserts by this id (DxfAppId.Xdata), so both are one value.
        /// </summary>
        public const string KEY_HERA_INSTANCE = WW.Cad.Model.Tables.DxfAppId.Xdata;
    }
}
