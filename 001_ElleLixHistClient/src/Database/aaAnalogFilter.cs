 
namespace ElleLix.HistClient.Database
{
    // analog value filtering
    public enum aaAnalogFilter : int
    {
        /// <summary>
        /// ApplicationSetting, at 4, leaves the filtering choice to the application.
        /// </summary>
        NoFilter = 0,
        SigmaLimit = 1,
        ToDiscrete = 2,
        SnapTo = 3,
        ApplicationSetting = 4
    }
}
