// Stands in for DevExpress: a grid view's popup menus; the column menu sorts, hides and fits its column.
namespace DevExpress.XtraGrid.Menu
{
    using System;
    using System.Drawing;
    using DevExpress.Data;
    using DevExpress.Utils.Menu;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Localization;
    using DevExpress.XtraGrid.Views.Grid;

    public class GridViewMenu : DXPopupMenu
    {
        public GridViewMenu(GridView view)
        {
            this.View = view;
        }

        public GridView View { get; }

        public void Show(Point point)
        {
            this.ShowPopup(this.View.GridControl, point);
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
