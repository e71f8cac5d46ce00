/*
 * Compares ListView items for sorting by the text of one chosen column. The direction is read from
 * the ListView's own Sorting property, which the constructors set to ascending and SwitchOrder
 * flips.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace AgentClient.App
{
    internal class ListViewColumnSorter : IComparer
    {
        private int columnToSort;
        private ListView listview;

        internal ListViewColumnSorter( ListView listview )
        {
            Init( listview, 0 );
        }

        internal ListViewColumnSorter( ListView listview, int columnToSort )
        {
            Init( listview, columnToSort );
        }

        private void Init( ListView listview, int columnToSort )
        {
            this.listview = listview;
            this.columnToSort = columnToSort;
            listview.Sorting = SortOrder.Ascending;
        }

        public int Compare(object x, object y)
        {
            ListViewItem itemx = (ListViewItem) x;
            ListViewItem itemy = (ListViewItem) y;

            // Ordinal comparison goes by character code, so "B" sorts before "a", and "10" sorts
            // before "9".
            int compareResult = String.Compare(itemx.SubItems[columnToSort].Text, itemy.SubItems[columnToSort].Text, StringComparison.Ordinal);

            // Only the column comparison is reversed for descending order. The tie-breakers below,
            // by item text and then by image index, stay ascending.
            if (listview.Sorting == SortOrder.Descending)
                compareResult = -compareResult;

            if (compareResult == 0) compareResult = String.Compare(itemx.Text, itemy.Text, StringComparison.Ordinal);

            if (compareResult == 0) compareResult = itemx.ImageIndex.CompareTo(itemy.ImageIndex);  

            return compareResult;
        }

        /// <summary>
        /// Write-only: assigns the direction straight to the ListView, where Compare reads it.
        /// </summary>
        internal SortOrder Sorting
        {
            set { listview.Sorting = value; }
        }

        /// <returns>true, when the column to sort was changed, otherwise false (to preserve the order when inserting new items)</returns>
        internal bool ChangeSortColumn(int column)
        {
            if (column == columnToSort)
                return false;

            columnToSort = column;
            return true;
        }

        internal void SwitchOrder()
        {
            listview.Sorting = listview.Sorting == SortOrder.Ascending ? SortOrder.Descending : SortOrder.Ascending;
        }
    }
}
