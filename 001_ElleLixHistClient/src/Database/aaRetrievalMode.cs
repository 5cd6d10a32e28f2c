using System.Runtime.InteropServices;
 
namespace ElleLix.HistClient.Database
{
    // retrieval modes
    [ComVisible(true)]
    public enum aaRetrievalMode : int
    {
        /// <summary>
        /// Retrieval modes run from 0 to 14. None, at 14, means no mode is selected.
        /// </summary>
        Cyclic = 0,
        Delta = 1,
        Full = 2,
        Interpolated = 3,
        BestFit = 4,
        Average = 5,
        Min = 6,
        Max = 7,
        Integral = 8,
        Slope = 9,
        Counter = 10,
        ValueState = 11,
        RoundTrip = 12,
        ApplicationSetting = 13,
        None=14,
        ValueStateTime = 15,
        EntryExit = 16,
        BestFitAdv = 17,
        FullTrusted = 18,
        BestFitAdvTrusted = 19,
        RTRetrieval = 20,
        // A name added for callers shares its value with the name the history queries send, and
        // ToString picks one of the two by a binary search over the values in declaration order:
        // each added name sits where that search still lands on the sent name.
        CycleCount = Cyclic,
        FullResolution = Full,
        ValueStateSingle = ValueState,
        Visualization = RoundTrip,
        AppSpecific = ApplicationSetting
    }
}
