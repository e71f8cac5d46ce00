/*
 * Sorts DataSourceRow objects by passing their bound items, not their cell values, to the wrapped
 * comparer, so ordering follows the source objects.
 */
using System.Collections;

namespace AgentClient.App.Controls.OutlookGrid {
  internal class DataSourceRowComparer : IComparer
  {
    private readonly IComparer baseComparer;
    public DataSourceRowComparer(IComparer baseComparer)
    {
      this.baseComparer = baseComparer;
    }

    public int Compare(object x, object y)
    {
      DataSourceRow first = (DataSourceRow)x;
      DataSourceRow second = (DataSourceRow)y;
      return baseComparer.Compare(first.BoundItem, second.BoundItem);
    }
  }
}
