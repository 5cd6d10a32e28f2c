/*
 * Wraps a native alarm consumer object behind a managed class. The constructor allocates and
 * builds the native object. Each public method converts its managed arguments to native strings or
 * GUIDs, forwards them with the stored pointer to a NativeModule call, frees the temporary strings
 * and returns the native int result unchanged. charToStringWithOffset reads strings out of a
 * packed alarm record through an offset table, and Dispose hands cleanup to clear_object.
 */
using System;
using System.Runtime.InteropServices;

namespace aaAlarmManagedClient
{
	public partial class AlarmClient : IDisposable
	{
		/// <summary>
		/// Pointer to the native consumer that every forwarding call passes; it is null when
		/// allocation returned null.
		/// </summary>
		private unsafe CwwAlarmConsumer* m_almUnmanaged;

		public unsafe AlarmClient()
		{
			CwwAlarmConsumer* memory = (CwwAlarmConsumer*)NativeModule.@new(4307u);
			// Stays false only when ConstructAlarmConsumer throws, which is the one case where the
			// finally returns the raw block with delete.
			bool constructed = false;
			CwwAlarmConsumer* consumer;
			try
			{
				if (memory == null)
				{
					consumer = null;
					constructed = true;
				}
				else
				{
					consumer = NativeModule.ConstructAlarmConsumer(memory);
					constructed = true;
				}
			}
			finally
			{
				if (!constructed)
				{
					NativeModule.delete(memory);
				}
			}
			m_almUnmanaged = consumer;
		}

		public unsafe int Subscribe(string szSubscription, short wFromPri, short wToPri, AlarmMgrDataProviderCOM.eQueryType QueryType, AlarmMgrDataProviderCOM.eSortFlags SortFlags, AlarmMgrDataProviderCOM.eAlarmFilterState FilterMask, AlarmMgrDataProviderCOM.eAlarmFilterState FilterSpecification)
		{
			// stringToChar yields a native copy owned by this method; it is freed after the native
			// call, and null pointers are skipped.
			sbyte* subscription = stringToChar(szSubscription);
			int result = NativeModule.AlarmConsumerSubscribe(m_almUnmanaged, subscription, wFromPri, wToPri, QueryType, SortFlags, FilterMask, FilterSpecification);
			if (subscription != null)
			{
				NativeModule.FreeString(subscription);
			}
			return result;
		}

		public unsafe int LockAlarms()
		{
			return NativeModule.AlarmConsumerLockAlarms(m_almUnmanaged);
		}

		public unsafe int UnlockAlarms()
		{
			return NativeModule.AlarmConsumerUnlockAlarms(m_almUnmanaged);
		}

		public unsafe int SelectByGUID(Guid alarmGuid)
		{
			// The managed Guid is converted to the native GUID layout and passed by value.
			localGUID nativeGuid = GuidTolocalGUID(alarmGuid);
			return NativeModule.AlarmConsumerSelectByGUID(m_almUnmanaged, nativeGuid);
		}

		public unsafe int AlarmAckByGUID(Guid alarmGuid, string ackComment, string ackOprName, string ackOprNode, string ackOprDomain, string ackOprFullName)
		{
			localGUID nativeGuid = GuidTolocalGUID(alarmGuid);
			sbyte* comment = stringToChar(ackComment);
			sbyte* oprName = stringToChar(ackOprName);
			sbyte* oprNode = stringToChar(ackOprNode);
			sbyte* oprDomain = stringToChar(ackOprDomain);
			sbyte* oprFullName = stringToChar(ackOprFullName);
			int result = NativeModule.AlarmConsumerAlarmAckByGUID(m_almUnmanaged, nativeGuid, comment, oprName, oprNode, oprDomain, oprFullName);
			if (comment != null)
			{
				NativeModule.FreeString(comment);
			}
			if (oprName != null)
			{
				NativeModule.FreeString(oprName);
			}
			if (oprNode != null)
			{
				NativeModule.FreeString(oprNode);
			}
			if (oprDomain != null)
			{
				NativeModule.FreeString(oprDomain);
			}
			if (oprFullName != null)
			{
				NativeModule.FreeString(oprFullName);
			}
			return result;
		}

		public unsafe int AlarmAckByName(string alarmName, string providerName, string groupName, string ackComment, string ackOprName, string ackOprNode, string ackOprDomain, string ackOprFullName)
		{
			sbyte* alarm = stringToChar(alarmName);
			sbyte* provider = stringToChar(providerName);
			sbyte* group = stringToChar(groupName);
			sbyte* comment = stringToChar(ackComment);
			sbyte* oprName = stringToChar(ackOprName);
			sbyte* oprNode = stringToChar(ackOprNode);
			sbyte* oprDomain = stringToChar(ackOprDomain);
			sbyte* oprFullName = stringToChar(ackOprFullName);
			int result = NativeModule.AlarmConsumerAlarmAckByName(m_almUnmanaged, alarm, provider, group, comment, oprName, oprNode, oprDomain, oprFullName);
			if (alarm != null)
			{
				NativeModule.FreeString(alarm);
			}
			if (provider != null)
			{
				NativeModule.FreeString(provider);
			}
			if (group != null)
			{
				NativeModule.FreeString(group);
			}
			if (comment != null)
			{
				NativeModule.FreeString(comment);
			}
			if (oprName != null)
			{
				NativeModule.FreeString(oprName);
			}
			if (oprNode != null)
			{
				NativeModule.FreeString(oprNode);
			}
			if (oprDomain != null)
			{
				NativeModule.FreeString(oprDomain);
			}
			if (oprFullName != null)
			{
				NativeModule.FreeString(oprFullName);
			}
			return result;
		}

		/// <summary>
		/// Reads string number index from a packed record. The first ushort holds how many offsets
		/// there are, a ushort offset table starts at byte 2, and each offset is relative to a
		/// string area at byte 42. An index past the count, an offset of 0 or of at least
		/// maxOffset, an empty string or any exception gives an empty string rather than null.
		/// </summary>
		private unsafe static string charToStringWithOffset(tagALMREC_EXP* lpAlarmRecExp, int index, int maxOffset)
		{
			string text = null;
			try
			{
				if (index < *(ushort*)lpAlarmRecExp)
				{
					int offset = *(ushort*)((byte*)lpAlarmRecExp + 2 + index * 2);
					if (offset > 0 && offset < maxOffset)
					{
						// strnlen is capped at maxOffset - offset so the scan stops at the area's
						// end; for example, offset 10 and maxOffset 100 scan at most 90 bytes
						// starting at byte 52.
						int length = (int)NativeModule.strnlen((sbyte*)lpAlarmRecExp + 42 + offset, (uint)(maxOffset - offset));
						if (length > 0)
						{
							// This constructor decodes the bytes with the system's default code
							// page.
							text = new string((sbyte*)lpAlarmRecExp + 42, offset, length);
						}
						else
						{
							text = "";
						}
					}
					else
					{
						text = "";
					}
				}
				else
				{
					text = "";
				}
			}
			catch (Exception)
			{
				text = "";
			}
			return text;
		}

		/// <summary>
		/// clear_object runs only on an explicit Dispose, not when disposing is false.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				clear_object();
			}
		}

		public void Dispose()
		{
			Dispose(disposing: true);
			// After explicit disposal the runtime need not finalize this instance.
			GC.SuppressFinalize(this);
		}
	}
}
