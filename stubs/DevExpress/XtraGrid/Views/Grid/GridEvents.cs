// Stands in for DevExpress: the event data of a grid view's clicks, styling, menus and edit form.
namespace DevExpress.XtraGrid.Views.Grid
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.Utils;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Menu;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;

    public delegate void RowCellClickEventHandler(object sender, RowCellClickEventArgs e);

    public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);

    public delegate void CustomRowCellEditEventHandler(object sender, CustomRowCellEditEventArgs e);

    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);

    public delegate void MasterRowGetLevelDefaultViewEventHandler(object sender, MasterRowGetLevelDefaultViewEventArgs e);

    public delegate void EditFormShowingEventHandler(object sender, EditFormShowingEventArgs e);

    public delegate void ShowingPopupEditFormEventHandler(object sender, ShowingPopupEditFormEventArgs e);

    public enum DrawFocusRectStyle
    {
        CellFocus,
        RowFocus,
    }

    public enum GridState
    {
        Normal,
        Editing,
    }

    public enum GridEditingMode
    {
        Default,
        EditForm,
    }

    public enum GridMenuType
    {
        Column,
        Row,
    }

    public enum EditFormBindingMode
    {
        Direct,
        Cached,
    }

    public enum EditFormModifiedAction
    {
        Save,
    }

    public class RowCellClickEventArgs : MouseEventArgs
    {
        public RowCellClickEventArgs(MouseEventArgs e, int rowHandle, GridColumn column, object cellValue)
            : base(e.Button, e.Clicks, e.X, e.Y, e.Delta)
        {
            this.RowHandle = rowHandle;
            this.Column = column;
            this.CellValue = cellValue;
        }

        public int RowHandle { get; }

        public GridColumn Column { get; }

        public object CellValue { get; }
    }

    public class RowCellStyleEventArgs : EventArgs
    {
        public RowCellStyleEventArgs(int rowHandle, GridColumn column, AppearanceObject appearance)
        {
            this.RowHandle = rowHandle;
            this.Column = column;
            this.Appearance = appearance;
        }

        public int RowHandle { get; }

        public GridColumn Column { get; }

        public AppearanceObject Appearance { get; }
    }

    public class CustomRowCellEditEventArgs : EventArgs
    {
        public CustomRowCellEditEventArgs(int rowHandle, GridColumn column, RepositoryItem repositoryItem)
        {
            this.RowHandle = rowHandle;
            this.Column = column;
            this.RepositoryItem = repositoryItem;
        }

        public int RowHandle { get; }

        public GridColumn Column { get; }

        public RepositoryItem RepositoryItem { get; set; }
    }

    public class PopupMenuShowingEventArgs : EventArgs
    {
        public PopupMenuShowingEventArgs(GridViewMenu menu, GridMenuType menuType, GridHitInfo hitInfo, Point point)
        {
            this.Menu = menu;
            this.MenuType = menuType;
            this.HitInfo = hitInfo;
            this.Point = point;
        }

        public GridViewMenu Menu { get; }

        public GridMenuType MenuType { get; }

        public GridHitInfo HitInfo { get; }

        public Point Point { get; }

        public bool Allow { get; set; } = true;
    }

    public class MasterRowGetLevelDefaultViewEventArgs : EventArgs
    {
        public int RowHandle { get; set; }

        public int RelationIndex { get; set; }
    }

    public class EditFormShowingEventArgs : CancelEventArgs
    {
        public EditFormShowingEventArgs(int rowHandle)
        {
            this.RowHandle = rowHandle;
        }

        public int RowHandle { get; }
    }

    public class ShowingPopupEditFormEventArgs : EventArgs
    {
        public ShowingPopupEditFormEventArgs(Form editForm)
        {
            this.EditForm = editForm;
        }

        public Form EditForm { get; }
    }
}
