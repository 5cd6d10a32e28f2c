using System.Runtime.InteropServices;
 
namespace ElleLix.HistClient.Database
{
    // interpolation type
    [ComVisible(true)]
    public enum aaInterpolationType : int
    {
        // A name added for callers shares its value with the name the history queries send, and
        // ToString picks one of the two by a binary search over the values in declaration order:
        // each added name sits where that search still lands on the sent name.
        Stepped = 0,
        // step function
        Stairstep = 0,
        Interpolated = 1,
        // linear
        Linear = 1,
        // application defined
        ApplicationSetting = 2,
        // server default
        ServerDefault = 0xFE,
        Undefined = ServerDefault
    }
}
