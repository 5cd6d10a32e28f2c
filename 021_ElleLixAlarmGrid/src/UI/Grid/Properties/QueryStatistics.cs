/*
 * Pairs a query string with an integer percentage, both set at construction and changeable through
 * their properties; nothing here limits the percentage to any range.
 */
namespace ElleLix.AlarmGrid.UI.Grid.Properties
{
    public class QueryStatistics
    {
        private string m_QueryString = "";

        private int m_StatisticsPerc = 0;

        public QueryStatistics(string querystring, int statisticsperc)
        {
            m_QueryString = querystring;
            m_StatisticsPerc = statisticsperc;
        }

        public string QueryString
        {
            get { return m_QueryString; }
            set { m_QueryString = value; }
        }

        public int StatisticsPerc
        {
            get { return m_StatisticsPerc; }
            set { m_StatisticsPerc = value; }
        }
    }
}
