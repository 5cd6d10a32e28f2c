/*
 * Checks how aaRequest pages through a group's tags. Its constructor counts the tags matching a
 * filter, prefetches the first page in sort order, and then reads the interpolation types of that
 * page's analog tags in one IN query. Later GetTag calls are served from that cache, and an index
 * past it triggers a query that continues after the last cached tag name. The fake's Answer
 * delegate picks its reply by searching each statement for text, so the more specific conditions
 * must come first.
 */
using System.Linq;
using ElleLix.HistClient.CommonTypes;
using ElleLix.HistClient.Database;
using Xunit;

namespace ElleLix.Tests.HistClient
{
    [Collection("HistClient")]
    public class TagBrowseTests
    {
        [Fact]
        public void RequestCountsAndPrefetchesTheFilteredTagsInSortOrder()
        {
            FakeServer fake = new FakeServer();
            // The fake ignores the filter and also returns a discrete tag, which shows that the
            // interpolation query is limited by tag type.
            fake.Answer = sql =>
                sql.Contains("TagCount") ? (object)3 :
                sql.Contains("AnalogInterpolationType") ? FakeServer.InterpolationRows("PumpB", aaInterpolationType.Linear) :
                FakeServer.TagRows("PumpB", "outlet", aaTagType.Analog, "PumpA", "inlet", aaTagType.Discrete);
            aaFilter filter = new aaFilter(aaFilterTagType.AnalogTags, "Pump", null, null, false,
                                           aaSortColumn.Description, aaSortDirection.Descending);

            // The last argument, 2, is the page size that appears as top 2 in the prefetch.
            aaRequest request = new aaRequest(fake.Group, filter, 10, 2);

            Assert.Equal(3, request.Count);
            Assert.StartsWith(" SELECT TagCount = COUNT(Tag.TagName) FROM Tag ", fake.Sql[0]);
            // AnalogTags becomes TagType='1', and a name that is not exact is wrapped in %
            // wildcards.
            Assert.EndsWith("WHERE Tag.TagType='1'  AND Tag.TagName LIKE '%Pump%' ", fake.Sql[0]);
            Assert.Contains("select  top 2 Tag.TagName", fake.Sql[1]);
            // The tag name follows the sort column in the same direction, so rows with equal
            // descriptions still come in a fixed order.
            Assert.Contains("WHERE Tag.TagType='1'  AND Tag.TagName LIKE '%Pump%'  ORDER BY Tag.Description DESC, Tag.TagName DESC", fake.Sql[1]);
            // Only the analog tag gets its interpolation type, in one IN query.
            Assert.EndsWith("WHERE TagName IN ('PumpB')", fake.Sql[2]);

            aaTag first = request.GetTag(0);
            Assert.Equal("PumpB", first.Name);
            Assert.Equal("outlet", first.Description);
            Assert.Equal(aaInterpolationType.Linear, first.InterpolationType);
            Assert.Equal("PumpA", request.GetTag(1).Name);
            // No query beyond the constructor's three, because both tags came from the cache.
            Assert.Equal(3, fake.Sql.Count);
        }

        [Fact]
        public void TagsPastThePrefetchAreAskedForAfterTheLastCachedTagInSortOrder()
        {
            FakeServer fake = new FakeServer();
            fake.Answer = sql =>
                sql.Contains("TagCount") ? (object)5 :
                sql.Contains("TagName>'B'") ? FakeServer.TagRows("C", "third", aaTagType.String) :
                sql.Contains("AnalogInterpolationType") ? FakeServer.InterpolationRows() :
                FakeServer.TagRows("A", "first", aaTagType.String, "B", "second", aaTagType.String);

            aaRequest request = new aaRequest(fake.Group, new aaFilter(), 10, 2);

            // Index 2 is one past the two cached tags, so one more tag is requested, continuing
            // after B, the last cached name.
            Assert.Equal("C", request.GetTag(2).Name);
            Assert.Contains("select  top 1 Tag.TagName", fake.Sql.Last());
            Assert.Contains("WHERE Tag.TagName>'B'  ORDER BY Tag.TagName", fake.Sql.Last());

            // Outside 0..Count-1 there is no tag and no query.
            int queries = fake.Sql.Count;
            Assert.Null(request.GetTag(5));
            Assert.Null(request.GetTag(-1));
            Assert.Equal(queries, fake.Sql.Count);
        }

