/*
 * Shared base that holds the TrendClient and its chart control for the derived property groups.
 */
namespace ElleLix.HistClient.UI.RTTrendProperties
{
    public class BaseProperty
    {
        protected TrendClient m_rttcontrol = null;
        protected aaChartControl m_chartControl = null;

        public BaseProperty()
        {

        }
    }
}
