using System.Drawing;

namespace ElleLix.HistClient.Util
{
	/// <summary>
	/// Handle the query watermark images.
	/// </summary>
	public class QueryWatermark : WatermarkBase
	{
		private const string QueryGraceImage = "QueryGrace";
		private const string QueryDemoImage = "QueryDemo";
		private const string QueryDiableImage = "QueryDisable";
		
		public QueryWatermark(int maxDemoModeTime, string[] localizedvalue)
			:base(maxDemoModeTime, localizedvalue)
		{
		}

		#region Public methods

        /// <summary>
        /// Get no license image of query trend.
        /// </summary>
        /// <param name="noLicenseInfo"> the displaying string you want to show.</param> 
        /// <returns>The image has been generated</returns>
        public Image GetNoLicenseImage(string noLicenseInfo)
        {
            // A new image is built on every call.
            Image noLicenseImage = null;

            GenWatermarkImage  queryTrendImg = new GenWatermarkImage(noLicenseInfo, QueryDiableImage);
            noLicenseImage = queryTrendImg.GenerateWatermarkImage(queryTrendImg.GetQueryConstant);

            return noLicenseImage;
        }

        /// <summary>
        /// Check the remainder grace time and generate the corresponding image 
        /// </summary>
        /// <returns>the watermark image to be show</returns>
        public Image CheckGetGraceModeImage()
        {
            Image graceImage = null;
            string gracePeriodToShow = string.Empty;

            // The value is compared with MinuteAlreadyShow. When they are equal the method returns
            // null, so the caller keeps the current image.
            int timePeriodLeft = CheckGracePeriodLeft();

            // if less than 1 minute (show minute), no change.
            if (timePeriodLeft != MinuteAlreadyShow)
            {
                if (timePeriodLeft == 0)
                {
                    // Zero is shown as 1 so the singular text is used. A negative value matches
                    // neither branch below and leaves the text empty.
                    timePeriodLeft = 1;
                }

                if (timePeriodLeft > 1)
                {
                    gracePeriodToShow = string.Format(m_gracePeriodStringPlural, timePeriodLeft);
                }
                else if (timePeriodLeft == 1)
                {
                    gracePeriodToShow = string.Format(m_gracePeriodStringOne, timePeriodLeft);
                }

                GenWatermarkImage  queryTrendImg = new GenWatermarkImage(gracePeriodToShow, QueryGraceImage);
                graceImage = queryTrendImg.GenerateWatermarkImage(queryTrendImg.GetQueryConstant);
            }
 
            return graceImage;
        }

        public Image CheckGetDemoModeImage()
        {
            Image demoImage = null;
            string demoPeriodToShow = string.Empty;

            // Same minute rules as the grace image.
            int timePeriodLeft = CheckDemoModeMinutesLeft();

            // if less than 1 minute (show minute), no change.
            if (timePeriodLeft != MinuteAlreadyShow)
            {
                if (timePeriodLeft == 0)
                {
                    timePeriodLeft = 1;
                }

                if (timePeriodLeft > 1)
                {
                    demoPeriodToShow = string.Format(m_demoPeriodStringPlural, timePeriodLeft);
                }
                else if (timePeriodLeft == 1)
                {
                    demoPeriodToShow = string.Format(m_demoPeriodStringOne, timePeriodLeft);
                }


                GenWatermarkImage queryTrendImg = new GenWatermarkImage(demoPeriodToShow, QueryDemoImage);
                demoImage = queryTrendImg.GenerateWatermarkImage(queryTrendImg.GetQueryConstant);
                // Stores the value actually shown, after 0 is mapped to 1, so a repeat call with
                // the same minutes returns null.
                MinuteAlreadyShow = timePeriodLeft;
            }

            return demoImage;
        }

		#endregion
}
}
