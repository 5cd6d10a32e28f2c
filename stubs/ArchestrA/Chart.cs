// Stand-in for the platform SDK's date utility (ArchestrA.Common.Util) that the chart UI (020)
// and the trend control (036) call.
using System;

namespace ArchestrA.Common.Util
{
	public static class DateUtil
	{
		/// <summary>The local time now.</summary>
		public static DateTime GetLocalCurrentTime()
		{
			return DateTime.Now;
		}
	}
}
