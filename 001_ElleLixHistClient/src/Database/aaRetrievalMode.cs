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
        None=14
    }
}
