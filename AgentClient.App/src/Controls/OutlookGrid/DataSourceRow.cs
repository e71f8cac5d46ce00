/*
 * Row wrapper that keeps the original bound object beside a list of cell values, which are added
 * one at a time and read back by index.
 */
using System.Collections;

namespace AgentClient.App.Controls.OutlookGrid {
  internal class DataSourceRow : CollectionBase
  {
    private readonly object boundItem;
    public DataSourceRow(object boundItem)
    {
      this.boundItem = boundItem;
    }

    public object this[int index]
    {
      get { return this.List[index]; }
    }

    public object BoundItem
    {
      get { return this.boundItem; }
    }

    public void Add(object val)
    {
      this.List.Add(val);
    }
  }
}
