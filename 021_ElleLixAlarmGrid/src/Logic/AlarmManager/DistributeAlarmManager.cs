/*
 * Acknowledges alarms through the injected COM data provider. AckAlarm checks the required fields,
 * ignores alarms that are already acknowledged, and sends the acknowledgement by GUID. AckAlarms
 * applies this to each alarm in turn, so one failure does not stop the rest.
 */
#region Using Directives

using ElleLix.AlarmGrid.Common.Exception;
using ElleLix.AlarmGrid.Common.Util;
using ElleLix.AlarmGrid.Entity.Alarm;
using ElleLix.AlarmGrid.Entity.Configuration;
using ElleLix.AlarmGrid.Entity.Filter;
using ElleLix.AlarmGrid.UI.Shared.Util;
using AlarmMgrDataProviderCOM;
using System;
using System.Collections.Generic;
using global::ElleLix.AlarmGrid.Common;

#endregion Using Directives

namespace ElleLix.AlarmGrid.Logic.AlarmManager
{
    public class DistributeAlarmManager : AlarmManager, IDistributeAlarmManager
    {
        #region Members

        private AlarmMgrDataProvider dataProvider;

        #endregion Members

        #region Constructors

        /// <summary>
        /// Stores the COM provider that AckAlarm calls, and the parameterless constructor is
        /// private, so outside code must supply one.
        /// </summary>
        public DistributeAlarmManager(AlarmMgrDataProvider alarmMgrDataProvider)
        {
            dataProvider = alarmMgrDataProvider;
        }

        private DistributeAlarmManager()
        {
        }

        #endregion Constructors

        #region Functions

        public void AckAlarm(Alarm alarm)
        {
            // Missing tag, group or provider throws before any state check, even for alarms that
            // are already acknowledged.
            if (string.IsNullOrEmpty(alarm.TagName) || string.IsNullOrEmpty(alarm.Group)
                || string.IsNullOrEmpty(alarm.Provider))
            {
                throw new ArgumentException();
            }

            if (!IsUnackAlarm(alarm))
            {
                return;
            }

            CombineProvider(alarm);
            // AlarmID must parse as a GUID, otherwise the Guid constructor throws FormatException.
            // The provider returning false is raised as LogicException.
            Boolean ret = dataProvider.AlarmAckByGUID(new Guid(alarm.AlarmID), alarm.AlarmComment, 
                alarm.Operator, WTSUtil.GetMachineName(), alarm.OperatorDomain, alarm.OperatorFullName);
            
            if (ret == false)
            {
                throw new LogicException();
            }
        }

        /// <summary>
        /// Like GetProviderName, but any non-empty Node is prefixed, even the local host.
        /// </summary>
        private string CombineProvider(Alarm alm)
        {
            string provider = "";
            if (!string.IsNullOrEmpty(alm.Node))
            {
                if (alm.Node.IndexOf(@"\\") == 0)
                {
                    provider = alm.Node;
                }
                else
                {
                    provider = @"\\" + alm.Node;
                }
            }
            if (alm.Provider.IndexOf(@"\") == 0)
            {
                provider = provider + alm.Provider;
            }
            else
            {
                provider = provider + @"\" + alm.Provider;
            }

            return provider;
        }

        public void AckAlarms(List<Alarm> alarmList)
        {
            foreach (Alarm alarm in alarmList)
            {
                // Every exception is swallowed, so the caller cannot tell which alarms were
                // acknowledged.
                try
                {
                    AckAlarm(alarm);
                }
                catch
                {
                }
            }
        }

        public void HideAlarmByID(string alarmID)
        {
        }

        public Alarm QueryAlarm(string query)
        {
            return null;
        }

        public void HideAlarm(Alarm alarm)
        {
        }

        public void HideAlarms(List<Alarm> alarmList)
        {
        }


        #endregion Functions
    }
}
