namespace AgentClient.Tests.App.Controls
{
    using System.Windows.Forms;
    using AgentClient.App.ToolStrips;
    using Xunit;

    public class ToolStripItemTests
    {
        [Fact]
        public void CheckingARadioItemUnchecksItsSiblingsAndAClickKeepsItChecked()
        {
            using (var menu = new ContextMenuStrip())
            {
                var tile = new ToolStripRadioButtonMenuItem { CheckOnClick = true, Checked = true };
                var table = new ToolStripRadioButtonMenuItem { CheckOnClick = true };
                var plain = new ToolStripMenuItem { Checked = true };
                menu.Items.AddRange(new ToolStripItem[] { tile, table, plain });

                table.PerformClick();
                Assert.True(table.Checked);
                Assert.False(tile.Checked);
                Assert.True(plain.Checked);

                table.PerformClick();
                Assert.True(table.Checked);
            }
        }
    }
}
