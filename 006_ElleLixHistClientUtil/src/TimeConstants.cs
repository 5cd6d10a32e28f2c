/*
 * Holds minute and hour conversion factors as constants; the private constructor prevents
 * instances.
 */
namespace ElleLix.HistClient.Util
{
    /// <summary>Time unit constants.</summary>
    public sealed class TimeConstants
    {
        public const int SECONDS_PER_MINUTE = 60;
        public const int MINUTES_PER_HOUR = 60;

        private TimeConstants() { }
    }
}
