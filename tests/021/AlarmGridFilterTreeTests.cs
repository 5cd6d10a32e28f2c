/*
 * FilterNodeFactory parses filter text against a column list into a tree under a FilterRootNode.
 * Each node writes row-filter text with GetScriptForFilter, which a DataTable's view applies here
 * as a real RowFilter. Filter objects additionally replace expression references in their script.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ElleLix.AlarmGrid.Common.Constants;
using ElleLix.AlarmGrid.Entity.Configuration;
using ElleLix.AlarmGrid.Entity.Filter;
using Xunit;

namespace ElleLix.Tests.AlarmGrid
{
    /// <summary>The filter tree's rules behind the filter editor: parsing, row-filter text, copying and moving nodes.</summary>
    [Collection("AlarmGrid")]
    public class AlarmGridFilterTreeTests
    {
        /// <summary>
        /// Priority is a range column and Provider a string column; index 1 is Provider.
        /// </summary>
        private static List<Column> Columns() => new List<Column>
        {
            new Column("Priority", "Priority", ColumnType.Range, true, 100, 1),
            new Column("Provider", "Provider", ColumnType.String, true, 100, 2),
        };

        [Fact]
        public void ComparisonsSideBySideWithoutAJoinDoNotParse()
        {
            // Three comparisons with no AND or OR between them make the parser throw
            // UnParsableFilterException.
            Assert.Throws<ElleLix.AlarmGrid.Common.Exception.UnParsableFilterException>(() =>
                FilterNodeFactory.CreateInstance().GetFilterNode("f", "Priority = 100 Provider = 'x' Provider = 'y'", Columns()));
        }

        [Fact]
        public void TheRowFilterKeepsAnApostropheInsideTheValue()
        {
            var table = new DataTable();
            table.Columns.Add("Provider");
            table.Rows.Add("O'Neil");
            table.Rows.Add("Plant");
            var node = new FilterCompareNode(Columns()[1]) { Oper = new NotEqualToOper(), NodeValue = "O'Neil" };
            // Applying the text as a real row filter shows that the apostrophe survives the
            // quoting: only the O'Neil row is excluded.
            table.DefaultView.RowFilter = node.GetScriptForFilter();
            Assert.Equal(new[] { "Plant" }, table.DefaultView.Cast<DataRowView>().Select(r => (string)r["Provider"]));
        }

        [Fact]
        public void NotAllAlarmRecordsLeavesTheReturnedRowsOnly()
        {
            var table = new DataTable();
            table.Columns.Add("State");
            foreach (string state in new[] { "ACK", "UNACK", "ACK_RTN", "UNACK_RTN" })
            {
                table.Rows.Add(state);
            }
            // All ALM Records is a special value: NotEqualTo it keeps only ACK_RTN and UNACK_RTN
            // of the four states.
            var node = new FilterCompareNode(new Column("State", "State", ColumnType.String, true, 100, 3)) { Oper = new NotEqualToOper(), NodeValue = "All ALM Records" };
            table.DefaultView.RowFilter = node.GetScriptForFilter();
            Assert.Equal(new[] { "ACK_RTN", "UNACK_RTN" }, table.DefaultView.Cast<DataRowView>().Select(r => (string)r["State"]));
        }

        [Fact]
        public void ACopiedIsNullComparisonStaysIsNull()
        {
            var node = new FilterCompareNode(Columns()[0]) { Oper = new IsNullOper() };
            // The clone keeps the IsNull operator, so it renders Priority Is Null with no value.
            Assert.Equal("Priority Is Null", ((FilterCompareNode)node.Clone()).GetScriptForFilter());
        }

        [Fact]
        public void ANestedComparisonMovedToTheRootJoinsTheTopOfTheFilter()
        {
            FilterRootNode root = FilterNodeFactory.CreateInstance().GetFilterNode("f",
                "Priority = 1 AND (Provider = 'b' OR (Provider = 'c' AND Provider = 'd'))", Columns());
            FilterCompareNode c = Flatten(root).OfType<FilterCompareNode>().Single(n => n.NodeValue == "c");
            // c sits two levels down, inside (c AND d). Moving it to the root leaves d in place of
            // that group and appends c to the root's top AND node.
            c.MoveTo(root);
            Assert.Same(root.ChildNode, c.ParentNode);
            Assert.Equal("(Priority = '1' AND (Provider = 'b' OR Provider = 'd') AND Provider = 'c')", root.GetScriptForFilter());
        }

        [Fact]
        public void AReferenceInANameTakesTheExpressionsValueAndTheRestKeepsItsCase()
        {
            var columns = new List<Column> { new Column("Name", "Name", ColumnType.String, true, 100, 1) };
            // ExpressionData pairs Me.Unit with its current value B. Both the list form and the
            // single form turn <Me.Unit> into B inside the name.
            var unit = new ElleLix.AlarmGrid.UI.Grid.Properties.ExpressionData(new Host.HostExpression { ExpressionString = "Me.Unit" }, 0) { Value = "B" };
            var all = new Filter("f", "Name = 'Tank<Me.Unit>.Level'", columns);
            all.ReplaceSqlScript(new List<ElleLix.AlarmGrid.UI.Grid.Properties.ExpressionData> { unit });
            var one = new Filter("f", "Name = 'Tank<Me.Unit>.Level'", columns);
            Assert.True(one.ReplaceSqlScriptExpression(unit));
            Assert.Equal(new[] { "Name = 'TankB.Level'", "Name = 'TankB.Level'" }, new[] { all.FilterScript, one.FilterScript });
        }

        /// <summary>
        /// Depth first, each node before its children: AND/OR nodes expand into their children, and
        /// a root into its single child.
        /// </summary>
        private static IEnumerable<FilterNode> Flatten(FilterNode node) =>
            new[] { node }.Concat(node is FilterAndOrNode andOr ? andOr.ChildNodes.SelectMany(Flatten)
                : node is FilterRootNode r && r.ChildNode != null ? Flatten(r.ChildNode) : Enumerable.Empty<FilterNode>());
    }
}
