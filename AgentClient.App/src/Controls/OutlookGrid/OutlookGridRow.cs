using System.Drawing;
using System.Windows.Forms;

namespace AgentClient.App.Controls.OutlookGrid {
  /// <summary>
  /// A row of an OutlookGrid: either a data row or the header row of a group, which paints the
  /// group's text (split on ';' into the visible columns when the group has several values).
  /// </summary>
  internal class OutlookGridRow : DataGridViewRow
  {
    public bool IsGroupRow { get; set; }

    public IOutlookGridGroup Group { get; set; }

    protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle rowBounds, int rowIndex,
      DataGridViewElementStates rowState, bool isFirstDisplayedRow, bool isLastVisibleRow)
    {
      if (!this.IsGroupRow || this.Group == null)
      {
        base.Paint(graphics, clipBounds, rowBounds, rowIndex, rowState, isFirstDisplayedRow, isLastVisibleRow);
        return;
      }

      DataGridView grid = this.DataGridView;
      using (var back = new SolidBrush(grid.BackgroundColor))
        graphics.FillRectangle(back, rowBounds);
      using (var line = new Pen(grid.GridColor))
        graphics.DrawLine(line, rowBounds.Left, rowBounds.Bottom - 1, rowBounds.Right, rowBounds.Bottom - 1);

      using (var font = new Font(grid.Font, this.Group.Bold ? FontStyle.Bold : FontStyle.Regular))
      {
        string[] values = this.Group.HasMultiValues ? this.Group.Text.Split(';') : new[] { this.Group.Text };
        int left = rowBounds.Left - grid.HorizontalScrollingOffset;
        int index = 0;
        for (DataGridViewColumn column = grid.Columns.GetFirstColumn(DataGridViewElementStates.Visible);
             column != null && index < values.Length;
             column = grid.Columns.GetNextColumn(column, DataGridViewElementStates.Visible, DataGridViewElementStates.None))
        {
          // A single value spans the whole row; several values take one visible column each.
          int width = this.Group.HasMultiValues ? column.Width : rowBounds.Width;
          var bounds = new Rectangle(left + 4, rowBounds.Top, width - 4, rowBounds.Height);
          TextRenderer.DrawText(graphics, values[index], font, bounds, grid.DefaultCellStyle.ForeColor,
            TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
          left += column.Width;
          index++;
        }
      }
    }
  }
}
