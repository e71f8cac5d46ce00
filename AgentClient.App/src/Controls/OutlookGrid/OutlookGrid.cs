using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace AgentClient.App.Controls.OutlookGrid {
  /// <summary>
  /// Grid that groups its rows: Sort orders the data rows by the value of GroupTemplate.Column,
  /// then by the sorted column, and puts a header row (a clone of GroupTemplate) before each
  /// group. The rows of a collapsed group stay hidden.
  /// </summary>
  internal class OutlookGrid : DataGridView
  {
    public OutlookGrid()
    {
      this.RowTemplate = new OutlookGridRow();
    }

    public IOutlookGridGroup GroupTemplate { get; set; }

    /// <summary>
    /// Kept for the designer; the grid draws its rows itself.
    /// </summary>
    public object Decorator { get; set; }

    /// <summary>
    /// Whether cells without a value are drawn; when false they are left empty.
    /// </summary>
    public bool DrawCellsWithNullValue { get; set; } = true;

    public Color RowsCellStyleBackColor
    {
      get { return this.RowsDefaultCellStyle.BackColor; }
      set { this.RowsDefaultCellStyle.BackColor = value; }
    }

    public Color RowsCellStyleForeColor
    {
      get { return this.RowsDefaultCellStyle.ForeColor; }
      set { this.RowsDefaultCellStyle.ForeColor = value; }
    }

    public Color RowsCellStyleSelectionBackColor
    {
      get { return this.RowsDefaultCellStyle.SelectionBackColor; }
      set { this.RowsDefaultCellStyle.SelectionBackColor = value; }
    }

    public Color RowsCellStyleSelectionForeColor
    {
      get { return this.RowsDefaultCellStyle.SelectionForeColor; }
      set { this.RowsDefaultCellStyle.SelectionForeColor = value; }
    }

    public Color AlternatingRowsCellStyleBackColor
    {
      get { return this.AlternatingRowsDefaultCellStyle.BackColor; }
      set { this.AlternatingRowsDefaultCellStyle.BackColor = value; }
    }

    public Color AlternatingRowsCellStyleForeColor
    {
      get { return this.AlternatingRowsDefaultCellStyle.ForeColor; }
      set { this.AlternatingRowsDefaultCellStyle.ForeColor = value; }
    }

    public Color AlternatingRowsCellStyleSelectionBackColor
    {
      get { return this.AlternatingRowsDefaultCellStyle.SelectionBackColor; }
      set { this.AlternatingRowsDefaultCellStyle.SelectionBackColor = value; }
    }

    public override void Sort(DataGridViewColumn dataGridViewColumn, ListSortDirection direction)
    {
      DataGridViewColumn groupColumn = this.GroupTemplate?.Column;
      if (groupColumn == null)
      {
        base.Sort(dataGridViewColumn, direction);
        return;
      }

      int sign = direction == ListSortDirection.Ascending ? 1 : -1;
      List<OutlookGridRow> dataRows = this.Rows.Cast<OutlookGridRow>().Where(row => !row.IsGroupRow && !row.IsNewRow)
        .Select((row, index) => new { row, index })
        .OrderBy(item => item.row.Cells[groupColumn.Index].Value, Comparer<object>.Create(CompareValues))
        .ThenBy(item => item.row.Cells[dataGridViewColumn.Index].Value, Comparer<object>.Create((x, y) => sign * CompareValues(x, y)))
        .ThenBy(item => item.index)
        .Select(item => item.row).ToList();

      this.Rows.Clear();
      IOutlookGridGroup group = null;
      var groupRows = new List<OutlookGridRow>();
      foreach (OutlookGridRow row in dataRows)
      {
        object value = row.Cells[groupColumn.Index].Value;
        if (group == null || CompareValues(group.Value, value) != 0)
        {
          this.SetItemCount(group, groupRows);
          group = (IOutlookGridGroup)this.GroupTemplate.Clone();
          group.Value = value;
          var groupRow = new OutlookGridRow { IsGroupRow = true, Group = group };
          groupRow.CreateCells(this);
          groupRow.Height = group.Height;
          groupRow.ReadOnly = true;
          this.Rows.Add(groupRow);
        }

        this.Rows.Add(row);
        row.Visible = !group.Collapsed;
        groupRows.Add(row);
      }

      this.SetItemCount(group, groupRows);
    }

    private void SetItemCount(IOutlookGridGroup group, List<OutlookGridRow> groupRows)
    {
      if (group != null) group.ItemCount = groupRows.Count;
      groupRows.Clear();
    }

    protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
    {
      base.OnCellFormatting(e);
      if (!this.DrawCellsWithNullValue && e.Value == null)
      {
        e.Value = string.Empty;
        e.FormattingApplied = true;
      }
    }

    /// <summary>
    /// Null sorts first; values of one comparable type compare as such, others by their text.
    /// </summary>
    private static int CompareValues(object x, object y)
    {
      if (x == null || y == null) return x == null ? (y == null ? 0 : -1) : 1;
      if (x.GetType() == y.GetType() && x is IComparable comparable) return comparable.CompareTo(y);
      return string.Compare(x.ToString(), y.ToString(), StringComparison.CurrentCulture);
    }
  }
}
