// Stands in for DevExpress: a grid column, which names the field it shows and where it stands.
namespace DevExpress.XtraGrid.Columns
{
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Drawing;
    using DevExpress.Data;
    using DevExpress.Utils;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;

    public class GridColumn : Component
    {
        private int visibleIndex = -1;
        private ColumnSortOrder sortOrder;
        private int groupIndex = -1;
        private string caption;

        public string Name { get; set; }

        public string FieldName { get; set; } = string.Empty;

        public string FieldNameSortGroup { get; set; }

        public string Caption
        {
            get => string.IsNullOrEmpty(this.caption) ? this.FieldName : this.caption;
            set { this.caption = value; this.Changed(); }
        }

        public string CustomizationCaption { get; set; }

        public GridView View { get; internal set; }

        public int VisibleIndex
        {
            get => this.visibleIndex;
            set
            {
                if (this.visibleIndex == value) return;
                this.visibleIndex = value;
                this.Changed();
            }
        }

        public bool Visible
        {
            get => this.visibleIndex >= 0;
            set
            {
                if (value == this.Visible) return;
                this.VisibleIndex = value ? (this.View?.VisibleColumnCount ?? 0) : -1;
            }
        }

        public int Width { get; set; } = 75;

        public int MinWidth { get; set; } = 20;

        public int MaxWidth { get; set; }

        public ColumnSortOrder SortOrder
        {
            get => this.sortOrder;
            set { this.sortOrder = value; this.Changed(); }
        }

        public int GroupIndex
        {
            get => this.groupIndex;
            set { this.groupIndex = value; this.Changed(); }
        }

        public ColumnGroupInterval GroupInterval { get; set; }

        public FormatInfo DisplayFormat { get; } = new FormatInfo();

        public RepositoryItem ColumnEdit { get; set; }

        public ShowButtonModeEnum ShowButtonMode { get; set; }

        public UnboundColumnType UnboundType { get; set; }

        public Image Image { get; set; }

        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();

        public OptionsColumnFilter OptionsFilter { get; } = new OptionsColumnFilter();

        public object Tag { get; set; }

        public int AbsoluteIndex => this.View?.Columns.IndexOf(this) ?? -1;

        public void Group()
        {
            this.GroupIndex = this.View?.GroupCount ?? 0;
        }

        private void Changed()
        {
            this.View?.LayoutChanged();
        }
    }

    public class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;

        public bool ReadOnly { get; set; }

        public DefaultBoolean AllowSort { get; set; }

        public bool AllowSize { get; set; } = true;

        public bool ShowInCustomizationForm { get; set; } = true;
    }

    public class OptionsColumnFilter
    {
        public bool AllowFilter { get; set; } = true;
    }

    public class GridColumnCollection : Collection<GridColumn>
    {
        private readonly GridView view;

        internal GridColumnCollection(GridView view)
        {
            this.view = view;
        }

        public GridColumn this[string fieldName]
        {
            get
            {
                foreach (GridColumn column in this)
                {
                    if (column.FieldName == fieldName) return column;
                }
                return null;
            }
        }

        public void AddRange(GridColumn[] columns)
        {
            foreach (GridColumn column in columns) this.Add(column);
        }

        protected override void InsertItem(int index, GridColumn item)
        {
            base.InsertItem(index, item);
            item.View = this.view;
            this.view.LayoutChanged();
        }

        protected override void RemoveItem(int index)
        {
            this[index].View = null;
            base.RemoveItem(index);
            this.view.LayoutChanged();
        }

        protected override void ClearItems()
        {
            foreach (GridColumn column in this) column.View = null;
            base.ClearItems();
            this.view.LayoutChanged();
        }
    }

    public class GridColumnSortInfo
    {
        public GridColumnSortInfo(GridColumn column, ColumnSortOrder sortOrder)
        {
            this.Column = column;
            this.SortOrder = sortOrder;
        }

        public GridColumn Column { get; }

        public ColumnSortOrder SortOrder { get; }
    }

    public class GridColumnSortInfoCollection : Collection<GridColumnSortInfo>
    {
        public void AddRange(GridColumnSortInfo[] infos)
        {
            foreach (GridColumnSortInfo info in infos)
            {
                info.Column.SortOrder = info.SortOrder;
                this.Add(info);
            }
            this.ApplyGrouping();
        }

        /// <summary>How many of the first sorted columns are grouped (the view's GroupCount).</summary>
        internal int GroupCount { get; set; }

        internal void ApplyGrouping()
        {
            for (int i = 0; i < this.Count && i < this.GroupCount; i++) this[i].Column.GroupIndex = i;
        }
    }
}
