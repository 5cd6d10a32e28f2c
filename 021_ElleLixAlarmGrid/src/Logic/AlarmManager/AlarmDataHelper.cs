/*
 * Maps alarm records from the COM data provider onto the grid's Alarm entity. It picks timestamps,
 * splits the provider path into node and provider, and folds ACK_ALM/UNACK_ALM into ACK/UNACK. It
 * also empties the state of events, chooses operator and comment fields by acknowledgement state,
 * and computes durations. The array overload drops "INVALID" records and any record whose
 * conversion throws, logging each failure. The host name and state names are computed once, when
 * the type is first used.
 */
using System;
using System.Collections.Generic;
using ElleLix.AlarmGrid.Entity.Alarm;
using AlarmMgrDataProviderCOM;
using ElleLix.AlarmGrid.Common.Constants;
using ElleLix.AlarmGrid.Common.Util;
using System.Net;
using ElleLix.AlarmGrid.UI.Shared.Util;

namespace ElleLix.AlarmGrid.Logic.AlarmManager
{
    public static class AlarmDataHelper
    {
        /// <summary>
        /// Provider paths without a leading double backslash are attributed to this machine.
        /// </summary>
        private static string m_HostName = Dns.GetHostName();

        private static string m_Event = AlarmClass.Event.ToString().ToLower();
        private static string m_ACK_ALM = Enum.GetName(typeof(AlarmState), AlarmState.ACK_ALM);
        private static string m_ACK = Enum.GetName(typeof(AlarmState), AlarmState.ACK);
        private static string m_UNACK_ALM = Enum.GetName(typeof(AlarmState), AlarmState.UNACK_ALM);
        private static string m_UNACK = Enum.GetName(typeof(AlarmState), AlarmState.UNACK);
        private static string m_UNACK_RTN = Enum.GetName(typeof(AlarmState), AlarmState.UNACK_RTN);
        private static string m_ACK_RTN = Enum.GetName(typeof(AlarmState), AlarmState.ACK_RTN);

