// Stands in for DevExpress: the editor settings a grid or bar manager holds for its cells.
using System.Collections.ObjectModel;

namespace DevExpress.XtraEditors.Repository;

public class RepositoryItemCollection : Collection<RepositoryItem>
{
    public void AddRange(RepositoryItem[] items)
    {
        foreach (var item in items)
        {
            this.Add(item);
        }
    }
}
