using System;
using System.Runtime.InteropServices;
using AlarmMgrDataProviderCOM;

namespace aaAlarmManagedClient
{
	public partial class AlarmClient
	{
		/// <summary>
		/// Copies a string into native memory as a NUL-terminated ANSI string for the native calls;
		/// null gives a null pointer. The caller frees it with NativeModule.FreeString.
		/// </summary>
		private unsafe static sbyte* stringToChar(string text)
		{
			if (text == null)
			{
				return null;
			}
			return (sbyte*)Marshal.StringToHGlobalAnsi(text);
		}

		/// <summary>The native form of a GUID: the same 16 bytes in Data1/Data2/Data3/Data4 order.</summary>
		private unsafe static localGUID GuidTolocalGUID(Guid guid)
		{
			byte[] bytes = guid.ToByteArray();
			localGUID result;
			result.Data1 = BitConverter.ToUInt32(bytes, 0);
			result.Data2 = BitConverter.ToUInt16(bytes, 4);
			result.Data3 = BitConverter.ToUInt16(bytes, 6);
			for (int i = 0; i < 8; i++)
			{
				result.Data4[i] = bytes[8 + i];
			}
			return result;
		}

		private unsafe static Guid localGUIDToGuid(localGUID guid)
		{
			return new Guid(guid.Data1, guid.Data2, guid.Data3, guid.Data4[0], guid.Data4[1], guid.Data4[2], guid.Data4[3],
				guid.Data4[4], guid.Data4[5], guid.Data4[6], guid.Data4[7]);
		}

		/// <summary>Destroys and frees the native consumer; the wrapper holds none afterwards.</summary>
		private unsafe void clear_object()
		{
			CwwAlarmConsumer* consumer = m_almUnmanaged;
			m_almUnmanaged = null;
			if (consumer != null)
			{
				NativeModule.DestructAlarmConsumer(consumer);
				NativeModule.delete(consumer);
			}
		}

		/// <summary>The number of alarms in the locked list (LockAlarms takes it).</summary>
		public unsafe int GetAlarmCount()
		{
			return NativeModule.AlarmConsumerGetNumAlarms(m_almUnmanaged);
		}

		/// <summary>Selects the alarm at a position of the locked list, in the subscription's sort order.</summary>
		public unsafe int SelectByIndex(int index)
		{
			return NativeModule.AlarmConsumerSelectByIndex(m_almUnmanaged, index);
		}

		/// <summary>
		/// Reads the selected alarm (SelectByGUID or SelectByIndex) from its expanded record: the
		/// fixed fields, then the strings by their number in the record's string table. Null when no
		/// alarm is selected.
		/// </summary>
		public unsafe AlarmRecord GetSelectedAlarm()
		{
			tagALMREC fixedPart;
			tagALMREC_EXP* record = NativeModule.AlarmConsumerGetSelectedAlarm(m_almUnmanaged, &fixedPart);
			if (record == null)
			{
				return null;
			}
			int max = fixedPart.cbStrings;
			AlarmRecord alarm = new AlarmRecord();
			alarm.ar_AlarmID = localGUIDToGuid(fixedPart.guid);
			alarm.ar_wPri = fixedPart.wPriority;
			alarm.ar_State = (AlarmRecordState)fixedPart.wState;
			alarm.ar_Transition = fixedPart.wTransition;
			alarm.ar_OrigTime = FromFileTime(fixedPart.ftOrigTime);
			alarm.ar_Time = FromFileTime(fixedPart.ftTime);
			alarm.ar_SubTime = FromFileTime(fixedPart.ftSubTime);
			alarm.ar_AckTime = FromFileTime(fixedPart.ftAckTime);
			alarm.ar_RtnTime = FromFileTime(fixedPart.ftRtnTime);
			alarm.AlarmName = charToStringWithOffset(record, (int)ALMREC_STRING.AlarmName, max);
			alarm.ProviderName = charToStringWithOffset(record, (int)ALMREC_STRING.ProviderName, max);
			alarm.GroupName = charToStringWithOffset(record, (int)ALMREC_STRING.GroupName, max);
			alarm.ar_Type = charToStringWithOffset(record, (int)ALMREC_STRING.Type, max);
			alarm.ar_Class = charToStringWithOffset(record, (int)ALMREC_STRING.Class, max);
			alarm.Value = charToStringWithOffset(record, (int)ALMREC_STRING.Value, max);
			alarm.ar_DataValue = alarm.Value;
			alarm.Limit = charToStringWithOffset(record, (int)ALMREC_STRING.Limit, max);
			alarm.ar_Limit = alarm.Limit;
			alarm.AlarmDescription = charToStringWithOffset(record, (int)ALMREC_STRING.Description, max);
			alarm.TagComment = charToStringWithOffset(record, (int)ALMREC_STRING.TagComment, max);
			alarm.AckComment = charToStringWithOffset(record, (int)ALMREC_STRING.AckComment, max);
			alarm.AckOperatorName = charToStringWithOffset(record, (int)ALMREC_STRING.AckOperatorName, max);
			alarm.AckNode = charToStringWithOffset(record, (int)ALMREC_STRING.AckNode, max);
			alarm.AckOperatorDomain = charToStringWithOffset(record, (int)ALMREC_STRING.AckOperatorDomain, max);
			alarm.AckOperatorFullName = charToStringWithOffset(record, (int)ALMREC_STRING.AckOperatorFullName, max);
			return alarm;
		}

		/// <summary>A native FILETIME, 0 meaning none.</summary>
		private static DateTime FromFileTime(long fileTime)
		{
			return fileTime == 0 ? DateTime.MinValue : DateTime.FromFileTime(fileTime);
		}
	}
}

/// <summary>The native GUID layout.</summary>
[StructLayout(LayoutKind.Sequential)]
public unsafe struct localGUID
{
	public uint Data1;
	public ushort Data2;
	public ushort Data3;
	public fixed byte Data4[8];
}
