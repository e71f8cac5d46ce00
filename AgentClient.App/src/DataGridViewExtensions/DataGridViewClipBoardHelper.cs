/*
 * Adds a copy-to-clipboard context menu to a DevExpress GridView. The DataGridView setter moves
 * the RowCellClick subscription from any earlier grid to the new one. On a right-click in a data
 * row, the menu is rebuilt with one item per column that has display text, and it opens at the
 * pointer.
 */
using System;
using System.Windows.Forms;
using AgentClient.Core.Resources;
using AgentClient.CrossCutting.Logger;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;


namespace AgentClient.App.DataGridViewExtensions
{
    internal class DataGridViewClipBoardHelper 
    {
        private GridView dataGridView;

        private readonly ContextMenuStrip menu;

        internal DataGridViewClipBoardHelper(GridView dgv)
        {
            DataGridView = dgv;
            menu = new ContextMenuStrip();
        }

        ~DataGridViewClipBoardHelper()
        {
            DataGridView = null;
        }

        private GridView DataGridView
        {
            set
            {
                if (dataGridView != null)
                    dataGridView.RowCellClick -= HandleDataGridViewCellMouseClick;
                dataGridView = value;
                if (dataGridView != null)
                    dataGridView.RowCellClick += HandleDataGridViewCellMouseClick;
            }
        }


        internal ContextMenuStrip Menu => menu;

        private void HandleDataGridViewCellMouseClick(object sender, RowCellClickEventArgs args)
        {
            // Left and middle clicks, and clicks on negative row handles, open no menu.
            if (args.Button != MouseButtons.Right ||  args.RowHandle < 0)
            {
                return;
            }
            // Items from the previous click are removed, so the menu lists only this row's cells.
            menu.Items.Clear();
            GridColumnCollection columns = dataGridView.Columns;
            foreach(GridColumn column in columns)
            {
                string copyText = dataGridView.GetRowCellDisplayText(args.RowHandle, column);
                // Columns with empty display text get no menu item.
                if (String.IsNullOrEmpty(copyText))
                {
                    continue;
                }
                // copyText is declared inside the loop, so each lambda captures its own column's
                // text rather than the last one.
                ToolStripMenuItem item = new ToolStripMenuItem($"{Captions.CellMouseClickKopieren}{copyText}'", Properties.Resources.CopyToClipboard, (o, eventArgs) => Clipboard.SetText(copyText));
                Menu.Items.Add(item);
            }
            // args.Location is relative to the grid control, so it is converted to screen
            // coordinates, which Show expects.
            var screenPosition = dataGridView.GridControl.PointToScreen(args.Location);
            Menu.Show(screenPosition);

        }
    }
}
