// Stands in for DevExpress: the base of a grid's views, tied to the grid control that shows it.
namespace DevExpress.XtraGrid.Views.Base
{
    using System.ComponentModel;

    public class BaseView : Component, ISupportInitialize
    {
        private GridControl gridControl;

        public string Name { get; set; }

        public GridControl GridControl
        {
            get => this.gridControl;
            set
            {
                if (this.gridControl == value) return;
                this.gridControl = value;
                if (value != null && value.MainView == null) value.MainView = this;
            }
        }

        internal virtual void Attach(GridControl control)
        {
        }

        internal virtual void Detach(GridControl control)
        {
        }

        public virtual void RefreshData()
        {
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            this.RefreshData();
        }
    }
}
