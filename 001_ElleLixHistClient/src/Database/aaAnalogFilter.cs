 
namespace ElleLix.HistClient.Database
{
    // analog value filtering
    public enum aaAnalogFilter : int
    {
        // A name added for callers shares its value with the name sent as wwFilter, and ToString
        // picks one of the two by a binary search over the values in declaration order: each
        // added name sits where that search still lands on the sent name.
        NONE = 0,
        /// <summary>
        /// ApplicationSetting, at 4, leaves the filtering choice to the application.
        /// </summary>
        NoFilter = 0,
        SigmaLimit = 1,
        ToDiscrete = 2,
        SnapTo = 3,
        ApplicationSetting = 4,
        ExceptionDeviation = 5,
        SwingingDoor = 6,
        Sigma = SigmaLimit
    }
}
