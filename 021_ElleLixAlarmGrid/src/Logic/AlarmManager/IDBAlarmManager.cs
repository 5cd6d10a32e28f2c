namespace ElleLix.AlarmGrid.Logic.AlarmManager
{
    /// <summary>Marks the alarm manager of the historical (database) modes.</summary>
    public interface IDBAlarmManager : IAlarmManager
    {
    }
}
