// Stands in for DevExpress: what lies under a point of a grid view, and a drawn cell.
namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    using DevExpress.XtraGrid.Columns;

    public enum GridHitTest
    {
        None,
        Column,
        RowCell,
        RowPreview,
    }

    public class GridHitInfo
    {
        public GridView View { get; internal set; }

        public int RowHandle { get; internal set; }

        public GridColumn Column { get; internal set; }

        public GridHitTest HitTest { get; internal set; }

        public bool InDataRow => this.View != null && this.View.IsValidRowHandle(this.RowHandle);
    }

    public class GridCellInfo
    {
        internal GridCellInfo(GridColumn column, int rowHandle)
        {
            this.Column = column;
            this.RowHandle = rowHandle;
        }

        public GridColumn Column { get; }

        public int RowHandle { get; }

        public object ViewInfo { get; internal set; }
    }
}