        [Fact]
        public void OlderServersPageASourceSortByNameAscending()
        {
            // Both source sort columns are tried, each with a fresh fake.
            foreach (aaSortColumn column in new[] { aaSortColumn.SourceTag, aaSortColumn.SourceServer })
            {
                FakeServer fake = new FakeServer { Version10Pt2 = false };
                fake.Answer = sql =>
                    sql.Contains("TagCount") ? (object)3 :
                    sql.Contains("TagName>'B'") ? FakeServer.TagRows("C", "third", aaTagType.String) :
                    sql.Contains("AnalogInterpolationType") ? FakeServer.InterpolationRows() :
                    FakeServer.TagRows("A", "first", aaTagType.String, "B", "second", aaTagType.String);
                aaFilter filter = new aaFilter(aaFilterTagType.All, null, null, null, false, column, aaSortDirection.Descending, false, false);

                Assert.Equal("C", new aaRequest(fake.Group, filter, 10, 2).GetTag(2).Name);
                // On the older server the page falls back to ascending name order even though
                // descending was asked for, which matches the TagName>'B' continuation.
                Assert.EndsWith("WHERE Tag.TagName>'B' ORDER BY Tag.TagName", fake.Sql.Last());
            }
        }

        [Fact]
        public void AnExactSearchSkipsTagsThatOnlyStartWithTheName()
        {
            FakeServer fake = new FakeServer();
            fake.Answer = sql =>
                sql.Contains("TagCount") ? (object)2 :
                sql.Contains("AnalogInterpolationType") ? FakeServer.InterpolationRows() :
                FakeServer.TagRows("Pump.Flow", "", aaTagType.String, "Pump", "", aaTagType.String);

            // The search is exact and ignores case: Pump.Flow at index 0 only starts with pump, so
            // index 1 is returned.
            Assert.Equal(1, new aaRequest(fake.Group, new aaFilter(), 10, 2).FindTag(-1, "pump", true));
        }

        [Fact]
        public void SummaryFiltersJoinTheirCategoryAndMatchNamesExactly()
        {
            FakeServer fake = new FakeServer();
            fake.Answer = sql => sql.Contains("TagCount") ? (object)0 : FakeServer.TagRows();
            aaFilter filter = new aaFilter(aaFilterTagType.AllSummaryTags, "O'Neil", null, null, true,
                                           aaSortColumn.TagName, aaSortDirection.Ascending);
            filter.SummaryTagType = (int)aaSummaryCategory.Aggregates;

            new aaRequest(fake.Group, filter, 10);

            // Aggregates adds a join to PublicGroupTag with NameKey 19, AllSummaryTags becomes
            // TagType='7', and an exact name gets no wildcards, only the doubled apostrophe.
            Assert.Contains("JOIN PublicGroupTag gt ON TagRef.wwDomainTagKey = gt.wwDomainTagKey AND gt.NameKey = 19 " +
                            "WHERE Tag.TagType='7'  AND Tag.TagName LIKE 'O''Neil' ", fake.Sql[0]);

            // In a public group, the category selects the structure of the summary tags.
            fake.GroupSql = " JOIN TagRef ON Tag.TagName = TagRef.TagName ";
            filter = new aaFilter(aaFilterTagType.AllSummaryTags, null, null, null, false, aaSortColumn.TagName, aaSortDirection.Ascending);
            filter.SummaryTagType = (int)aaSummaryCategory.NonAggregates;
            new aaRequest(fake.Group, filter, 10);
            // Only the count statement is checked, taken as the last statement that contains
            // TagCount.
            Assert.Contains("stp.StructureId != '05A87510-0594-42CB-B7E8-6567037A8DFC'", fake.Sql.Last(s => s.Contains("TagCount")));
        }
    }
}