        public static Alarm ConvertAlarmRecordToAlarm(AlarmRecord alarmRecord)
        {
            Alarm alarm = new Alarm();
            string tempClass = string.Empty;

            alarm.Time = alarmRecord.ar_Time;
            alarm.LastChangedTime = alarmRecord.ar_SubTime;
            alarm.TagComment = alarmRecord.TagComment;
            // ToUpper lets the comparisons below match the enum names, which are upper case.
            alarm.State = alarmRecord.ar_State.ToString().ToUpper();

            if (alarm.m_State.Equals("ACK_ALM"))
            {
                alarm.LastChangedTime = alarmRecord.ar_AckTime;
                alarm.Time = alarmRecord.ar_OrigTime;
            }
            else if (alarm.m_State.IndexOf("RTN") >= 0)
            {
                alarm.LastChangedTime = alarmRecord.ar_RtnTime;
            }
            // If the chosen last-changed time falls in a year below 2000, the original alarm time
            // replaces it.
            if (int.Parse(alarm.LastChangedTime.ToString("yyyy")) < 2000)
            {
                alarm.LastChangedTime = alarmRecord.ar_OrigTime;
            }
            alarm.OriginalAlarmTime = alarmRecord.ar_OrigTime;

            alarm.TagName = alarmRecord.AlarmName;
            alarm.Class = alarmRecord.ar_Class.ToString();
            alarm.Provider = alarmRecord.ProviderName;
            tempClass = alarm.m_Class.ToLower();

            try
            {
                // "\\\\" is two backslashes. For example, "\\NODE\Prov" becomes "NODE\Prov", which
                // splits into Node "NODE" and Provider "Prov". With fewer than two parts, Node
                // stays unset and Provider stays whole.
                if (alarm.Provider.IndexOf("\\\\") == 0)
                {
                    string tempProvider = alarm.Provider;
                    tempProvider = tempProvider.Substring(2);
                    string[] arrProvider = tempProvider.Split(new string[] { "\\" }, StringSplitOptions.None);
                    if (arrProvider.Length >= 2)
                    {
                        alarm.Node = arrProvider[0];
                        alarm.Provider = arrProvider[1];
                    }
                }
                else
                {
                    // A single leading backslash is dropped, so "\Prov" becomes "Prov" on the
                    // local host.
                    if (alarm.Provider.IndexOf("\\") == 0)
                    {
                        alarm.Provider = alarm.Provider.Substring(1);
                    }
                    alarm.Node = m_HostName;
                }
                
            }
            catch (Exception e)
            {
                MessageUtil.LogTraceMessage("Get Alarm Node and Provider Error, the reason is:" + e.Message);
            }

            alarm.Type = alarmRecord.ar_Type;
            alarm.AlarmID = alarmRecord.ar_AlarmID.ToString();

            bool isEvent = false;
            // Events have no acknowledgement state, so their State is emptied.
            if (tempClass.Equals(m_Event))
            {
                alarm.State = string.Empty;
                isEvent = true;
            }
            else if (alarm.State.Equals(m_ACK_ALM))
            {
                alarm.State = m_ACK;
            }
            else if (alarm.State.Equals(m_UNACK_ALM))
            {
                alarm.State = m_UNACK;
            }

            bool isUnAckAlarm = false;
            // Covers the three unacknowledged states. The checks below use this flag to choose
            // between the raiser's and the acknowledger's fields.
            if (alarm.m_State.Equals(m_UNACK_ALM) || alarm.m_State.Equals(m_UNACK) ||
                alarm.m_State.Equals(m_UNACK_RTN))
            {
                isUnAckAlarm = true;
            }


            // Unacknowledged alarms and events report the alarm's own node and the record's
            // operator. Acknowledged ones report the node and operator that acknowledged them.
            if (isUnAckAlarm || isEvent)
            {

                alarm.OperatorNode = alarm.Node;
                alarm.Operator = alarmRecord.OperatorName;
                alarm.OperatorDomain = alarmRecord.OperatorDomain;
                alarm.OperatorFullName = alarmRecord.OperatorFullName;
            }
            else
            {
                alarm.OperatorNode = alarmRecord.AckNode;
                alarm.Operator = alarmRecord.AckOperatorName;
                alarm.OperatorDomain = alarmRecord.AckOperatorDomain;
                alarm.OperatorFullName = alarmRecord.AckOperatorFullName;
            }

            alarm.Group = alarmRecord.GroupName;
            alarm.Priority = alarmRecord.ar_wPri;

            if (isEvent)
            {
                alarm.AlarmComment = alarmRecord.AlarmDescription;
                
                // When the raw data value's text is exactly "9999", the raw value and limit are
                // used, not the formatted Value/Limit strings.
                if (StringUtil.ConvertObjToString(alarmRecord.ar_DataValue) == "9999")
                {
                    alarm.Value = StringUtil.ConvertObjToString(alarmRecord.ar_DataValue);
                    alarm.Limit = StringUtil.ConvertObjToString(alarmRecord.ar_Limit);
                }
                else
                {
                    alarm.Value = alarmRecord.Value;
                    if (String.IsNullOrEmpty(alarm.Value))
                    {
                        alarm.Value = StringUtil.ConvertObjToString(alarmRecord.ar_DataValue);
                    }
                    alarm.Limit = alarmRecord.Limit;
                    if (String.IsNullOrEmpty(alarm.Limit))
                    {
                        alarm.Limit = StringUtil.ConvertObjToString(alarmRecord.ar_Limit);
                    }
                }
            }
            else
            {
                if (isUnAckAlarm)
                {
                    alarm.AlarmComment = alarmRecord.AlarmDescription;
                }
                else
                {
                    alarm.AlarmComment = alarmRecord.AckComment;
                }

                // Alarms of class "spc", and any alarm left with an empty comment, show the alarm
                // description.
                if (tempClass.Equals("spc") || String.IsNullOrEmpty(alarm.AlarmComment))
                {
                    alarm.AlarmComment = alarmRecord.AlarmDescription;
                }

                // Formatted Value and Limit strings are preferred, and the raw values are the
                // fallback when they are empty.
                if (String.IsNullOrEmpty(alarmRecord.Value))
                {
                    alarm.Value = StringUtil.ConvertObjToString(alarmRecord.ar_DataValue);
                }
                else
                {
                    alarm.Value = alarmRecord.Value;
                }

                if (String.IsNullOrEmpty(alarmRecord.Limit))
                {
                    alarm.Limit = StringUtil.ConvertObjToString(alarmRecord.ar_Limit);
                }
                else
                {
                    alarm.Limit = alarmRecord.Limit;
                }

            }
            
            // The values go through text, so a value whose text decimal.Parse rejects throws and
            // fails the whole conversion.
            alarm.User1 = decimal.Parse(alarmRecord.ar_UserReal1.ToString());
            alarm.User2 = decimal.Parse(alarmRecord.ar_UserReal2.ToString());
            alarm.User3 = alarmRecord.UserString;

            // The delta is measured from the original alarm time. For example, 90000 ms on ACK_RTN
            // sets both UnAckDuration and AlarmDuration, while a zero or negative delta sets
            // neither.
            TimeSpan subtime = alarm.LastChangedTime - alarm.OriginalAlarmTime;
            long delta = Convert.ToInt64(subtime.TotalMilliseconds);
            if (delta > 0)
            {
                if (alarm.m_State.Equals(m_ACK) || alarm.m_State.Equals(m_ACK_ALM) ||
                    alarm.m_State.Equals(m_ACK_RTN))
                {
                    alarm.UnAckDuration = DateUtil.ConvertMSToTimeFormat(delta.ToString());
                    
                }
                if (alarm.m_State.Equals(m_ACK_RTN) ||
                    alarm.m_State.Equals(m_UNACK_RTN))
                {
                    alarm.AlarmDuration = DateUtil.ConvertMSToTimeFormat(delta.ToString());
                }
            }

            return alarm;
        }

        public static List<Alarm> ConvertAlarmRecordToAlarm(AlarmRecord[] alarmRecords)
        {
            List<Alarm> alarms = new List<Alarm>();
            Alarm alarm;

            foreach (AlarmRecord alarmRecord in alarmRecords)
            {
                // Records typed "INVALID" are skipped. SystemException during conversion,
                // including format and overflow errors, is logged and the record is dropped, so
                // the list can be shorter than the input.
                if (!alarmRecord.ar_Type.Equals("INVALID"))
                {
                    try
                    {
                        alarm = ConvertAlarmRecordToAlarm(alarmRecord);
                        alarms.Add(alarm);
                    }
                    catch (SystemException e)
                    {
                        MessageUtil.LogErrorMessage("ConvertAlarmRecordToAlarm: Could not convert an alarm:" + e.Message);
                    }
                }
            }
            return alarms;
        }

    }
}
