/*
 * Declares two alarm contracts: one that reports an alarm's unacknowledged state and provider
 * name, and a derived one that also acknowledges and hides alarms one at a time, in lists or by
 * ID.
 */
using System.Collections.Generic;

using ElleLix.AlarmGrid.Entity.Alarm;
using ElleLix.AlarmGrid.Common.Constants;

namespace ElleLix.AlarmGrid.Logic.AlarmManager
{
    public interface IAlarmManager
    {
        bool IsUnackAlarm( Alarm alarm);
        string GetProviderName(Alarm alarm);
    }
    public interface IDistributeAlarmManager : IAlarmManager
    {
       void AckAlarm(Alarm alarm);

       void AckAlarms(List<Alarm> alarmList);

       void HideAlarmByID(string alarmID);

       void HideAlarm(Alarm alarm);

       void HideAlarms(List<Alarm> alarmList);
     
    }
}
