/*
 * Declares an empty configuration type with no members or behaviour.
 */
namespace ElleLix.AlarmGrid.Entity.Configuration
{
    public class DBInfo
    {
    }
}
