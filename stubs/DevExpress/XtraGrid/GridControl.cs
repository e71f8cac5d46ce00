// Stands in for DevExpress: the grid control, which shows the rows of its DataSource through its main view.
namespace DevExpress.XtraGrid
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.Utils;
    using DevExpress.Utils.Menu;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid.Views.Base;

    public class GridControl : UserControl, ISupportInitialize
    {
        private object dataSource;
        private BaseView mainView;

        public GridControl()
        {
            this.DataGrid = new DataGridView
            {
                Dock = DockStyle.Fill,
                VirtualMode = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AllowUserToResizeRows = false,
                RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                BackgroundColor = SystemColors.Window,
                AutoGenerateColumns = false,
            };
            this.Controls.Add(this.DataGrid);
        }

        internal DataGridView DataGrid { get; }

        public event EventHandler DataSourceChanged;

        public object DataSource
        {
            get => this.dataSource;
            set
            {
                if (ListBindingHelper.GetList(this.dataSource) is IBindingList oldList) oldList.ListChanged -= this.HandleListChanged;
                this.dataSource = value;
                if (ListBindingHelper.GetList(value) is IBindingList newList) newList.ListChanged += this.HandleListChanged;
                this.DataSourceChanged?.Invoke(this, EventArgs.Empty);
                this.RefreshDataSource();
            }
        }

        public BaseView MainView
        {
            get => this.mainView;
            set
            {
                if (this.mainView == value) return;
                this.mainView?.Detach(this);
                this.mainView = value;
                if (value == null) return;
                value.GridControl = this;
                value.Attach(this);
                this.RefreshDataSource();
            }
        }

        public ViewRepositoryCollection ViewCollection { get; } = new ViewRepositoryCollection();

        public List<RepositoryItem> RepositoryItems { get; } = new List<RepositoryItem>();

        public ControlNavigator EmbeddedNavigator { get; } = new ControlNavigator();

        public IDXMenuManager MenuManager { get; set; }

        public ToolTipController ToolTipController { get; set; }

        public BaseView GetViewAt(Point point) => this.mainView;

        public void RefreshDataSource()
        {
            this.mainView?.RefreshData();
        }

        private void HandleListChanged(object sender, ListChangedEventArgs e)
        {
            if (!this.InvokeRequired) this.RefreshDataSource();
            else if (this.IsHandleCreated) this.BeginInvoke(new Action(this.RefreshDataSource));
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            this.RefreshDataSource();
        }
    }

    public class ViewRepositoryCollection : Collection<BaseView>
    {
        public void AddRange(BaseView[] views)
        {
            foreach (BaseView view in views) this.Add(view);
        }
    }

    public class ControlNavigator
    {
        public string TextStringFormat { get; set; }

        public Padding Margin { get; set; }
    }

    public enum ColumnGroupInterval
    {
        Default,
        Value,
        Date,
        DateRange,
        Alphabetical,
    }
}
