using System.Drawing;

namespace ElleLix.HistClient.Util
{
	/// <summary>
	/// Handle Trend report default watermark in real-time trendpen line.
	/// </summary>
	public class TrendWatermark : WatermarkBase
	{
		
		private const string TrendGraceImage = "TrendGrace";
		private const string TrendDemoImage = "TrendDemo";

		// for trend display, the grace Period info will be periodically updated
		private int m_gracePeriodLeft = 1;
				
		public TrendWatermark(int maxDemoModeTime, string[] localizedStrings)
			:base(maxDemoModeTime, localizedStrings)
		{}

		#region Properties
        /// <summary>
        /// check the grace priod of the TrendWatermark
        /// </summary>
		public int gracePeriodLeft
		{
			// Not read by the methods shown here. ShowGraceImage takes its own parameter of the
			// same name.
			get{  return m_gracePeriodLeft; }
			set{  m_gracePeriodLeft = value; }
		}

        #endregion Properties.

        #region Public methods
        /// <summary>
        /// Show grace image of trend, while in grace period.
        /// </summary>
        /// <param name="orgBackgroundImgPath">the string path of original background image</param>
        /// <param name="gracePeriodLeft">the minute left for grace period</param>
        /// <returns>the image has been demonstrated</returns>
        public Image ShowGraceImage( string orgBackgroundImgPath, int  gracePeriodLeft)
        {
            Image graceImage = null;
            string gracePeriodToShow = string.Empty;

            // Only the first path passed is kept. Later calls do not overwrite it while it is set.
            if (m_imageBeforeGracePeriod == string.Empty)
            {
                m_imageBeforeGracePeriod = orgBackgroundImgPath;
            }

            // Zero and negative values are shown as 1 with the singular text.
            if (gracePeriodLeft <= 1)
            {
                gracePeriodToShow = string.Format(m_gracePeriodStringOne, 1);
            }
            else
            {
                gracePeriodToShow = string.Format(m_gracePeriodStringPlural, gracePeriodLeft);
            }

			GenWatermarkImage  trendPenImg = new GenWatermarkImage(gracePeriodToShow, TrendGraceImage, false);
			graceImage = trendPenImg.GenerateWatermarkImage(trendPenImg.GetTrendConstant);

            return graceImage;
        }

        /// <summary>
        /// show the demo information and image of trend, while in demo mode.
        /// </summary>
        /// <param name="demoPeriodLeft">the minutes left for demo mode</param>
        /// <returns>the image has been demonstrated</returns>
        public Image ShowDemoImage(int demoPeriodLeft)
        {
            Image demoImage = null;
            string demoPeriodToShow = string.Empty;

            // Same rule as the grace text: any value up to 1 shows the singular text with 1.
            if (demoPeriodLeft <= 1)
            {
                demoPeriodToShow = string.Format(m_demoPeriodStringOne, 1);
            }
            else
            {
                demoPeriodToShow = string.Format(m_demoPeriodStringPlural, demoPeriodLeft);
            }

			GenWatermarkImage  trendPenImg = new GenWatermarkImage(demoPeriodToShow, TrendDemoImage, true);
			demoImage = trendPenImg.GenerateWatermarkImage(trendPenImg.GetTrendConstant);

            return demoImage;
        }
        #endregion Public methods
	}
}
