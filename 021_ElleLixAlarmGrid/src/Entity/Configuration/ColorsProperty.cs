namespace ElleLix.AlarmGrid.Entity.Configuration
{
	using System;
	using System.Resources;

	using ElleLix.AlarmGrid;
	using ElleLix.AlarmGrid.Common;
	using ElleLix.AlarmGrid.UI.Grid.Properties;
  using ElleLix.AlarmGrid.Common.Util;

	/// <summary>
	/// Colour settings for the alarm grid; Clone copies them and Dispose releases the contained
	/// colour objects.
	/// </summary>
	public class ColorsProperty : ICloneable, IDisposable
	{
		private AlarmColor m_AlarmColor = new AlarmColor();
		private System.Drawing.Color m_WindowColor;
		private System.Drawing.Color m_GridColor;
		private HeadingColor m_HeadingColor = new HeadingColor();
		private EventColor m_EventColor = new EventColor();
        private bool m_FlashUnAckAlarms;

        #region Properties
        /// <summary>
        /// The external view of the individual alarm state colors that this control can show.
        /// </summary>
        public AlarmColor AlarmColor
		{
			get 
			{
				return m_AlarmColor; 
			} 
			
			set 
			{
				// The setters store the given reference as is, so an assigned object is shared
				// with the caller and can be null.
				m_AlarmColor = value;
			}
		}

        /// <summary>
        /// The external view of the window color that this control can show.
        /// </summary>
		public System.Drawing.Color WindowColor
		{
			get 
			{  
				return m_WindowColor; 
			}

			set 
			{
				m_WindowColor = value;
			}
		}

        /// <summary>
        /// The external view of the grid color that this control can show.
        /// </summary>
		public System.Drawing.Color GridColor
		{
			get 
			{
				return m_GridColor; 
			}

			set 
			{
				m_GridColor = value;
			}
		}

        /// <summary>
        /// The external view of the heading color that this control can show.
        /// </summary>
		public HeadingColor HeadingColor
		{
			get 
			{ 
				return m_HeadingColor; 
			}
			
			set 
			{
				m_HeadingColor = value;
			}
		}

        /// <summary>
        /// The external view of the event color that this control can show.
        /// </summary>
		public EventColor EventColor
		{
			get 
			{ 
				return m_EventColor; 
			}
			set 
			{
				m_EventColor = value;
			}
		}

        /// <summary>
        /// Whether unacknowledged alarms flash.
        /// </summary>
        public bool FlashUnAckAlarms
	    {
	        get { return m_FlashUnAckAlarms; }
	        set { m_FlashUnAckAlarms = value; }
	    }

        #endregion Properties

        public object Clone()
		{
			WTSUtil.WriteLog("ColorsProperty.Clone()");

			// The new instance already owns its own heading, event and alarm colour objects, so
			// values are copied into them and no reference is shared with this one.
			ColorsProperty temp = new ColorsProperty();

			temp.WindowColor	= this.WindowColor;
			temp.GridColor		= this.GridColor;

			temp.HeadingColor.BackGround = this.HeadingColor.BackGround;
			temp.HeadingColor.ForeGround = this.HeadingColor.ForeGround;

			temp.EventColor.BackGround = this.EventColor.BackGround;
			temp.EventColor.ForeGround = this.EventColor.ForeGround;
            temp.FlashUnAckAlarms = this.FlashUnAckAlarms;

            // Only indexes 1 to 4 are copied; index 0 and anything above 4 keep the defaults of a
            // new AlarmColor.
            for (int i = 1; i < 5; i++)
			{
				temp.AlarmColor.Ack.BackGround[i]	= this.AlarmColor.Ack.BackGround[i];
				temp.AlarmColor.Ack.ForeGround[i]	= this.AlarmColor.Ack.ForeGround[i];
				temp.AlarmColor.Ack.FromPri[i]	= this.AlarmColor.Ack.FromPri[i];
				temp.AlarmColor.Ack.ToPri[i]	= this.AlarmColor.Ack.ToPri[i];
				temp.AlarmColor.Ack.State[i]		= this.AlarmColor.Ack.State[i];
				temp.AlarmColor.Unack.BackGround[i]	= this.AlarmColor.Unack.BackGround[i];
				temp.AlarmColor.Unack.ForeGround[i]	= this.AlarmColor.Unack.ForeGround[i];
				temp.AlarmColor.Unack.State[i]		= this.AlarmColor.Unack.State[i];
                temp.AlarmColor.Flash.BackGround[i] = this.AlarmColor.Flash.BackGround[i];
                temp.AlarmColor.Flash.ForeGround[i] = this.AlarmColor.Flash.ForeGround[i];
                temp.AlarmColor.Flash.State[i] = this.AlarmColor.Flash.State[i];
			}

            // Return-to-normal colours are single values, so they are copied outside the indexed
            // loop.
            temp.AlarmColor.RTN.BackGround = this.AlarmColor.RTN.BackGround;
            temp.AlarmColor.RTN.ForeGround = this.AlarmColor.RTN.ForeGround;

            return temp;
		}

        /// <summary>
        /// Implements the Dispose method from IDisposable interface.
        /// </summary>
        /// <remarks>
        /// There is no unmanaged resources to release, hence it simply
        /// disposes the contained color settings.
        /// </remarks>
        public void Dispose()
		{
			// Each member is checked because a setter may have left it null; without the checks
			// Dispose would throw.
			if (AlarmColor != null)
			{
				AlarmColor.Dispose();
			}
			if (EventColor != null)
			{
				EventColor.Dispose();
			}
			if (HeadingColor != null)
			{
				HeadingColor.Dispose();
			}
		}
	}
}
