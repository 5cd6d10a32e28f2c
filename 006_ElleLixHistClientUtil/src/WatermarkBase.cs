using System;
namespace ElleLix.HistClient.Util
{
	/// <summary>
	/// This class serves as a base class for WindowsWatermark and WatermarkLabel
	/// </summary>
	public class WatermarkBase
	{
		/// <summary>
		/// Initializes the watermark with the maximum demo time and the localized strings
		/// </summary>
		public WatermarkBase(int maxDemoModeTime, string[] localizedStrings)
		{
			// The constructor reads indexes 0 to 3, so the array must hold at least four strings;
			// a shorter one throws IndexOutOfRangeException.
			if(localizedStrings == null)
			{
				throw new ArgumentNullException("localizedStrings");
			}

			m_nDemoModeMaxTimeInMinutes = maxDemoModeTime;	

			//Setup localized strings
			m_gracePeriodStringPlural = localizedStrings[0];
			// The order is fixed: grace plural, grace singular, demo plural, demo singular.
			m_gracePeriodStringOne = localizedStrings[1];
			m_demoPeriodStringPlural = localizedStrings[2];
			m_demoPeriodStringOne = localizedStrings[3];
		}

		/// <summary>
		/// The minutes we already display on screen.
		/// </summary>
		public int MinuteAlreadyShow
		{
			get
			{
				return m_minuteAlreadyShow;
			}
			set
			{
				m_minuteAlreadyShow = value;
			}
		}
  
		/// <summary>
		/// The time when we last recorded
		/// </summary>
		public DateTime RecordDateTime
		{
			get
			{
				return m_recordedDateTime;
			}

			set
			{
				m_recordedDateTime = value;
			}
		}

		/// <summary>
		/// Returns the initial time in minutes for the grace period
		/// </summary>
		public int GracePeriodMinutes
		{
			get
			{
				return m_gracePeriodMinutes;
			}

			set
			{
				m_gracePeriodMinutes = value;
			}
		}

		/// <summary>
		/// Returns the number of minutes that have elapsed
		/// </summary>
		public int GracePeriodElapsedMinutes
		{
			get
			{
				return m_gracePeriodElapsedMinutes;
			}

			set
			{
				m_gracePeriodElapsedMinutes = value;
			}
		}

		/// <summary>
		/// Returns the number of minutes that have elapsed
		/// </summary>
		public int DemoModeElapsedMinutes
		{
			get
			{
				return m_demoElapsedMinutes;
			}

			set
			{
				m_demoElapsedMinutes = value;
			}
		}

		/// <summary>
		/// Checks if the demo mode time has expired by seeing if 60 seconds
		/// has passed and increments demo mode elapsed minutes appropriately
		/// </summary>
		protected int CheckDemoModeMinutesLeft()
		{
			DateTime timeNow = DateTime.Now;

			// RecordDateTime starts at DateTime.MinValue, so the first check after construction
			// always counts a minute unless a caller has set the time first.
			long secondsElapsed = (timeNow.Ticks - RecordDateTime.Ticks) / TimeSpan.TicksPerSecond; //secondsElapsed is time in seconds, not milliseconds.

			// At most one minute is counted per call, however long it has been since the last
			// recorded time. Counting stops once the maximum is reached, so the result does not go
			// below zero unless the maximum is set below the elapsed count.
			if((secondsElapsed >= (long)TimeConstants.SECONDS_PER_MINUTE) && (DemoModeElapsedMinutes < m_nDemoModeMaxTimeInMinutes))
			{
				// This resets the shared timestamp, so demo and grace checks made on the same
				// object both measure from whichever one counted last.
				RecordDateTime = timeNow;
				DemoModeElapsedMinutes++;
			}

			return m_nDemoModeMaxTimeInMinutes - DemoModeElapsedMinutes;
		}

		/// <summary>
		/// Checks if it is time to increment the minute count
		/// </summary>
		protected int CheckGracePeriodLeft()
		{
			DateTime timeNow = DateTime.Now;

			long secondsElapsed = (timeNow.Ticks - RecordDateTime.Ticks) / TimeSpan.TicksPerSecond;//secondsElapsed is time in seconds, not milliseconds.

			// This uses the same one-minute step and the same shared RecordDateTime as the demo
			// check, and stops counting at GracePeriodMinutes.
			if((secondsElapsed >= (long)TimeConstants.SECONDS_PER_MINUTE) && (GracePeriodElapsedMinutes < GracePeriodMinutes))
			{
				RecordDateTime = timeNow;
				GracePeriodElapsedMinutes++;
			}

			return GracePeriodMinutes - GracePeriodElapsedMinutes;
		}

		/// <summary>
		/// Checks if the configured grace period is over
		/// </summary>
		public bool CheckIfGracePeriodOver()
		{
			bool bGracePeriodOver = false;

			// A result of zero or less means over. A GracePeriodMinutes of zero or below is over
			// on the first call.
			if(CheckGracePeriodLeft() <= 0)
			{	
				bGracePeriodOver = true;
			}

			return bGracePeriodOver;
		}
  
		/// <summary>
		/// Indicates if the image needs to be refreshed
		/// </summary>
		public bool RefreshImage
		{
			get
			{
				return m_refreshImage;
			}

			set
			{
				m_refreshImage = value;
			}
		}

		#region Member variables
		protected int		m_demoElapsedMinutes;				// number of minutes that have elapsed in the demo mode period
		private int			m_gracePeriodElapsedMinutes;	// number of minute that have elapsed in the grace period
		protected int		m_gracePeriodMinutes;			// number of minutes for the grace period	
		protected DateTime	m_recordedDateTime = DateTime.MinValue;
		protected int		m_nDemoModeMaxTimeInMinutes;	// the maximum duration per demo mode
		protected int		m_minuteAlreadyShow = 0;		// we count how many minutes already displayed on the screen,
														// the watermark label need this information to show correct time
        protected bool		m_refreshImage;
		protected string	m_imageBeforeGracePeriod = string.Empty;
		protected string	m_gracePeriodStringPlural = string.Empty;
		protected string	m_gracePeriodStringOne = string.Empty;
		protected string	m_demoPeriodStringPlural = string.Empty;
		protected string	m_demoPeriodStringOne = string.Empty;
		#endregion
	}
}
