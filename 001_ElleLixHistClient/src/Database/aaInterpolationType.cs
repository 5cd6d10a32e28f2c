using System.Runtime.InteropServices;
 
namespace ElleLix.HistClient.Database
{
    // interpolation type
    [ComVisible(true)]
    public enum aaInterpolationType : int
    {
        // step function
        Stairstep = 0,
        // linear
        Linear = 1,
        // application defined
        ApplicationSetting = 2,
        // server default
        ServerDefault = 0xFE
    }
}
