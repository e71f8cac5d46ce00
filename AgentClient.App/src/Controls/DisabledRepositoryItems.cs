using System.Collections.Generic;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;

namespace AgentClient.App.Controls
{
    /// <summary>
    /// Disabled copies of a grid's shared cell editors, one for each editor, made on first use. A
    /// row whose record is in use gets the copy, so the other rows keep the shared editor enabled.
    /// </summary>
    internal class DisabledRepositoryItems
    {
        private readonly Dictionary<RepositoryItem, RepositoryItem> copies = new Dictionary<RepositoryItem, RepositoryItem>();

        public RepositoryItem Get(RepositoryItem item, GridControl grid)
        {
            RepositoryItem disabled;
            if (!copies.TryGetValue(item, out disabled))
            {
                disabled = (RepositoryItem)item.Clone();
                disabled.Enabled = false;
                grid.RepositoryItems.Add(disabled);
                copies.Add(item, disabled);
            }
            return disabled;
        }
    }
}
