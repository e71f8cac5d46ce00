// Stands in for DevExpress: a grid view's popup menus; the column menu sorts, hides and fits its column.
namespace DevExpress.XtraGrid.Menu
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using DevExpress.Data;
    using DevExpress.Utils.Menu;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Localization;
    using DevExpress.XtraGrid.Views.Grid;

    public class GridViewMenu
    {
        public GridViewMenu(GridView view)
        {
            this.View = view;
        }

        public GridView View { get; }

        public Collection<DXMenuItem> Items { get; } = new Collection<DXMenuItem>();

        public void Show(Point point)
        {
            var strip = new ContextMenuStrip();
            foreach (DXMenuItem item in this.Items.Where(item => item.Visible))
            {
                DXMenuItem clicked = item;
                strip.Items.Add(item.Caption, null, (sender, e) => clicked.GenerateClickEvent());
            }
            strip.Closed += (sender, e) => strip.BeginInvoke(new Action(strip.Dispose));
            strip.Show(this.View.GridControl, point);
        }
    }

    public class GridViewColumnMenu : GridViewMenu
    {
        public GridViewColumnMenu(GridView view, GridColumn column)
            : base(view)
        {
            this.Column = column;
            this.Add(GridStringId.MenuColumnSortAscending, () => column.SortOrder = ColumnSortOrder.Ascending);
            this.Add(GridStringId.MenuColumnSortDescending, () => column.SortOrder = ColumnSortOrder.Descending);
            this.Add(GridStringId.MenuColumnClearSorting, () => column.SortOrder = ColumnSortOrder.None);
            this.Add(GridStringId.MenuColumnHide, () => column.Visible = false);
            this.Add(GridStringId.MenuColumnColumnCustomization, view.ShowColumnChooser);
            this.Add(GridStringId.MenuColumnBestFit, () => view.BestFitColumn(column));
            this.Add(GridStringId.MenuColumnBestFitAllColumns, view.BestFitColumns);
        }

        public GridColumn Column { get; }

        private void Add(GridStringId id, Action action)
        {
            this.Items.Add(new DXMenuItem(GridLocalizer.Active.GetLocalizedString(id), (sender, e) => action()) { Tag = id });
        }
    }
}
