using System.Runtime.InteropServices;
 
namespace ElleLix.HistClient.Database
{
    // quality rules
    [ComVisible(true)]
    public enum aaQualityRules : int
    {
        // quality of an extended state is used explicitly
        Extended = 0,
        // A name added for callers shares its value with the name the history queries send, and
        // ToString picks one of the two by a binary search over the values in declaration order:
        // each added name sits where that search still lands on the sent name.
        Normal = 1,
        // comparison is of 'good' (OK, Substituted, and so on) vs 'not good'
        Good = 1,
        // application defined
        ApplicationSetting = 2,
        // server default, a combination of other modes
        ServerDefault = 3,
        // application will be optimistic when matching quality values
        Optimistic = 4
    }
}
