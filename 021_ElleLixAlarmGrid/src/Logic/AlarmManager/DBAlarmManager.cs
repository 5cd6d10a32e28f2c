/*
 * Adds no members, only AlarmManager's behaviour under IDBAlarmManager.
 */
#region Using Directives


#endregion Using Directives

namespace ElleLix.AlarmGrid.Logic.AlarmManager
{
    public class DBAlarmManager : AlarmManager, IDBAlarmManager
    {
    }
}
