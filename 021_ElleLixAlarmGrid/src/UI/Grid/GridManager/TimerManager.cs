/*
 * Runs two countdowns, unacknowledged-alarm flashing and auto resume, from one shared Windows
 * Forms timer that ticks once a second. Each countdown is a TimerParam whose count rises on every
 * tick while it is enabled, and reaching its interval triggers its action. Flashing repeats,
 * swapping the ColorManager colours for unacknowledged alarms each time; auto resume fires once,
 * stops itself and calls UnFreezeAlarms. The shared timer is created on the first start and
 * disabled only once both countdowns are off.
 */
using System.Windows.Forms;
using ElleLix.AlarmGrid.Common;
using ElleLix.AlarmGrid.Common.Log;
using ElleLix.AlarmGrid.Common.Util;


using ElleLix.AlarmGrid.Entity.Alarm;
using ElleLix.AlarmGrid.Logic.RuleManager;
using ElleLix.AlarmGrid.UI.Shared.Util;

namespace ElleLix.AlarmGrid.UI.Grid.GridManager
{
    public class TimerManager : BaseManager
    {
        #region Timer params
        /// <summary>
        /// Holds one countdown's state; the interval is counted in ticks of the shared timer, which
        /// means seconds.
        /// </summary>
        private class TimerParam
        {
            private bool mIsTimerEnabled;
            public bool IsTimerEnabled
            {
                get { return mIsTimerEnabled; }
                set { mIsTimerEnabled = value; }
            }

            private int mTimerCount;
            public int TimerCount
            {
                get { return mTimerCount; }
                set { mTimerCount = value; }
            }

            private int mTimerInterval;
            public int TimerInterval
            {
                get { return mTimerInterval; }
                set { mTimerInterval = value; }
            }
        }
        #endregion

        #region Private members
        private TimerManager() { }
        private TimerParam flashUnAckTimer = new TimerParam();
        private TimerParam autoResumeTimer = new TimerParam();
        private bool isInFlashStatus = false;
        private Timer timer = null;
        #endregion

        #region Constructor
        public TimerManager(AlarmClient controlGrid)
        {
            this.GridControl = controlGrid;
        }
        #endregion

        #region Methods
        /// <summary>
        /// The timer and its Tick handler are created once and reused, so repeated starts never
        /// attach the handler twice.
        /// </summary>
        private void StartTimer()
        {
            if (this.timer == null)
            {
                timer = new Timer();
                timer.Interval = 1000;
                timer.Tick += new System.EventHandler(timer_Tick);
            }
            if (!timer.Enabled)
            {
                timer.Enabled = true;
            }
        }
        /// <summary>
        /// Leaves the timer running while either countdown is still enabled.
        /// </summary>
        private void StopTimer()
        {
            if ((this.timer != null) && !flashUnAckTimer.IsTimerEnabled && !autoResumeTimer.IsTimerEnabled && this.timer.Enabled)
            {
                this.timer.Enabled = false;
            }
        }
        /// <summary>
        /// Handle the timer tick
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer_Tick(object sender, System.EventArgs e)
        {
            if (flashUnAckTimer.IsTimerEnabled)
            {
                flashUnAckTimer.TimerCount++;
                // The test is for equality, so an interval of 3 toggles on ticks 3, 6, 9 and so
                // on; an interval of 0 or less never matches, because the count only rises from 1.
                if (flashUnAckTimer.TimerCount == flashUnAckTimer.TimerInterval)
                {
                    flashUnAckTimer.TimerCount = 0;
                    if (isInFlashStatus)
                    {
                        GridControl.ColorManager.SetNormalColor4Unack();
                    }
                    else
                    {
                        GridControl.ColorManager.SetFlash4Unack();
                    }
                    // isInFlashStatus records which colour set is showing, so the next match
                    // applies the other one.
                    isInFlashStatus = !isInFlashStatus;
                }
            }
            if (autoResumeTimer.IsTimerEnabled)
            {
                autoResumeTimer.TimerCount++;
                if (autoResumeTimer.TimerCount == autoResumeTimer.TimerInterval)
                {
                    //Auto resume alarm
                    //Stop the auto resume alarm timer
                    StopAutoResumeTimer();
                    // StopAutoResumeTimer has already zeroed the count and disabled the countdown,
                    // so this fires once per start; the shared timer also stops if flashing is
                    // off.
                    autoResumeTimer.TimerCount = 0;
                    GridControl.RuntimeBehaviorManager.UnFreezeAlarms();
                }
            }
        }

        /// <summary>
        /// Start Flash Unack timer
        /// </summary>
        /// <param name="timerInterval">Timer Interval in Seconds</param>
        public void StartFlashUnAckTimer(int timerInterval)
        {
            this.StartTimer();
            // Starting in the non-flashing state makes the first match call SetFlash4Unack.
            isInFlashStatus = false;
            this.flashUnAckTimer.IsTimerEnabled = true;
            this.flashUnAckTimer.TimerCount = 0;
            this.flashUnAckTimer.TimerInterval = timerInterval;
        }
        /// <summary>
        /// Stop flash unack timer
        /// </summary>
        public void StopFlashUnAckTimer()
        {
            this.flashUnAckTimer.IsTimerEnabled = false;
            this.flashUnAckTimer.TimerInterval = 0;
            this.flashUnAckTimer.TimerCount = 0;
            this.StopTimer();
        }
        /// <summary>
        /// Check whether the flash unack timer is enabled
        /// </summary>
        /// <returns>true: flash unack timer is enabled; false: flash unack timer is not enabled</returns>
        public bool IsFlashUnAckTimerEnabled()
        {
            return this.flashUnAckTimer.IsTimerEnabled;
        }
        /// <summary>
        /// Check whether the auto resume timer is enabled
        /// </summary>
        /// <returns>true: auto resume timer is enabled; false: auto resume timer is not enabled</returns>
        public bool IsAutoResumeTimerEnabled()
        {
            return autoResumeTimer.IsTimerEnabled;
        }

        /// <summary>
        /// Start auto resume timer.
        /// </summary>
        /// <param name="timerInterval">Timer Interval</param>
        public void StartAutoResumeTimer(int timerInterval)
        {
            // Calling this while auto resume is already running restarts its countdown from zero
            // with the new interval.
            autoResumeTimer.IsTimerEnabled = false;
            this.StartTimer();
            autoResumeTimer.TimerCount = 0;
            autoResumeTimer.TimerInterval = timerInterval;
            autoResumeTimer.IsTimerEnabled = true;
        }

        /// <summary>
        /// Stop auto resume timer
        /// </summary>
        public void StopAutoResumeTimer()
        {
            autoResumeTimer.IsTimerEnabled = false;
            autoResumeTimer.TimerInterval = 0;
            autoResumeTimer.TimerCount = 0;
            this.StopTimer();
        }

        /// <summary>
        /// Stop all timer
        /// </summary>
        public void StopAllTimer()
        {
            // The shared timer is disabled by whichever call leaves both countdowns off.
            StopAutoResumeTimer();
            StopFlashUnAckTimer();
        }
        #endregion
    }
}
