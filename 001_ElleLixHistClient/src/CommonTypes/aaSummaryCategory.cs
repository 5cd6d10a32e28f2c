namespace ElleLix.HistClient.CommonTypes
{
    /// <summary>
    /// The categories of summary tags that aaFilter.SummaryTagType selects: the analog summary
    /// tab asks for 1, the state summary tab for 2.
    /// </summary>
    public enum aaSummaryCategory
    {
        Aggregates = 1,
        NonAggregates = 2
    }
}
