namespace AgentClient.Tests.App.Controls
{
    using System;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Forms;
    using AgentClient.App.Controls.OutlookGrid;
    using Xunit;

    public class OutlookGridTests
    {
        private sealed class Group : IOutlookGridGroup
        {
            public string Text => Value?.ToString();
            public object Value { get; set; }
            public bool Collapsed { get; set; }
            public DataGridViewColumn Column { get; set; }
            public int ItemCount { get; set; }
            public int Height => 24;
            public bool Bold => true;
            public bool HasMultiValues => false;
            public object Clone() => MemberwiseClone();
            public int CompareTo(object obj) => string.CompareOrdinal(Text, obj?.ToString());
        }

        [Fact]
        public void SortPutsAGroupRowBeforeTheRowsOfEachGroupInCodeOrder()
        {
            using (var grid = new OutlookGrid { AllowUserToAddRows = false })
            {
                grid.Columns.Add("group", "group");
                grid.Columns.Add("code", "code");
                grid.Columns.Add("name", "name");
                foreach (var values in new[] { new object[] { "Talk", 131, "in" }, new object[] { "Break", 121, "b" }, new object[] { "Talk", 132, "out" }, new object[] { "Handling", 101, "h" } })
                {
                    var row = new OutlookGridRow();
                    row.CreateCells(grid, values);
                    grid.Rows.Add(row);
                }
                var template = new Group();
                grid.GroupTemplate = template;
                template.Column = grid.Columns[0];

                grid.Sort(grid.Columns[1], ListSortDirection.Ascending);

                var rows = grid.Rows.Cast<OutlookGridRow>().ToList();
                Assert.Equal(new[] { true, false, true, false, true, false, false }, rows.Select(r => r.IsGroupRow));
                Assert.Equal(new object[] { "Break", "Handling", "Talk" }, rows.Where(r => r.IsGroupRow).Select(r => r.Group.Value));
                Assert.Equal(new object[] { 121, 101, 131, 132 }, rows.Where(r => !r.IsGroupRow).Select(r => r.Cells[1].Value));
                Assert.Equal(2, ((Group)rows[4].Group).ItemCount);
            }
        }
    }
}
